/*
 * Shows one store entry and starts its purchase. Init fills the icon, name, amount and price, and
 * PREMIUM items show the store's price text instead of chargesAmount. BuyItem buys PREMIUM items
 * through IAPController, marking the item on the store popup while the purchase runs, and sends
 * GEM items to the buy-coins popup.
 */
using UnityEngine;
using UnityEngine.UI;
using Jalvinix.Common;

public class StoreItemController : MonoBehaviour {

	[SerializeField] private GameObject Coin;
	[SerializeField] private GameObject Gem;
	[SerializeField] private GameObject Premium;

	[SerializeField] private Transform currencyImage;
	[SerializeField] private Text currencyValue;
	[SerializeField] private Text currencyType;
	[SerializeField] private Text buyButtonText;

	private Store item;

	private GameObject buyCoinsPopup;
	private PopupBuyCoins pbc;

	private PopupStoreController popupStore;

	public void Init(Store item, PopupStoreController popupStore = null) {
		this.popupStore = popupStore;
		currencyImage.RemoveAllChildren();

		Instantiate(Resources.Load(item.givenPrefab) as GameObject, currencyImage, false);
		currencyType.text = item.givenName;
		currencyValue.text = item.givenAmount.ToString();
		buyButtonText.text = item.chargesAmount.ToString();

		this.item = item;

		buyCoinsPopup = Singleton<PopupManager>.Instance.GetPopup("PopupBuyCoins");
		pbc = buyCoinsPopup.GetComponent<PopupBuyCoins>();

		if (item.chargesType == Currencies.PREMIUM.ToString()) {
			buyButtonText.text = Singleton<IAPController>.Instance.GetPrice(item.id);
		}
	}

	/// <summary>
	/// Cleared first so a mark from an earlier purchase never carries over.
	/// </summary>
	public void BuyItem() {
		if (popupStore != null) {
			popupStore.storeItemBought = null;
		}

		if (item.chargesType == Currencies.PREMIUM.ToString()) {
			if (popupStore != null) {
				popupStore.storeItemBought = item;
			}

			// The UI stays blocked until the purchase callback runs, which unblocks it with a
			// second toggle and ends the bought-item mark, paid or not.
			Util.ToggleBlockUI();
			Singleton<IAPController>.Instance.BuyConsumable(item.id, delegate {
				Util.ToggleBlockUI();
				if (popupStore != null) {
					popupStore.storeItemBought = null;
				}
			});
		}

		// Other charge types do nothing beyond clearing the mark.
		if (item.chargesType == Currencies.GEM.ToString()) {
			pbc.Init(item);
			pbc.ToggleVisibility();
		}
	}
}
