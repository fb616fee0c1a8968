/*
 * Builds the hat collection grid one page at a time. ShowHatsInRange destroys the old cards and
 * creates a locked card for each hat in the range, named by hat id and recorded in
 * preShownHatsIds. It then calls AddItemToCollection for each owned hat on that page, which finds
 * the hat's card by name and sets its locked and selected state. Selection goes through SelectHat,
 * which clears the previous card's mark and tells the hat selector popup.
 */
using System.Collections.Generic;
using UnityEngine;
using Jalvinix.Common;

public class HatCollectionController : MonoBehaviour {
    [SerializeField] private GameObject collectionItemPrefab;
    [SerializeField] private GameObject GridContent;
    [SerializeField] private Color colorWhenBlack;

    public PopupHatSelectorController hatSelectorController;

    /// <summary>
    /// Owned hats added to the current page; SelectHatWithId ignores any id not listed here.
    /// </summary>
    private List<string> hatIds = new List<string> ();
    /// <summary>
    /// Ids of every card created for the current page, whether owned or not.
    /// </summary>
    private List<string> preShownHatsIds = new List<string> ();
    private HatCollectionItemController previousSelectedItem;

    public void AddItemToCollection (string hatId) {

        // Ids already added are skipped.
        if (hatIds.IndexOf (hatId) == -1) {
            // save it
            hatIds.Add (hatId);

            // add it in grid view
            Hat hatData = Singleton<HatManager>.Instance.GetHat (hatId);
            Transform child = GridContent.transform.Find (hatData.id);
            if (child != null) {
                GameObject cardGo = child.gameObject;

                HatCollectionItemController controller = cardGo.GetComponent<HatCollectionItemController> ();

                bool isSelected = (Singleton<PlayerManager>.Instance.GetCurrentHatId () == hatId);
                controller.isSelected = isSelected;
                // The lock state is read from HatManager again, so a hat passed here that the
                // player does not own stays locked.
                controller.locked = !Singleton<HatManager>.Instance.PlayerOwnsThisHat (hatId);

                // The card that starts out selected becomes the one SelectHat unmarks next.
                if (isSelected) {
                    previousSelectedItem = controller;
                }
            }

        }
    }

    public void ShowHatsInRange (int from, int count) {
        ClearAllHatsShown ();
        hatIds.Clear ();

        FillAllSlotsWithBlackVersionOfAssets (from, count);

        // add all the cards that the player owns
        List<string> playerHats = Singleton<PlayerManager>.Instance.GetOwnedHats ();
        foreach (string hatId in playerHats) {
            if (preShownHatsIds.IndexOf (hatId) != -1) {
                AddItemToCollection (hatId);
            }
        }
    }

    private void FillAllSlotsWithBlackVersionOfAssets (int from = -1, int count = -1) {

        // from and count must be given together, or both left at -1, which means every hat.
        if (from == -1 && count != -1 || from != -1 && count == -1) {
            Debug.LogError ("Invalid values for FillAllSlotsWithBlackVersionOfAssets. from=" + from + ", count=" + count);
            return;
        }

        List<Hat> hats = Hat.GetAllHats ();

        if (from != -1 && count != -1) {
            // Clamps the page to the hats that remain. With 20 hats, from 15 and count 10 give 5
            // cards, at indexes 15 to 19. from must not exceed the hat count, or count becomes
            // negative.
            count = Mathf.Min (hats.Count - from, count);
            List<Hat> hatsSubset = new List<Hat> (count);
            for (int i = from; i < (from + count); i++) {
                hatsSubset.Add (hats[i]);
            }
            hats = hatsSubset;
        }

        preShownHatsIds.Clear ();
        foreach (Hat hat in hats) {

            // for each hat we create the prefab
            // adds a card object as a child of card container
            var card = Instantiate (collectionItemPrefab, GridContent.transform, false);
            HatCollectionItemController itemController = card.GetComponent<HatCollectionItemController> ();

            bool ownsHat = Singleton<HatManager>.Instance.PlayerOwnsThisHat (hat.id);
            var isSelected = (Singleton<PlayerManager>.Instance.GetCurrentHatId () == hat.id);
            // The lambda captures this iteration's controller and hat, so each card selects
            // itself.
            itemController.SetHat (hat, !ownsHat, isSelected, () => { SelectHat (itemController, hat); });

            // AddItemToCollection and SelectHatWithId find the card by this name.
            card.name = hat.id;
            preShownHatsIds.Add (hat.id);
        }
    }

    public void SelectHatWithId (string hatId) {
        if (hatIds.IndexOf (hatId) != -1) {
            Hat hatData = Singleton<HatManager>.Instance.GetHat (hatId);
            Transform child = GridContent.transform.Find (hatData.id);
            if (child != null) {
                GameObject cardGo = child.gameObject;

                HatCollectionItemController controller = cardGo.GetComponent<HatCollectionItemController> ();
                SelectHat (controller, hatData);
            }
        }
    }

    private void SelectHat (HatCollectionItemController selectedItem, Hat hatData) {
        if (previousSelectedItem != null) {
            previousSelectedItem.isSelected = false;
        }

        selectedItem.isSelected = true;

        if (hatSelectorController != null) {
            hatSelectorController.ShowSelectedHat (hatData.id);
        }

        previousSelectedItem = selectedItem;
    }

    /// <summary>
    /// Destroy takes effect at end of frame, so the old cards are detached at once, or a lookup by
    /// hat id would find them before the new cards.
    /// </summary>
    public void ClearAllHatsShown () {
        foreach (Transform child in GridContent.transform) {
            GameObject.Destroy (child.gameObject);
        }
        GridContent.transform.DetachChildren ();
    }

}
