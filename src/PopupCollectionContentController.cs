/*
 * Paged view of one machine's toy collection. Init(machineId) counts all toys and owned toys
 * through ToyManager and passes the counts to Init(total, owned). That overload sets the counter
 * label and page count, rebuilds one button per page, loads the shelf prefab the first time and
 * shows the current page. Each page button calls ShowPageToys, which marks that button as selected
 * and asks CollectionController for that page's slice of toys. Closing the popup clears the shown
 * toys and the page buttons.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using Jalvinix.Common;

public class PopupCollectionContentController : PopupBaseController
{
    /// <summary>
    /// Page size is rows times toysPerRow, which is 5 × 4 = 20 with these defaults.
    /// </summary>
    [SerializeField]
    int rows = 5;

    [SerializeField]
    int toysPerRow = 4;

    [SerializeField]
    private Text amountOfItems;

    [SerializeField]
    private GameObject pageButtonsContainer;

    [SerializeField]
    private GameObject pageNumberPrefab;

    [SerializeField]
    CollectionController collectionController;

    [SerializeField]
    GameObject shelfContainer;

    [SerializeField]
    ToyCoinsPrizeNotificationController tcpnc;

    int amountOfPages;

    /// <summary>
    /// This page number starts at 1 and keeps its value across openings.
    /// </summary>
    int currentPage = 1;

    /// <summary>
    /// The single button currently marked as selected; it is unmarked when another button is
    /// selected.
    /// </summary>
    PageButtonController previousSelectedPageButton;

    List<PageButtonController> pageButtonControllers = new List<PageButtonController>();

    /// <summary>
    /// Loaded and instantiated once for the component's lifetime.
    /// </summary>
    GameObject shelfPrefab;

    string currentCollectionLoaded;

    int totalToysAmount;

    int ownedToysAmount;

    private int toysPerPage
    {
        get
        {
            return toysPerRow * rows;
        }
    }

    public void Init(string machineId = null)
    {
        // A null or empty id falls back to the player's current machine.
        if (string.IsNullOrEmpty(machineId))
        {
            machineId = Singleton<PlayerManager>.Instance.GetCurrentMachine();
        }

        int allToysAmount = Singleton<ToyManager>.Instance.GetAllToys(machineId).Count;
        int ownedToys = Singleton<ToyManager>.Instance.GetOwnedToysByMachineCount(machineId);
        Init(allToysAmount, ownedToys);
    }

    public void Init(int totalToysAmount, int ownedToysAmount)
    {
        this.totalToysAmount = totalToysAmount;
        this.ownedToysAmount = ownedToysAmount;

        amountOfItems.text = string.Format("{0}/{1}", ownedToysAmount, totalToysAmount);
        // Page count rounds up, e.g. 21 toys at 5x4=20 per page gives 2 pages; 0 toys still gives
        // 1 page, shown empty.
        amountOfPages = Mathf.Max(1, Mathf.CeilToInt((float)totalToysAmount / (float)toysPerPage));
        // A collection with fewer pages than the last one viewed opens on its last page.
        currentPage = Mathf.Min(currentPage, amountOfPages);

        // The list is created with the field and never set to null, so this block always runs.
        if (pageButtonControllers != null || pageButtonControllers.Count != 0)
        {
            foreach (PageButtonController item in pageButtonControllers)
            {
                // Destroy removes only the PageButtonController component; RemoveAllChildren below
                // removes the button GameObjects themselves.
                Destroy(item);
            }

            Utils.RemoveAllChildren(pageButtonsContainer.transform);
            pageButtonControllers.Clear();
        }

        if (shelfPrefab == null)
        {
            // The shelf comes from PlayerManager's current machine even when Init was given a
            // different machineId, and it is only loaded on the first Init.
            Machine machine = Singleton<MachineManager>.Instance.GetMachine(Singleton<PlayerManager>.Instance.GetCurrentMachine());
            shelfPrefab = Resources.Load(machine.collectionAssetPath) as GameObject;
            Instantiate(shelfPrefab, shelfContainer.transform, false);
        }

        // Buttons are numbered from 1, and currentPage keeps its old value across Init calls while
        // the collection has that page.
        ShowAvailablePages(0, amountOfPages, currentPage);
        ShowPageToys(currentPage);
    }

    public void ShowAvailablePages(int pageFrom, int count, int selectedOne)
    {
        // pageFrom is a 0-based index and labels are i + 1. For example, (0, 3, 2) creates buttons
        // 1, 2 and 3, with 2 selected.
        for (int i = pageFrom; i < pageFrom + count; i++)
        {
            GameObject pageButton = Instantiate(pageNumberPrefab, pageButtonsContainer.transform, false);
            PageButtonController pbc = pageButton.GetComponent<PageButtonController>();
            if (pbc != null)
            {
                pbc.pageNum = (i + 1);
                pbc.pageText.text = (i + 1).ToString();

                HandleSelectedPageElements(pbc, selectedOne - 1 == i);

                pbc.onTapAction = ShowPageToys;
            }

            // This is added even when pbc is null, so list index = page − 1 still holds for
            // ShowPageToys.
            pageButtonControllers.Add(pbc);
        }
    }

    /// <summary>
    /// Selecting a button first unmarks the previous one. That inner call passes the previous
    /// button itself, so it does not recurse again. The selected button is disabled so it cannot be
    /// tapped twice.
    /// </summary>
    public void HandleSelectedPageElements (PageButtonController pbc, bool isSelected)
    {
        if (previousSelectedPageButton != null && pbc != previousSelectedPageButton)
        {
            HandleSelectedPageElements(previousSelectedPageButton, false);
        }

        pbc.selected.SetActive(isSelected);
        pbc.unselected.SetActive(!isSelected);
        pbc.pageButton.enabled = !isSelected;

        if (isSelected)
        {
            previousSelectedPageButton = pbc;
        }
    }

    public void ShowPageToys(int pagePressed)
    {
        currentPage = pagePressed;
        // The page number starts at 1. For example, page 2 uses index 1 and asks for 20 toys
        // starting at toy 20 when the page size is 20.
        PageButtonController pbc = pageButtonControllers[pagePressed - 1];
        HandleSelectedPageElements(pbc, true);
        collectionController.ShowToysInRange((pagePressed - 1) * toysPerPage, toysPerPage);
    }

    public override void ToggleVisibility()
    {
        // The base toggles first, so IsVisible below already gives the new state.
        base.ToggleVisibility();
        if (!IsVisible())
        {
            // On close, the page buttons are removed but pageButtonControllers is left as it is;
            // the next Init clears it.
            collectionController.ClearAllToysShown();
            Utils.RemoveAllChildren(pageButtonsContainer.transform);

            if (tcpnc != null)
            {
                tcpnc.Init();
            }
        }
        else
        {
            // On open, only the label is refreshed from the stored counts; the page buttons are
            // built by Init.
            amountOfItems.text = string.Format("{0}/{1}", ownedToysAmount, totalToysAmount);
            if (tcpnc != null)
            {
                tcpnc.HideIndicator();
            }
        }
    }

    /// <summary>
    /// Routing through ToggleVisibility runs the close-time cleanup and never raises OnPopupClose.
    /// If the popup is already hidden, this call opens it.
    /// </summary>
    public override void HidePopup()
    {
        ToggleVisibility();
    }

    public void CheckForFreeCoins()
    {
    }
}
