/*
 * Start looks up the daily tasks popup controller through the popup manager. Each button press
 * refreshes the popup, toggles it and forwards the click to the notify controller.
 */
using UnityEngine;

public class DailyTaskController : MonoBehaviour {

    PopupDailyTaskController pdtc;
    [SerializeField] private NotifyController notifyController;

    // Use this for initialization
    void Start () {
        pdtc = Singleton<PopupManager>.Instance.GetPopup("PopupDailyTasks").GetComponent<PopupDailyTaskController>();
    }

    public void PressButton(){
        pdtc.RefreshInfo();
        pdtc.ToggleVisibility();
        notifyController.OnClick();
    }
}
