/*
 * Confirms a hat purchase. Init fills in the hat's image, name and price, stores the hat and the
 * caller's action, and opens the popup. ConfirmBuyHat checks the player's balance in the hat's
 * currency. If it is too low, it opens the store and closes; otherwise it charges the price, runs
 * the caller's action and closes.
 */
using UnityEngine;
using UnityEngine.UI;
using Jalvinix.Common;
using System;

public class PopupConfirmBuyHatController : PopupBaseController
{
    [SerializeField]
    Transform hatImageContainer;

    [SerializeField]
    Text hatName;

    [SerializeField]
    Text hatButtonPrice;

    Action onBuyAction;
    Hat hatToBuy;

    public void Init(Hat hatToBuy, Action onBuyAction)
    {
        this.hatToBuy = hatToBuy;
        this.onBuyAction = onBuyAction;

        Util.ClearChildElements(hatImageContainer.transform);
        Instantiate(Resources.Load(hatToBuy.uiAsset) as GameObject, hatImageContainer, false);
        hatButtonPrice.text = hatToBuy.buyPrice.ToString();
        hatName.text = Singleton<LocalizationManager>.Instance.GetLocalizationText(hatToBuy.name);

        // ShowPopup always sets visible to true, so calling Init again while the popup is open
        // keeps it open.
        ShowPopup();
    }

    public void ConfirmBuyHat()
    {
        if (!Singleton<PlayerManager>.Instance.HasEnoughCurrency(hatToBuy.buyCurrency, hatToBuy.buyPrice))
        {
            Util.OpenStore();
            ToggleVisibility();
            return;
        }

        // The charge happens here, before onBuyAction runs, so the action receives a hat that is
        // already paid for.
        Singleton<PlayerManager>.Instance.ChargeCurrency(hatToBuy.buyCurrency, hatToBuy.buyPrice);

        if (onBuyAction != null)
        {
            onBuyAction();
        }


        // The popup closes through ToggleVisibility, which does not raise OnPopupClose.
        ToggleVisibility();
    }
}
