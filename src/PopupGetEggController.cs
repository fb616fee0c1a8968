/*
 * Shows an egg the player got. Init replaces the image with the egg's asset, toggles the popup
 * visible and plays the egg animation. When a toggle leaves the popup hidden, the tutorial
 * continues: at step 5 it shows the slots arrow and a speed-up line, and at step 2 it shows a
 * waiting line.
 */
using DG.Tweening;
using UnityEngine;

public class PopupGetEggController : PopupBaseController 
{
	[Header("Egg stuff")]
	[SerializeField]
	PopupAnimationsBehaviour EggGO;
	[SerializeField]
	GameObject eggImage;
	
	public void Init(Egg egg) 
	{		
		Jalvinix.Common.Utils.RemoveAllChildren(eggImage.transform);
        
        // Old children are removed first so only one egg model sits in the container.
        Instantiate(Resources.Load(egg.assetPath) as GameObject, eggImage.transform, false);

		// Show
		ToggleVisibility();
		EggGO.Show();
	}

	public override void ToggleVisibility() 
	{		
        base.ToggleVisibility();

        // The tutorial prompts run only on the hiding side of the toggle, after base has changed
        // the visibility.
        if(!IsVisible()) 
        {
            if(Singleton<PlayerManager>.Instance.GetTutorialStep() == 5) 
            {
                GameObject.Find("/Canvas/SlotsContainer").GetComponent<SlotsController>().ShowHideTutorialArrow(true);
                Util.ClawbertSpeak(Singleton<LocalizationManager>.Instance.GetLocalizationText("tutorial_clawbert_teach_speedup_coins"), 6f);
            } 

            if(Singleton<PlayerManager>.Instance.GetTutorialStep() == 2) 
            {
                Util.ClawbertSpeak(Singleton<LocalizationManager>.Instance.GetLocalizationText("tutorial_clawbert_now_we_wait"), 6f);
            }
        }
	}
}
