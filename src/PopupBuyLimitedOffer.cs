/*
 * Shows a single limited-time in-app purchase offer with a countdown. Init loads the store entry
 * once, shows its price from IAPController and asks PlayerManager for the offer's end time. If
 * there is an end time, it starts the timer and keeps exactly one TimesUp subscription; if not, it
 * switches straight to the expired state. Init runs after InitializationManager is ready and again
 * just before each opening through ToggleVisibility.
 */
using UnityEngine;
using UnityEngine.UI;
using Jalvinix.Common;
using System;
using System.Collections;

public class PopupBuyLimitedOffer : PopupBaseController 
{
    [SerializeField]
    Text price;
    
    [SerializeField]
    TimerBehaviour timerBehaviour;

    [SerializeField]
    GameObject limitedOfferButton;

    [SerializeField]
    GameObject timerText;

    [SerializeField]
    GameObject timerEnded;

    [SerializeField] 
    RotateAnimationBehaviour livingClock;

    Store item;

    IEnumerator Start()
    {
        while (!Singleton<InitializationManager>.Instance.IsReady())
        {
            yield return null;
        }

        Init();
    }

    public void Init()
    {
        // Loaded on the first Init only, then reused on later calls.
        if (item == null)
            item = Store.Create(DAO.SearchInsideCategoryByField("Store", "Store", "id", "limited_sale_2_99"));

        price.text = Singleton<IAPController>.Instance.GetPrice(item.id);

        DateTime? endTime = Singleton<PlayerManager>.Instance.CalculateTimeLimitedOffer();
        if (endTime.HasValue)
        {
            EnableTimedElements(true);
            timerBehaviour.StartCountdown(endTime.Value);
            // Removing the handler before adding it keeps a single TimesUp subscription, even
            // though Init runs on every opening.
            timerBehaviour.OnTimerReachedZero -= TimesUp;
            timerBehaviour.OnTimerReachedZero += TimesUp;
        }
        else
        {
            // With no end time, TimesUp is unsubscribed so that a countdown still running from
            // earlier cannot call it again, and the expired state is applied at once.
            timerBehaviour.OnTimerReachedZero -= TimesUp;
            TimesUp();
        }
    }

    void TimesUp()
    {
        // The popup is toggled only when it is open, because toggling a closed popup would open
        // it.
        if (IsVisible())
        {
            ToggleVisibility();
        }

        EnableTimedElements(false);
    }

    void EnableTimedElements(bool show)
    {
        if (timerText != null)
            timerText.SetActive(show);
        if (timerEnded != null)
            timerEnded.SetActive(!show);

        if (livingClock != null)
        {
            if (!show)
            {
                livingClock.StopRotation();
            }
            else
            {
                livingClock.StartRotation();
            }
        }

        limitedOfferButton.SetActive(show);
    }

    public void BuyOffer()
    {
        Singleton<IAPController>.Instance.BuyConsumable(item.id, () =>
        {
            // This toggle runs whatever the purchase result. The popup is open when the button is
            // tapped, so the toggle closes it without running Init.
            ToggleVisibility();
            // A declined payment keeps the offer; a bought one has no end time any more.
            if (Singleton<PlayerManager>.Instance.CalculateTimeLimitedOffer().HasValue)
                return;
            limitedOfferButton.SetActive(false);
            Singleton<NotificationButtonManager>.Instance.RemoveNotify(NotificationButtonManager.NotifyButtons.STARTER_PACK_OFFER);
        });
    }

    /// <summary>
    /// Init runs only on the way to being shown, so the price and the timer are current when the
    /// popup opens.
    /// </summary>
    public override void ToggleVisibility()
    {
        if (!IsVisible())
        {
            Init();
        }

        base.ToggleVisibility();
    }
}
