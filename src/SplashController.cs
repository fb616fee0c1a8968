/*
 * Animates trailing dots on the loading text until initialization is ready, then loads MainScene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SplashController : MonoBehaviour {

	public Text loadingText;
	float totalTimePassed = 0;
	float timePassed = 0;
	int ellipsisCounter = 0;
	string originalText;
	public float ellipsisAnimationWaitTime = 0.15f;

	IEnumerator Start() {
		originalText = loadingText.text;
	
		while (!Singleton<InitializationManager>.Instance.IsReady()) {
			DrawTextEllipsis(loadingText, originalText);
			yield return null;
		}

		LoadingSceneManager.LoadScene("MainScene");
    }


	/// <summary>
	/// Each time more than ellipsisAnimationWaitTime passes, one dot is added, and after three the
	/// text resets: with "Loading" and 0.15 s, "Loading." comes at about 0.15 s, "Loading..." at
	/// about 0.45 s and plain "Loading" again at about 0.6 s.
	/// </summary>
	void DrawTextEllipsis(Text text, string originalText) {
		timePassed += Time.deltaTime;
		totalTimePassed += Time.deltaTime;

		if (timePassed > ellipsisAnimationWaitTime) {
			if (ellipsisCounter >= 3) {
				loadingText.text = originalText;
				ellipsisCounter = 0;
			} else {
				loadingText.text += ".";
				ellipsisCounter++;
			}
			timePassed = 0;
		}
	}
}
