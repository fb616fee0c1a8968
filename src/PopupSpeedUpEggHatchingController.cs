/*
 * Shows the speed-up offer for one egg slot and lets the player pay coins to make that egg ready
 * at once. Show must run first: it stores the slot's ItemController and EggInstance in fields,
 * fills the texts and places a live copy of the egg, whose timer closes the popup when it reaches
 * zero. OnOpenWithCoinsTap then reads those fields, works out the price again, charges it and
 * forces the slot's egg ready. Start only adds the tutorial arrow once initialization is ready.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Jalvinix.Common;

public class PopupSpeedUpEggHatchingController : PopupBaseController {

	[SerializeField] private Text title;
	[SerializeField] private Text description;
	[SerializeField] private Text priceText;
	[SerializeField] private Transform eggTransform;
	[SerializeField] private PopupAnimationsBehaviour pab;
	[SerializeField] private GameObject itemPrefab;
	[SerializeField] private Button payWithCoinsButton;
	[SerializeField] private NotEnoughCoinsTextTinting coinCostTextTinter;
	[SerializeField]
	GameObject tutorialArrow;

	[SerializeField]
	RectTransform tutorialArrowContent;

	EggInstance eggInstance;
	ItemController itemController;

	/// <summary>
	/// Waits for initialization, then adds one tutorial arrow under its content while the tutorial
	/// is unfinished; Show decides whether that content is visible.
	/// </summary>
	IEnumerator Start() {
		while (!Singleton<InitializationManager>.Instance.IsReady()) {
			yield return null;
		}

		if (!Singleton<PlayerManager>.Instance.IsTutorialDone()) {
			Instantiate(tutorialArrow, tutorialArrowContent, false);
		}
	}

	public void Clean() {
		eggTransform.RemoveAllChildren();
	}

	public void Show(ItemController itemController) {
		// Clearing first removes the previous egg copy, and with it the timer handler that closed
		// the popup.
		Clean();
		ToggleVisibility();

		pab.Show();

		this.itemController = itemController;

		EggInstance eggInstance = itemController.eggInstance;
		this.eggInstance = eggInstance;

		// The price depends on how many toys are collected, the egg's rarity and how much of the
		// slot's hatch time is left.
		int coinCost = EggTime.GetCoinCost(
			Singleton<PlayerManager>.Instance.GetcollectedToys().Count,
			eggInstance.eggDefinition.rarity,
			Singleton<PlayerManager>.Instance.PercentageTimeLeft(itemController.sbc.slotIndex, eggInstance.eggTimeDefinition.time)
		);

		if (coinCostTextTinter != null) {
			coinCostTextTinter.requiredCoins = coinCost;
		}

		// The description row is looked up by the egg's rarity.
		EggDescription ed = EggDescription.Create(DAO.SearchInsideCategoryByField("Items", "EggDescription", "id", eggInstance.eggDefinition.rarity));

		description.text = Singleton<LocalizationManager>.Instance.GetLocalizationText(ed.description);
		priceText.text = coinCost.ToString();

		// The egg shown is a fresh copy of the item prefab, so from here on the local
		// itemController is the copy, not the slot's item stored in the field, which gives the
		// copy its slot.
		GameObject go = Instantiate(itemPrefab, eggTransform, false);
		itemController = go.GetComponent<ItemController>();
		if (itemController != null) {
			itemController.InitWithLivingInstance(
				eggInstance,
				eggInstance.eggTimeDefinition,
				this.itemController.sbc
			);
			if (itemController.timerBehaviour != null) {
				itemController.timerBehaviour.OnTimerReachedZero += delegate {
					ClosePopup();
				};
			}
		}

		// Hidden first, then shown again only while the tutorial is unfinished, so the arrow
		// disappears once it is done.
		tutorialArrowContent.gameObject.SetActive(false);

		if (!Singleton<PlayerManager>.Instance.IsTutorialDone()) {
			tutorialArrowContent.gameObject.SetActive(true);
		}
	}

	public void OnWatchAdTap() {
		
	}

	public void OnOpenWithCoinsTap() {

        // Worked out again rather than reused from Show, since time has passed and the share of
        // hatch time left has shrunk.
        int coinCost = EggTime.GetCoinCost(
            Singleton<PlayerManager>.Instance.GetcollectedToys().Count,
            eggInstance.eggDefinition.rarity,
            Singleton<PlayerManager>.Instance.PercentageTimeLeft(itemController.sbc.slotIndex, eggInstance.eggTimeDefinition.time)
        );
      
		// Too few coins opens the store and leaves this popup open with nothing spent.
		if (Singleton<PlayerManager>.Instance.GetCoins() < coinCost) {
			Util.OpenStore();
			return;
		}

		Singleton<PlayerManager>.Instance.SpendCoins(coinCost);

		if (Singleton<PlayerManager>.Instance.GetTutorialStep() == 5) {
			Singleton<AnalyticsManager>.Instance.TutorialSteps("TUTORIAL_SECOND_EGG_HATCH");
			Singleton<PlayerManager>.Instance.AdvanceTutorialStep();
		}
	

		// This is the field, so the slot's own egg is made ready, not the display copy.
		itemController.ForceReadyToOpenEgg();
		Singleton<PlayerManager>.Instance.SavePlayer();

		ClosePopup();
	}

	public void ClosePopup() {
		ToggleVisibility();
	}

	public override void ToggleVisibility() {
		base.ToggleVisibility();

		if (!IsVisible()) {
			
		}
	}
}
