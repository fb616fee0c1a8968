/*
 * Shows a static ad button only when an ad is ready and the tutorial is done; on the polling path
 * a free slot is also required. After initialization it subscribes to the egg manager's free-slot
 * event, the ad manager's ready event and the confirm popup's finish event. It then polls the ad
 * manager every five seconds until ads are ready. ShowAdButton fills in the coin amount and
 * activates the container, while the bool overload hides it unless the event passes false.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StaticAdButtonController : MonoBehaviour
{
    public WatchAdBehaviour watchAdBehaviour;
    public GameObject buttonContainer;
    public Text coinsAmount;

    private bool adsAreReady = false;

    private PopupConfirmAdWatchController pcawc;
    IEnumerator Start()
    {
        while(!Singleton<InitializationManager>.Instance.IsReady())
        {
            yield return null;
        }

        pcawc = Singleton<PopupManager>.Instance.GetPopup("PopupConfirmAdWatch").GetComponent<PopupConfirmAdWatchController>();
        Init();
    }

    public void Init()
    {
        Singleton<EggManager>.Instance.hasNextFreeSlot -= ShowAdButton;
        Singleton<EggManager>.Instance.hasNextFreeSlot += ShowAdButton;

        Singleton<AdManager>.Instance.onAdsAreReady -= AdsAreReady;
        Singleton<AdManager>.Instance.onAdsAreReady += AdsAreReady;

        pcawc.OnFinishConfirmedAdWatch += InitCheck;

        InitCheck();
    }

    void AdsAreReady()
    {
        adsAreReady = true;
    }

    void InitCheck()
    {
        StartCoroutine(CheckAdButtonShow());
    }

    IEnumerator CheckAdButtonShow()
    {
        // The wait comes first, so the first check happens five seconds after start. The loop
        // stops once ads are ready, and only ViewingStaticAdButtonAd or the popup's finish event
        // starts it again.
        while(!adsAreReady)
        {
            yield return new WaitForSeconds(5f);

            adsAreReady = Singleton<AdManager>.Instance.IsReady();

            // A null or empty GetFreeSlot result hides the button, even when an ad is ready.
            if (adsAreReady && !string.IsNullOrEmpty(Singleton<PlayerManager>.Instance.GetFreeSlot()))
            {
                ShowAdButton();
            }
            else
            {
                buttonContainer.SetActive(false);
            }
        }
    }

    void ShowAdButton(bool shouldShow)
    {
        // Shows the button only when the event passes false and ads are ready; every other case
        // hides the container.
        if (!shouldShow && adsAreReady)
        {
            ShowAdButton();
            return;
        }

        buttonContainer.SetActive(false);
    }

    void ShowAdButton()
    {
        // Before the tutorial is done, the container is left in whatever state it is in.
        if(!Singleton<PlayerManager>.Instance.IsTutorialDone())
        {
            return;
        }

        if (coinsAmount != null)
        {
            coinsAmount.text = Singleton<AdCoinsManager>.Instance.GetCoinsAmountPerToysOwned().ToString();
        }

        buttonContainer.SetActive(true);
    }
    
    public void ViewingStaticAdButtonAd()
    {
        // Cleared so the polling loop runs again and rechecks whether an ad is ready.
        adsAreReady = false;
        StartCoroutine(CheckAdButtonShow());
    }

    public void OnStaticAdButtonTap()
    {
        watchAdBehaviour.OpenConfirmationPopup(Singleton<AdCoinsManager>.Instance.GetCoinsAmountPerToysOwned());
    }

    void OnDestroy()
    {
        // The managers outlive the scene, so a reloaded scene's button is not left subscribed.
        if (Singleton<EggManager>.Instance != null)
            Singleton<EggManager>.Instance.hasNextFreeSlot -= ShowAdButton;

        if (Singleton<AdManager>.Instance != null)
            Singleton<AdManager>.Instance.onAdsAreReady -= AdsAreReady;
    }
}
