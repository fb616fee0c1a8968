/*
 * Loads the store link from config once initialization is ready and hides the iOS button; rating
 * marks the profile, closes the popup and opens the link.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RateUsPopupController : PopupBaseController {

	string appStore;

	[SerializeField] GameObject buttonAndroid;
	[SerializeField] GameObject buttonIOS;

	IEnumerator Start () {
		while (!Singleton<InitializationManager>.Instance.IsReady()) {
			yield return null;
		}

		appStore = Config.Create(DAO.SearchInsideCategoryByField("Parameters", "Config", "key", "android_store_url")).value;

		buttonIOS.SetActive(false);
	}

	public void RateUs() {
		Singleton<PlayerManager>.Instance.MarkProfileThatRatedUs();
		ToggleVisibility();
		Application.OpenURL(appStore);
	}
}	
