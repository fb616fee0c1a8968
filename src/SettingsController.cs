/*
 * Finds the settings popup in Start and toggles it on each OpenSettings call, so OpenSettings
 * relies on Start having run.
 */
using UnityEngine;
using LitJson;

public class SettingsController : MonoBehaviour {

	private GameObject PopupSettings = null;

	private PopupSettings psc = null;

	void Start() {
		PopupSettings = Singleton<PopupManager>.Instance.GetPopup("PopupSettings");
		psc = PopupSettings.GetComponent<PopupSettings>();
	}

	public void OpenSettings() {
		psc.ToggleVisibility();
	}
}
