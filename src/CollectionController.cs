using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The toy grid of the collection popup, for the current machine: one card per toy in the shown
/// range, with the toy inside when the player owns it; an owned toy's card opens its detail. Owned
/// toys whose free coins are due pay them when they are shown.
/// </summary>
public class CollectionController : MonoBehaviour {
    [SerializeField] private GameObject collectionItemPrefab;
    [SerializeField] private GameObject GridContent;

    public void ShowToysInRange (int from, int count) {
        ClearAllToysShown ();

        List<Toy> toys = Singleton<ToyManager>.Instance.GetAllToys (Singleton<PlayerManager>.Instance.GetCurrentMachine ());
        // Clamps count to the toys left after from, as the hat grid does.
        count = Mathf.Min (toys.Count - from, count);
        bool paid = false;

        for (int i = from; i < (from + count); i++) {
            Toy toy = toys[i];
            GameObject card = Instantiate (collectionItemPrefab, GridContent.transform, false);
            card.name = toy.id;

            if (Singleton<PlayerManager>.Instance.HasItem (toy.id)) {
                Instantiate (Resources.Load (toy.asset) as GameObject, card.transform, false);
                // An owned toy's card opens its detail popup.
                card.GetComponent<Button> ().onClick.AddListener (() => Singleton<PopupManager>.Instance.GetPopup ("PopupCollectionItem").GetComponent<PopupCollectionItem> ().Show (toy));

                if (Singleton<PlayerManager>.Instance.ToyHasFreeCoins (toy)) {
                    Singleton<PlayerManager>.Instance.GetFreeCoinsPerToy (toy);
                    paid = true;
                }
            }
        }

        // GetFreeCoinsPerToy saves before it moves the toy's next coin time, so that is saved here.
        if (paid) {
            Singleton<PlayerManager>.Instance.SavePlayer ();
        }
    }

    /// <summary>
    /// Destroy takes effect at end of frame, so the old cards still exist as children until then.
    /// </summary>
    public void ClearAllToysShown () {
        foreach (Transform child in GridContent.transform) {
            GameObject.Destroy (child.gameObject);
        }
    }
}
