/*
 * Closing the story popup moves the tutorial on: step 0 becomes 1, steps 0 to 2 get a tutorial
 * egg, and the close is logged and followed by a Clawbert line.
 */
using UnityEngine;
using UnityEngine.UI;
using LitJson;

public class PopupTutorialController : PopupBaseController {

	public override void ToggleVisibility() {
		base.ToggleVisibility();

		if (!IsVisible()) {
			// Advanced before the range check, so a first close at step 0 is checked as step 1 and
			// still gets its egg.
			if (Singleton<PlayerManager>.Instance.GetTutorialStep() == 0) {
				Singleton<PlayerManager>.Instance.AdvanceTutorialStep();
			}

			if (Singleton<PlayerManager>.Instance.GetTutorialStep() >= 0 && Singleton<PlayerManager>.Instance.GetTutorialStep() < 3) {
				Egg tutorialEgg = Egg.Create(DAO.SearchInsideCategoryByField("Items", "Egg", "id", "EGG_TUTORIAL"));
				ItemsHelper.CreateEgg(tutorialEgg, Entitas.Contexts.sharedInstance.game);
			}

			Singleton<AnalyticsManager>.Instance.TutorialSteps("TUTORIAL_STORY_POPUP_CLOSE");

			Util.ClawbertSpeak(Singleton<LocalizationManager>.Instance.GetLocalizationText("tutorial_clawbert_look_an_egg"), 6);
		}
	}

	// Back closes the story as its close button does, so the tutorial egg still comes.
	public override void HidePopup() {
		ToggleVisibility();
	}

}
