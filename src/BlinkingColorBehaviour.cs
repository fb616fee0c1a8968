/*
 * While enabled, a coroutine alternates imageToBlink between blinkColor and originalColor.
 * StopBlinking, which also runs on disable, halts it and restores originalColor.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

using System.Collections.Generic;

public class BlinkingColorBehaviour : MonoBehaviour {

	public Image imageToBlink;
	
	public Color originalColor;
	public Color blinkColor;

	public float blinkTimer = 0.5f;

	private void OnEnable() {
		StartCoroutine(StartBlinking());
	}

	private IEnumerator StartBlinking() {
		bool isOriginalColor = true;

		while(true) {
			// The first pass fades to blinkColor. With blinkTimer 0.5, each fade takes 0.25 s and
			// the color then holds for the rest of the 0.5 s step.
			imageToBlink.DOColor(isOriginalColor ? blinkColor : originalColor, blinkTimer / 2f);
			yield return new WaitForSeconds(blinkTimer);
			isOriginalColor = !isOriginalColor;
		}
	}

	public void StopBlinking() {
		imageToBlink.color = originalColor;
		StopAllCoroutines();
	}

	private void OnDisable() {
		StopBlinking();
	}
}
