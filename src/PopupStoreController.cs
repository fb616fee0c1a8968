/*
 * Holds the store popup: items go into coin, gem or special gem lists, the gem area is hidden or
 * shown with a no-connection notice, and a gem-received popup appears after a purchase.
 * storeItemBought is set from outside while a purchase runs, and ShowGemReceivedPopup only reacts
 * while it is set. Start subscribes to currency changes and to connection changes once
 * initialization is ready.
 */
using UnityEngine;
using LitJson;
using System.Collections;
using Jalvinix.Common;

public class PopupStoreController : PopupBaseController {

	[SerializeField] private GameObject StoreItemPrefab;
	[SerializeField] private GameObject CoinContent;
	[SerializeField] private GameObject GemContent;

	[SerializeField] private GameObject GemStore;
	[SerializeField] private GameObject GemSpecialContent;

	[SerializeField] private GameObject ShowNoConnectionToInternet;

	[HideInInspector]
	public Store storeItemBought;

	IEnumerator Start() {
		while (!Singleton<InitializationManager>.Instance.IsReady()) {
			yield return null;
		}

		Singleton<PlayerManager>.Instance.OnChangePremiumCurrency += ShowGemReceivedPopup;
		Singleton<InitializationManager>.Instance.OnGoingOnline += GoingOnline;
	}

	/// <summary>
	/// Reacts to gains only: with 100 gems before and 130 after, the popup shows 30 using the
	/// bought item's prefab; spending, or no marked purchase, shows nothing.
	/// </summary>
	void ShowGemReceivedPopup(int newAmount, int oldAmount) {
		int gemsNumber = newAmount - oldAmount;

		if (gemsNumber > 0 && storeItemBought != null) {
			PopupGetGemController pgc = Singleton<PopupManager>.Instance.GetPopup("PopupGetGem").GetComponent<PopupGetGemController>();
			pgc.Init(storeItemBought.givenPrefab, gemsNumber);
			pgc.ShowPopup();
		}
	}

	/// <summary>
	/// Coin items are always listed; other items only while online, and then only a GEM item or the
	/// "gem_29_99" id gets a list, so anything else is loaded but not placed.
	/// </summary>
	public void AddItem(Store item) {
		GameObject storeOption = Resources.Load(item.itemPrefab) as GameObject;
		Transform storeItemContent = null;

		if (item.givenType == Currencies.COIN.ToString()) {
			storeItemContent = CoinContent.transform;
		} else {
			if (Singleton<InitializationManager>.Instance.IsConnectionReady()) {
				if ((item.givenType == Currencies.GEM.ToString()) && (item.id != "gem_29_99")) {
					storeItemContent = GemContent.transform;
				} else if (item.id == "gem_29_99") {
					storeItemContent = GemSpecialContent.transform;
				}
			} else {
				Debug.Log("Something wrong! " + storeOption + " " + storeItemContent);
			}
		}

		if (storeOption != null && storeItemContent != null) {
			GameObject storeItemGO = Instantiate(storeOption, storeItemContent, false);
			storeItemGO.GetComponent<StoreItemController>().Init(item, this);
		}
	}

	public void HidePremiumStore() {
		GemStore.SetActive(false);
		ShowNoConnectionToInternet.SetActive(true);
	}

	public void ShowPremiumStore() {
		GemStore.SetActive(true);
		ShowNoConnectionToInternet.SetActive(false);
	}

    /// <summary>
    /// Hides only the notice; the gem area stays hidden until ShowPremiumStore is called.
    /// </summary>
    public void ButtonOnline() {
		if (Utils.CheckForInternetConnection()) {
			Singleton<InitializationManager>.Instance.InitThingsWithInternet();
			ShowNoConnectionToInternet.SetActive(false);
		}
	}

	/// <summary>
	/// Only going offline is handled here.
	/// </summary>
	private void GoingOnline(bool online) {
		if (!online) {
			HidePremiumStore();
		}
	}
}	
