using UnityEngine;
using System.Collections;
using LitJson;
using Jalvinix.Common;

public class StoreController : MonoBehaviour {

	[SerializeField] private GameObject popupStore = null;

	[SerializeField] private PopupStoreController psc = null;

	// Init lists the PREMIUM items itself when it runs online.
	private bool premiumListed;

	IEnumerator Start() {
		while (!Singleton<InitializationManager>.Instance.IsReady()) {
			yield return null;
		}

		// Premium items are added when the game comes online, because Init skips them while
		// offline.
		Singleton<InitializationManager>.Instance.OnGoingOnline += InitThingsWithInternet;

		Init();
	}

	void OnDestroy() {
		// The initialization manager outlives the scene, so a destroyed store leaves its event.
		if (Singleton<InitializationManager>.Instance != null) {
			Singleton<InitializationManager>.Instance.OnGoingOnline -= InitThingsWithInternet;
		}
	}

	public void OpenStore() {
		// The popup is looked up lazily if OpenStore is called before Start has run Init.
		if (popupStore == null) {
			Init();
		}

		Singleton<AnalyticsManager>.Instance.StorePressed();
		psc.ToggleVisibility();
	}

	private void Init() {
		popupStore = Singleton<PopupManager>.Instance.GetPopup("PopupStore");
		psc = popupStore.GetComponent<PopupStoreController>();

		JsonData storeData = DAO.GetAllFromCategoryName("Store", "Store");

		foreach (JsonData json in storeData) {
			Store item = Store.Create(json);
			psc.AddItem(item);
		}
		premiumListed = Singleton<InitializationManager>.Instance.IsConnectionReady();

		// If in-app purchases are unavailable, the gem store is hidden and the no-connection
		// notice is shown.
		if (!Singleton<IAPController>.Instance.IsAbleTouse()) {
			psc.HidePremiumStore();
		}
	}

	private void InitThingsWithInternet(bool online) {
		if (online) {
			// Only the PREMIUM items are added here, since coin items were already listed in Init,
			// and only if Init skipped them offline.
			if (!premiumListed) {
				Store[] items = Store.Create(DAO.SearchInsideCategoryByFieldList("Store", "Store", "chargesType", "PREMIUM")).ToArray();

				foreach(Store item in items) {
					psc.AddItem(item);
				}
				premiumListed = true;
			}

			psc.ShowPremiumStore();
		}
	}
}
