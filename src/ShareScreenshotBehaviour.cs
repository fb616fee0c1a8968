using System.Collections;
using System.Linq;
using UnityEngine;

public class ShareScreenshotBehaviour : MonoBehaviour {

	[SerializeField] private GameObject screenShotButton = null;
	[SerializeField] private GameObject photobombOverlay = null;
	NativeShare nativeShare;
	Coroutine shareCoroutine = null;
	string screenShotPath = null;
	const string screenShotName = "screenshot.png";

	string shareMessage;
	string shareDescription;
	string shareUrl;

	IEnumerator Start() {
		while (!Singleton<InitializationManager>.Instance.IsReady()) {
			yield return null;
		}
		screenShotPath = Application.persistentDataPath + "/" + screenShotName;
		nativeShare = gameObject.GetComponent<NativeShare>();

		shareMessage = Config.Create(DAO.SearchInsideCategoryByField("Parameters", "Config", "key", "share_message")).value;
		shareDescription = Config.Create(DAO.SearchInsideCategoryByField("Parameters", "Config", "key", "share_description")).value;
		shareUrl = Config.Create(DAO.SearchInsideCategoryByField("Parameters", "Config", "key", "share_message_url")).value;
	}

	/// <summary>
	/// Renders the main camera into a screen-sized texture, with the share button hidden and the
	/// overlay shown, then passes the image on for sharing.
	/// </summary>
	IEnumerator Share() {
		if (nativeShare == null) {
			Debug.LogError("Set NativeShare component in the gameobject, please.");
			yield break;
		}

		ShowElement(screenShotButton, false);
		ShowElement(photobombOverlay, true);
		// We should only read the screen after all rendering is complete.
		yield return new WaitForEndOfFrame();

		// Create a texture the size of the screen, RGBA32 format.
		RenderTexture rt = new RenderTexture(Screen.width, Screen.height, 24);

		// Pointing the camera at rt makes Render draw into it rather than to the screen.
		Camera.main.targetTexture = rt;

		Texture2D screenShot = new Texture2D(Screen.width, Screen.height, TextureFormat.RGBA32, false);
		// Rendering the camera on the texture
		Camera.main.Render();

		yield return new WaitForEndOfFrame();

		// ReadPixels reads from the active render texture, so rt must be made active first.
		RenderTexture.active = rt;
		// Read pixels from the screen-rendered texture
		screenShot.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
		// The camera and the active target are reset before rt is destroyed, so neither is left
		// pointing at a freed texture.
		Camera.main.targetTexture = null;
		RenderTexture.active = null;
		Destroy(rt);
		ShowElement(photobombOverlay, false);

		Singleton<ShareManager>.Instance.Share(shareMessage, shareUrl, screenShot);
		// The share sheet has taken the image's bytes.
		Destroy(screenShot);

		ShowElement(screenShotButton, true);
		ShowElement(photobombOverlay, false);
		// Clearing the handle lets the share button start a new share.
		shareCoroutine = null;
		yield break;
	}

	void ShowElement(GameObject element, bool show) {
		if (element != null) {
   			element.SetActive(show);
        }
	}

	/// <summary>
	/// Share button callback
	/// Starts the share unless one is already running or NativeShare is not set up yet
	/// </summary>
	public void OnShareButtonTap() {
		if (shareCoroutine != null || nativeShare == null) {
			return;
		}

		// Starting the coroutine by name gives back a handle that OnDisable uses to stop it.
		shareCoroutine = StartCoroutine("Share");
	}
	/// <summary> Removes the screenshot at path </summary>
	public void DeleteScreenshot(string path) {
		if (string.IsNullOrEmpty(path)) {
			return;
		}

		if (System.IO.File.Exists(path)) {
			System.IO.File.Delete(path);
		}
	}

	public string GetScreenshotPath() {
		return screenShotPath;
	}

	void OnDisable() {
		// Stopping mid-share gives the camera back its screen, shows the button again and clears the
		// handle so a later tap can start again.
		if (shareCoroutine != null) {
			StopCoroutine(shareCoroutine);
			shareCoroutine = null;
			if (Camera.main != null && Camera.main.targetTexture != null) {
				Destroy(Camera.main.targetTexture);
				Camera.main.targetTexture = null;
			}
			ShowElement(screenShotButton, true);
			ShowElement(photobombOverlay, false);
		}
	}
}
