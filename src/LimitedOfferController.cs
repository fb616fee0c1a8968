/*
 * Shows the starter pack offer button during the last day before the offer time given by
 * PlayerManager, and hides it when that time comes. Start waits for InitializationManager. If the
 * offer time is more than a day away, a countdown calls Init once a day remains; otherwise Init
 * runs at once. Init shows the notification and starts a second countdown that removes it at the
 * offer time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LimitedOfferController : MonoBehaviour {

    [SerializeField] private TimerBehaviour timerToActivate;
    [SerializeField] private TimerBehaviour timerToHideButton;

    PopupBuyLimitedOffer pblo;

    IEnumerator Start () {

        while (!Singleton<InitializationManager>.Instance.IsReady ()) {
            yield return null;
        }

        DateTime? limitedOfferTime = Singleton<PlayerManager>.Instance.CalculateTimeLimitedOffer ();

        if (!limitedOfferTime.HasValue) {
            Singleton<NotificationButtonManager>.Instance.RemoveNotify (NotificationButtonManager.NotifyButtons.STARTER_PACK_OFFER);
        } else {
            DateTime offerTime = limitedOfferTime.Value;
            // Seconds until one day before the offer time, where 86400 is one day. An offer 30
            // hours away gives 21600, so the button appears in 6 hours.
            double timeUntilItStarts = (offerTime - DateTime.Now).TotalSeconds - 86400d;

            if ((offerTime - DateTime.Now).TotalSeconds > 86400d) {
                timerToActivate.StartCountdown (DateTime.Now.AddSeconds (timeUntilItStarts));
                // Removing the handler before adding it keeps a single subscription even if this
                // runs again.
                timerToActivate.OnTimerReachedZero -= Init;
                timerToActivate.OnTimerReachedZero += Init;
            } else {
                Init ();
            }
        }
    }

    public void OnButtonTap () {
        // The popup is looked up on the first tap and kept for later taps.
        if (pblo == null) {
            pblo = Singleton<PopupManager>.Instance.GetPopup ("PopupStarterPack").GetComponent<PopupBuyLimitedOffer> ();
        }

        pblo.ToggleVisibility ();
    }

    public void DebugShowSpecialOfferIcon () {
    }

    public void DebugHideSpecialOfferIcon () {
    }

    public void DebugResetOneTimePurchase () {
    }

    void Init () {
        DateTime? limitedOfferTime = Singleton<PlayerManager>.Instance.CalculateTimeLimitedOffer ();

        if (!limitedOfferTime.HasValue) {
            Singleton<NotificationButtonManager>.Instance.RemoveNotify (NotificationButtonManager.NotifyButtons.STARTER_PACK_OFFER);
        } else {
            DateTime offerTime = limitedOfferTime.Value;

            // Rechecked because Init also runs from the timer. A time still more than a day away
            // keeps the button hidden.
            if ((offerTime - DateTime.Now).TotalSeconds > 86400d) {
                Singleton<NotificationButtonManager>.Instance.RemoveNotify (NotificationButtonManager.NotifyButtons.STARTER_PACK_OFFER);
            } else {
                Singleton<NotificationButtonManager>.Instance.Notify (NotificationButtonManager.NotifyButtons.STARTER_PACK_OFFER, false);

                timerToHideButton.StartCountdown (offerTime, 1f);
                timerToHideButton.OnTimerReachedZero -= HideSpecialOfferIcon;
                timerToHideButton.OnTimerReachedZero += HideSpecialOfferIcon;
            }
        }
    }

    public void HideSpecialOfferIcon () {
        Singleton<NotificationButtonManager>.Instance.RemoveNotify (NotificationButtonManager.NotifyButtons.STARTER_PACK_OFFER);
    }
}
