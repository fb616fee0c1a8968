/*
 * Drives one egg slot button: it shows the lock, sells the slot for gems through the buy-coins
 * popup and hands the slot's egg to the collect popup. Init sets slotIndex, which stays -1 until
 * then, and an optional unlock callback. Clean removes item children with a puff and marks the
 * slot in use.
 */
using UnityEngine;

public class SlotButtonController : MonoBehaviour {
	[SerializeField] private GameObject unlockGroup;
	[HideInInspector] public bool inUse = false;

	GameObject CollectEggGO;

	CollectEggController ceg;
	[HideInInspector] public int slotIndex = -1;
	[SerializeField] GameObject puffPrefab;
	System.Action onUnlock = null;
	[SerializeField] Animator unlockAnimation;

	void Start() {
		CollectEggGO = Singleton<PopupManager>.Instance.GetPopup("PopupCollectEgg");
		ceg = CollectEggGO.GetComponent<CollectEggController>();
	}

	public void Init(int slot, bool isLocked, System.Action onUnlock = null) {
		slotIndex = slot;
		this.onUnlock = onUnlock;
		ShowAsLocked(isLocked);
	}

	public void ShowAsLocked(bool isLocked) {
		unlockGroup.SetActive(isLocked);
	}

	public void UnlockSlot() {
		GameObject popup = Singleton<PopupManager>.Instance.GetPopup("PopupBuyCoins");
		PopupBuyCoins pbc = popup.GetComponent<PopupBuyCoins>();
		pbc.ToggleVisibility();

        int slotCost;
		string giveAsset;

		Machine m = Machine.Create(DAO.SearchInsideCategoryByField("Areas", "Machine", "id", Singleton<PlayerManager>.Instance.GetCurrentMachine()));
		// With one free slot the second slot's price and prefab are used; any other count uses the
		// third slot's.
		if (Singleton<PlayerManager>.Instance.GetFreeSlotsAmount() == 1) {
			slotCost = m.slot2GemPrice;
			giveAsset = m.slot2GemPrefab;
		}
		else {
			slotCost = m.slot3GemPrice;
			giveAsset = m.slot3GemPrefab;
		}

		pbc.Init(new PopupBuyCoins.Barter() {
			currency = Currencies.GEM, mainDescription = Singleton<LocalizationManager>.Instance.GetLocalizationText("popup_buy_coins_get_slot_description"), cost = slotCost, 
			toText = Singleton<LocalizationManager>.Instance.GetLocalizationText("popup_buy_coins_get_slot_name"), toAmount = 1, toAsset = "MainScene/Store/EggSlot", 
			fromAmount = slotCost, fromText = Singleton<LocalizationManager>.Instance.GetLocalizationText("popup_buy_coins_get_slot_currency"), fromAsset = giveAsset,
			onPayButtonTap = () => {
				// Short of gems, the store opens and this popup closes with nothing spent.
				if (Singleton<PlayerManager>.Instance.GetPremiumCurrency() < slotCost) {	
					Util.OpenStore();

					pbc.ToggleVisibility();
					return;
				}

				// Gems are spent only after PlayerManager reports the unlock, so a failed unlock
				// spends nothing and leaves the popup open.
				if (Singleton<PlayerManager>.Instance.UnlockSlot() == true) {
					Singleton<PlayerManager>.Instance.SpendGems(slotCost);

					unlockAnimation.gameObject.SetActive(true);
					// A given callback replaces the default of just hiding the lock.
					if (onUnlock != null) {
						onUnlock();
					} else {
						ShowAsLocked(false);
					}

					pbc.ToggleVisibility();
					Singleton<PlayerManager>.Instance.SavePlayer();
				}
			}
		});
	}

	public void CollectEgg() {
		PlayerSlotContains psc = Singleton<PlayerManager>.Instance.GetSlotContent(slotIndex);

		// An empty slot only logs.
		if (psc != null) {
			ceg.CollectEgg(psc.element, this, slotIndex);
			
			if (Singleton<PlayerManager>.Instance.GetTutorialStep() == 2) {
				Singleton<AnalyticsManager>.Instance.TutorialSteps("TUTORIAL_FIRST_EGG_HATCH");
			}
		} else {
			Debug.Log("No item in slot " + slotIndex);
		}
	}

	public void ToggleUse() {
		inUse = true;
	}

	public void Clean() {
		// Only children whose name contains "Item" go, each leaving a puff in its place; Destroy
		// waits for the end of the frame, so the loop still sees every child.
		foreach (Transform child in transform) {
			if (child.name.Contains("Item")) {
				Instantiate(puffPrefab, transform, false);
				Destroy(child.gameObject);
			}
		}
		ToggleUse();
	}
}
