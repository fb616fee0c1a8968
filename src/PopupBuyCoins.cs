/*
 * A trade popup with two ways in. Init(Store) fills it from a store item, and BuyCoins then checks
 * the player's balance, buys through PlayerManager and shows the coin reward popup. Init(Barter)
 * fills it from a caller-built Barter whose own pay action replaces that store path. Both Init
 * overloads empty the from and to image containers before they instantiate new assets, so repeated
 * use does not stack icons. Both also give the cost tinter and the pay-button icon the same
 * currency.
 */
using UnityEngine;
using UnityEngine.UI;
using Jalvinix.Common;
using System;

public class PopupBuyCoins : PopupBaseController
{
    /// <summary>
    /// Set only by Init(Store). Init(Barter) leaves the previous item in place for the store path.
    /// </summary>
    private Store item;

    [SerializeField]
    Text descriptionText;

    [SerializeField]
    Text fromAmountText;

    [SerializeField]
    Text fromText;

    [SerializeField]
    Transform fromImage;

    [SerializeField]
    Text toAmountText;

    [SerializeField]
    Text toText;

    [SerializeField]
    Transform toImage;

    [Header("Pay button stuff")]
    [SerializeField]
    Text priceButtonText;

    [SerializeField]
    Text descriptionBuyText;

    [SerializeField]
    GameObject coinImage;

    [SerializeField]
    GameObject gemImage;

    [SerializeField]
    NotEnoughCoinsTextTinting costTextTinter;

    /// <summary>
    /// When this is non-null, BuyCoins runs it in place of the store purchase.
    /// </summary>
    Action onPayButtonTap;

    /// <summary>
    /// A store item drops any barter action left by an offer closed unpaid, so BuyCoins takes the
    /// store path.
    /// </summary>
    public void Init(Store item)
    {
        this.item = item;
        onPayButtonTap = null;
        this.fromAmountText.text = item.chargesAmount.ToString();
        this.fromText.text = Singleton<LocalizationManager>.Instance.GetLocalizationText(item.chargesType);
        // Both containers are emptied before new assets are added, so reopening shows one icon per
        // side.
        Utils.RemoveAllChildren(this.fromImage);
        Utils.RemoveAllChildren(this.toImage);
        Instantiate(Resources.Load(item.chargesPrefab), this.fromImage, false);

        this.toAmountText.text = item.givenAmount.ToString();
        this.toText.text = Singleton<LocalizationManager>.Instance.GetLocalizationText(item.givenName);
        Instantiate(Resources.Load(item.givenPrefab), this.toImage, false);

        // Init(Store) fills descriptionBuyText, while Init(Barter) fills descriptionText, so each
        // overload leaves the other's label as it was.
        descriptionBuyText.text = Singleton<LocalizationManager>.Instance.GetLocalizationText(item.descriptionBuy);

        priceButtonText.text = item.chargesAmount.ToString();

        if (costTextTinter != null)
        {
            // "GEM" maps to GEM and "COIN" maps to COIN. Any other chargesType string maps to
            // RUPEES, for example "RUPEE" or null.
            costTextTinter.currencyToCheck = (item.chargesType == "GEM" ? Currencies.GEM : (item.chargesType == "COIN" ? Currencies.COIN : Currencies.RUPEES));
            costTextTinter.requiredCoins = item.chargesAmount;
        }

        //Sets proper currency icon in pay button
        DisplayProperCurrencyInPayButton(item.chargesType == "GEM" ? Currencies.GEM : (item.chargesType == "COIN" ? Currencies.COIN : Currencies.RUPEES));
    }

    public void Init(Barter barter)
    {
        Utils.RemoveAllChildren(this.fromImage);
        Utils.RemoveAllChildren(this.toImage);

        fromAmountText.text = barter.fromAmount.ToString();
        fromText.text = barter.fromText;
        Instantiate(Resources.Load(barter.fromAsset), this.fromImage, false);

        toAmountText.text = barter.toAmount.ToString();
        toText.text = barter.toText;
        Instantiate(Resources.Load(barter.toAsset), this.toImage, false);

        descriptionText.text = barter.mainDescription;
        priceButtonText.text = barter.cost.ToString();

        if (costTextTinter != null)
        {
            costTextTinter.currencyToCheck = barter.currency;
            costTextTinter.requiredCoins = barter.cost;
        }

        DisplayProperCurrencyInPayButton(barter.currency);

        onPayButtonTap = barter.onPayButtonTap;
    }

    /// <summary>
    /// Only COIN and GEM have a case. For RUPEES, both icons keep whatever state the previous call
    /// left them in.
    /// </summary>
    private void DisplayProperCurrencyInPayButton(Currencies currency)
    {
        switch (currency)
        {
            case Currencies.COIN:
                coinImage.SetActive(true);
                gemImage.SetActive(false);
                break;
            case Currencies.GEM:
                coinImage.SetActive(false);
                gemImage.SetActive(true);
                break;
        }
    }

    public void BuyCoins()
    {
        // The barter action is cleared once it has closed the popup; while the popup stays open, a
        // second tap runs it again instead of going down the store-item path.
        if(onPayButtonTap != null)
        {
            onPayButtonTap();
            if (!IsVisible())
            {
                onPayButtonTap = null;
            }
            return;
        }

        // A player who is short of funds gets this popup closed through HidePopup, which can raise
        // OnPopupClose, and is then passed to Util.OpenStoreIfNotVisible.
        if (!Singleton<PlayerManager>.Instance.HasEnoughCurrency(item.chargesType, item.chargesAmount))
        {
            HidePopup();
            Util.OpenStoreIfNotVisible();
            return;
        }

        bool success = Singleton<PlayerManager>.Instance.BuyCoins(item);

        // A failed grant only logs, and the popup stays open.
        if (!success)
        {
            Debug.LogError("Something went wrong on granting coins");
            return;
        }

        Coin coin = Coin.Create(DAO.SearchInsideCategoryByField("Items", "Coin", "id", "COIN_01"));
        // The reward popup shows givenAmount, the amount received, not chargesAmount, the price
        // paid.
        coin.coinsAmount = item.givenAmount;

        PopupGetCoinController popup = Singleton<PopupManager>.Instance.GetPopup("PopupGetCoin").GetComponent<PopupGetCoinController>();
        popup.Init(coin, false, false);

        // Closing through ToggleVisibility means a successful purchase does not raise
        // OnPopupClose, unlike the insufficient-funds path above.
        ToggleVisibility();
    }

    /// <summary>
    /// Describes one trade for Init(Barter). The from and to fields fill the two sides of the
    /// popup. cost and currency set the price label, the tinter and the button icon, and
    /// onPayButtonTap takes over the pay button.
    /// </summary>
    public struct Barter
    {
        public int fromAmount;
        public string fromText;
        public string fromAsset;

        public int toAmount;
        public string toText;
        public string toAsset;

        public string mainDescription;

        public int cost;
        public Currencies currency;
        public Action onPayButtonTap;
    }
}
