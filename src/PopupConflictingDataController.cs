/*
 * First step of resolving a conflict between local and online save data. Static Init stores both
 * PlayerData copies, and static Show writes their collected-toy counts into the localized message
 * and activates the popup. Both rely on static fields that Start fills from the scene instance, so
 * callers need no reference to that instance. Yes and No each build the confirm text from the
 * counts, hand it to the confirm popup with replaceLocal set to true or false, and hide this
 * popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupConflictingDataController : MonoBehaviour {

	/// <summary>
	/// Static fields shared by all instances; the last instance to run Start sets them.
	/// </summary>
	static GameObject popupGameobject;
	static GameObject ConfirmPopup;

	[SerializeField]
	GameObject confirmPopup;

    [SerializeField]
    Text content;

    /// <summary>
    /// Set by Init. Show, PressYes and PressNo read them, so Init has to come first.
    /// </summary>
    static PlayerData local, online;

	private void Start()
    {
        popupGameobject = transform.Find("Popup").gameObject;
		ConfirmPopup = this.confirmPopup;
	}

	public static void Init(PlayerData localData, PlayerData onlineData)
    {
        local = localData;
        online = onlineData;

    }
    public static void Show()
    {
        Debug.Log("Online : "+ online.collectedToys.Count);
        Debug.Log("local : " + local.collectedToys.Count);

        // Show is static and content is an instance field, so the instance is looked up in the
        // scene.
        FindObjectOfType<PopupConflictingDataController>().content.text = string.Format(Singleton<LocalizationManager>.Instance.GetLocalizationText("splash_popupConflictingData_popup_text"), online.collectedToys.Count, local.collectedToys.Count);
        popupGameobject.SetActive(true);
    }

	public void PressYes () {
        Debug.Log("Pressing yes in concflict data");
        // For yes, the arguments are ordered local count then online count; PressNo passes them in
        // the opposite order.
        string description = string.Format(Singleton<LocalizationManager>.Instance.GetLocalizationText("splash_popupConflictingDataConfirm_popup_online_data"), local.collectedToys.Count, online.collectedToys.Count);
        confirmPopup.GetComponent<PopupConflictingDataConfrimController>().Init(description, true);
		popupGameobject.SetActive (false);
	}

	public void PressNo () {
        Debug.Log("Pressing no in concflict data");
        confirmPopup.SetActive (true);
        string description = string.Format(Singleton<LocalizationManager>.Instance.GetLocalizationText("splash_popupConflictingDataConfirm_popup_local_data"), online.collectedToys.Count, local.collectedToys.Count);
        confirmPopup.GetComponent<PopupConflictingDataConfrimController>().Init(description, false);
		popupGameobject.SetActive (false);
	}
}
