/*
 * Shows gems the player got. The Gem overload hands the image and count to the two-argument Init
 * and then toggles visibility. Callers of the two-argument Init alone must show the popup
 * themselves.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupGetGemController : PopupBaseController 
{
	[SerializeField]
	PopupAnimationsBehaviour gemsPopup;
	[SerializeField]
	GameObject gemImage;
	[SerializeField]
	Text _text;
	
	public void Init(Gem gem) 
	{		
        Init(gem.assetPath, gem.gemsAmount);
        ToggleVisibility();
	}

    public void Init(string assetPath, int gemsAmount)
    {
        // The previous gem model is cleared so repeated Inits do not stack images.
        Jalvinix.Common.Utils.RemoveAllChildren(gemImage.transform);

        Instantiate(Resources.Load(assetPath) as GameObject, gemImage.transform, false);
        _text.text = gemsAmount.ToString();
    }

	public override void HidePopup() 
	{
        base.HidePopup();
    }
}
