/*
 * Asks whether the player is having fun. Yes opens the rate-us popup and closes this one; no just
 * closes this one. The rate-us popup is looked up once initialization is ready.
 */
using UnityEngine;
using System.Collections;

public class PopupFunController : PopupBaseController
{
    RateUsPopupController rupc;

    IEnumerator Start()
    {
        while (!Singleton<InitializationManager>.Instance.IsReady())
        {
            yield return null;
        }

        rupc = Singleton<PopupManager>.Instance.GetPopup("PopupRateUS").GetComponent<RateUsPopupController>();
    }

    public void OnYesTap()
    {
        // rupc stays null until Start has finished waiting for initialization.
        rupc.ToggleVisibility();
        ToggleVisibility();
    }

    public void OnNoTap()
    {
        ToggleVisibility();
    }
}
