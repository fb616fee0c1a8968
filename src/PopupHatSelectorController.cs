/*
 * Runs the hat collection screen. Init sets the owned/total counter and page count, builds the
 * page buttons once, shows the current page and displays one selected hat. For the displayed hat,
 * the buy, equip and unlock-hint controls are refreshed from HatManager ownership, sale and free
 * flags. Buying goes through a confirm popup when the hat is paid and affordable, or opens the
 * store otherwise. Granting a hat opens the PopupGetHat popup and adds the hat to the collection.
 * Page buttons persist across openings, while shown hats are cleared on hide.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections.Generic;

public class PopupHatSelectorController : PopupBaseController
{
    [Header("Selected Hat")]
    [SerializeField]
    GameObject selectedHatContent;

    [SerializeField]
    GameObject hatContainer;

    [SerializeField]
    Text hatName;

    [SerializeField]
    Text hatDescription;

    [Header("Buy / Equip / Unlock")]    
    [SerializeField]
    GameObject buyNowButton;
    
    [SerializeField]
    Text buyNowButtonPrice;    

    [SerializeField]
    GameObject buyButtonFree;

    [SerializeField]
    GameObject buyButtonPayed;

    [SerializeField]
    GameObject equipNowButton;

    [SerializeField]
    GameObject unlockHintContainer;

    [SerializeField]
    Text unlockHintText;

    [SerializeField]
    NotEnoughCoinsTextTinting notEnoughCurrencyController;

    [Header("Collection stuff")]
    [SerializeField]
    Text amountOfItems;

    [SerializeField]
    int rows = 3;

    [SerializeField]
    int itemsPerRow = 4;

    /// <summary>
    /// Pages are derived from the total count in Init.
    /// </summary>
    int amountOfPages;

    [SerializeField]
    GameObject pageButtonsContainer;

    [SerializeField]
    GameObject pageNumberPrefab;

    [SerializeField]
    HatCollectionController collectionController;

    /// <summary>
    /// The 1-based page shown; it survives closing, so reopening returns to the last page viewed.
    /// </summary>
    int currentPage = 1;

    PageButtonController previousSelectedPageButton;

    /// <summary>
    /// Id of the hat in the detail panel. Buy and equip act on it, and it lets ShowSelectedHat skip
    /// rebuilding the same hat.
    /// </summary>
    string currentDisplayedHatId;

    List<PageButtonController> pageButtonControllers = new List<PageButtonController>();

    /// <summary>
    /// With the defaults of 3 rows and 4 per row, this is 12 hats per page.
    /// </summary>
    int itemsPerPage {
        get {
            return this.itemsPerRow*this.rows;
        }
    }
    
    public void Init(int totalItemsAmount, int ownedItemsAmount, string hatToDisplay = null)
    {
        amountOfItems.text = string.Format("{0}/{1}", ownedItemsAmount, totalItemsAmount);
        // The count rounds up: 25 hats at 12 per page gives ceil(2.08) = 3 pages, the last holding
        // one hat.
        amountOfPages = Mathf.CeilToInt((float)totalItemsAmount/(float)itemsPerPage);
        
        // Page buttons are built only the first time; later Inits reuse them even if the total
        // changes.
        if (pageButtonControllers == null || pageButtonControllers.Count == 0) {
            ShowAvailablePages((currentPage - 1) * itemsPerPage, amountOfPages, currentPage);
        }

        ShowPageItems(currentPage);

        // With no hat requested, the detail panel shows the hat the player is wearing.
        if (string.IsNullOrEmpty(hatToDisplay)) {
            hatToDisplay = Singleton<PlayerManager>.Instance.GetCurrentHatId();
        }

        ShowSelectedHat(hatToDisplay);
    }

    void AnimateContent()
    {
        selectedHatContent.transform.localScale = Vector3.zero;
        selectedHatContent.transform.DOScale(Vector3.one, 0.15f).SetEase(Ease.InBounce);
    }

    public void ShowSelectedHat(string hatId)
    {
        Debug.Log("ShowSelectedHat for " + hatId);
        if (string.IsNullOrEmpty(hatId)) {
            Debug.LogError("Impossible to show selected hat with invalid hatId!");
            return;
        }
        
        // For the same hat, only the buttons are refreshed, since ownership or equipped state may
        // have changed; the model and animation are skipped.
        if (currentDisplayedHatId == hatId) {
            this.RefreshBuyAndEquipButton(hatId);
            Debug.Log("Showing same selected hat? No sense.");
            return;
        }

        // The panel is popped in from zero scale, easing up to full size over 0.15 seconds.
        AnimateContent();

        this.RefreshSelectedHatInfo(hatId);
        this.RefreshBuyAndEquipButton(hatId);

        currentDisplayedHatId = hatId;
    }

    void RefreshSelectedHatInfo(string hatId)
    {
        Hat theHat = Singleton<HatManager>.Instance.GetHat(hatId);

        Jalvinix.Common.Utils.RemoveAllChildren(hatContainer.transform);
        Instantiate(Resources.Load(theHat.uiAsset) as GameObject, hatContainer.transform, false);

        hatName.text = Singleton<LocalizationManager>.Instance.GetLocalizationText(theHat.name);
        hatDescription.text = Singleton<LocalizationManager>.Instance.GetLocalizationText(theHat.description);
    }

    void RefreshBuyAndEquipButton(string hatId)
    {
        Debug.Log("RefreshBuyAndEquipButton for " + hatId);
        Hat theHat = Singleton<HatManager>.Instance.GetHat(hatId);

        // Buy is offered only for buyable hats. Among those, the free or priced variant is chosen,
        // and the not-enough tint is set to the hat's currency and price.
        bool isHatForSale = Singleton<HatManager>.Instance.IsHatBuyable(hatId);
        buyNowButton.SetActive(isHatForSale);

        bool hatIsFree = Singleton<HatManager>.Instance.IsHatFree(hatId);

        if (isHatForSale) {
            // show / hide free sale price
            buyButtonFree.SetActive(hatIsFree);
            buyButtonPayed.SetActive(!hatIsFree);

            buyNowButtonPrice.text = theHat.buyPrice.ToString();

            if (notEnoughCurrencyController != null) {
                notEnoughCurrencyController.currencyToCheck = Util.CurrencyWithId(theHat.buyCurrency);
                notEnoughCurrencyController.requiredCoins = theHat.buyPrice;
            }
        }

        // Equip shows only for an owned hat not currently worn. The hint shows only for a hat that
        // is not buyable, not owned and not free, and it uses the hat's how-to-unlock text.
        bool showEquip = Singleton<HatManager>.Instance.PlayerOwnsThisHat(hatId) && !(Singleton<PlayerManager>.Instance.GetCurrentHatId() == hatId);
        bool showHint = !isHatForSale && !Singleton<HatManager>.Instance.PlayerOwnsThisHat(hatId) && !hatIsFree;
        
        unlockHintContainer.SetActive(showHint);

        if (showHint) {
            unlockHintText.text = Singleton<LocalizationManager>.Instance.GetLocalizationText(theHat.howToUnlock);
        }
        
        equipNowButton.SetActive(showEquip);
    }

    public void OnEquipNowTap()
    {
        // Equipping is refused for unowned hats, so the button cannot equip by mistake.
        if(!Singleton<HatManager>.Instance.PlayerOwnsThisHat(currentDisplayedHatId))
        {
            Debug.Log("Can't equip a hat that you don't own.");
            return;
        }

        Singleton<HatManager>.Instance.ChangeHat(Singleton<HatManager>.Instance.GetHat(currentDisplayedHatId));
    }

    public void BuySelectedHat()
    {        
        Hat buyHat = Singleton<HatManager>.Instance.GetHat(currentDisplayedHatId);
        bool isFreePurchase = Singleton<HatManager>.Instance.IsHatFree(currentDisplayedHatId);

        // A free hat is granted straight away. A paid hat needs enough of its currency, then a
        // confirm popup whose callback grants it. Too little currency opens the store instead.
        if (!isFreePurchase)
        {
            bool enough = Singleton<PlayerManager>.Instance.HasEnoughCurrency(buyHat.buyCurrency, buyHat.buyPrice);
            if (enough)
            {
                PopupConfirmBuyHatController popup = Singleton<PopupManager>.Instance.GetPopup("PopupConfirmBuyHat").GetComponent<PopupConfirmBuyHatController>();
                popup.Init(buyHat, () => 
                {
                    // The lambda reads currentDisplayedHatId when confirmed, so it grants whatever
                    // hat is displayed at that moment.
                    Debug.Log(currentDisplayedHatId + " have been bought! Granting now...");
                    this.GrantHat (currentDisplayedHatId);
                }
                );               
            }
            else
            {
                Util.OpenStore();
            }
        } 
        else 
        {
            this.GrantHat (currentDisplayedHatId);
        }
    }

    void GrantHat(string selectedHat)
    {        
        // The hat is granted first so the refreshes below see it as owned and show equip instead
        // of buy.
        Singleton<PlayerManager>.Instance.GrantHat(selectedHat);

        // The reward popup shows only the equip button. Its equip callback refreshes the panel,
        // since the worn hat changed, and selects the hat in the collection; its close callback
        // only selects it.
        Singleton<PopupManager>.Instance.GetPopup("PopupGetHat")
        .GetComponent<PopupGetHatController>()
        .Init(Singleton<HatManager>.Instance.GetHat(selectedHat), false, () => {
            // On tapped equip button callback
            this.RefreshSelectedHatInfo(selectedHat);
            this.RefreshBuyAndEquipButton(selectedHat);   
            collectionController.SelectHatWithId(selectedHat);
        }, () => {
            // On tapped close button callback
            collectionController.SelectHatWithId(selectedHat);
        });

        this.RefreshSelectedHatInfo(selectedHat);      
        this.RefreshBuyAndEquipButton(selectedHat);     

        // The collection is updated so the new hat appears as owned without reopening.
        collectionController.AddItemToCollection(selectedHat);   
    }

    public void ClearAllHats()
    {

    }

    /// <summary>
    /// Buttons are numbered from+1 through from+count, each tapping through to ShowPageItems. The
    /// button whose index equals selectedOne-1 starts selected.
    /// </summary>
    public void ShowAvailablePages(int from, int count, int selectedOne)
    {        
        for(int i=from;i<from+count;i++)
        {
            GameObject pageButton = Instantiate(pageNumberPrefab, pageButtonsContainer.transform, false);
            PageButtonController buttonController = pageButton.GetComponent<PageButtonController>();
            if(buttonController != null)
            {
                buttonController.pageNum = i+1;
                buttonController.pageText.text = (i+1).ToString();
                HandleSelectedPageElements(buttonController, selectedOne-1 == i);
                buttonController.onTapAction = ShowPageItems;
            }
            // The controller is added even if null, so a button's list position stays i - from,
            // which ShowPageItems relies on as pagePressed-1.
            pageButtonControllers.Add(buttonController);
        }
    }

    public void HandleSelectedPageElements(PageButtonController pbc, bool isSelected)
    {
        // The earlier selection is cleared first. The nested call passes the stored button itself,
        // so its condition fails and it does not recurse further.
        if(previousSelectedPageButton != null && pbc != previousSelectedPageButton)
        {
            HandleSelectedPageElements(previousSelectedPageButton, false);
        }

        pbc.selected.SetActive(isSelected);
        pbc.unselected.SetActive(!isSelected);

        // The selected page's button is disabled so tapping the current page does nothing.
        pbc.pageButton.enabled = !isSelected;
        if(isSelected)
        {
            previousSelectedPageButton = pbc;
        }
    }

    public void ShowPageItems(int pagePressed)
    {
        currentPage = pagePressed;        
        // Page 2 at 12 per page asks the collection for 12 hats starting at index 12.
        collectionController.ShowHatsInRange((pagePressed-1)*itemsPerPage, itemsPerPage);        

        PageButtonController pbc = pageButtonControllers[pagePressed-1];
        HandleSelectedPageElements(pbc, true);
    }

    public override void ToggleVisibility() 
    {  
        base.ToggleVisibility();

        // Shown hats are cleared on hide to be rebuilt on the next Init; page buttons are kept.
        if(!IsVisible())
        {
            collectionController.ClearAllHatsShown();
        }
    }
}
