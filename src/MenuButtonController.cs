/*
 * Toggles the menu popup when its button is tapped and, if a NotifyController is linked, clears
 * that button's notification badge as well.
 */
using UnityEngine;

public class MenuButtonController : MonoBehaviour
{
    [SerializeField]
    private NotifyController notifyController;
    private PopupMenuController popupController;

    void Start()
    {
        // The "PopupMenu" popup must already be registered with PopupManager when this Start runs.
        popupController = Singleton<PopupManager>.Instance.GetPopup("PopupMenu").GetComponent<PopupMenuController>();
    }

    public void OnButtonTap()
    {
        popupController.ToggleVisibility();
        if(notifyController != null)
        {
            notifyController.OnClick();
        }
    }
}
