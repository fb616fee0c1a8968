using UnityEngine;

/// <summary>
/// A button that opens and closes the popup registered under popupName.
/// </summary>
public class BasePopupButtonController : MonoBehaviour
{
    public string popupName;

    public void OnButtonTap()
    {
        Singleton<PopupManager>.Instance.GetPopup(popupName).GetComponent<PopupBaseController>().ToggleVisibility();
    }
}
