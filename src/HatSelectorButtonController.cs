/*
 * Opens or closes the hat selector popup, first passing it the total and owned hat counts, and
 * forwards the tap to an optional NotifyController.
 */
using UnityEngine;

public class HatSelectorButtonController : MonoBehaviour {
    [SerializeField] private NotifyController nc;

    public void OnButtonTap () {
        PopupHatSelectorController popup = Singleton<PopupManager>.Instance.GetPopup ("PopupHatSelector").GetComponent<PopupHatSelectorController> ();

        popup.Init (Hat.GetAllHats ().Count, Singleton<PlayerManager>.Instance.GetOwnedHats ().Count);
        popup.ToggleVisibility ();

        if (nc != null) {
            nc.OnClick ();
        }

    }
}
