/*
 * Shows a hat the player received, with its localized name and description, and either all buttons
 * or only the equip button. Equip changes the worn hat and runs an optional callback. Both
 * HidePopup and a toggle that hides the popup pass through OnClosed, which raises the hats
 * notification unless equip was tapped, then runs the close callback once.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class PopupGetHatController : PopupBaseController
{
    [SerializeField]
    GameObject hatContainer;

    [SerializeField]
    Text hatName;

    [SerializeField]
    Text hatDescription;

    [SerializeField]
    GameObject allButtonsContainer;

    [SerializeField]
    GameObject onlyEquipButtonContainer;

    Hat theHat;
    
    Action onEquipPressed;

    Action onClosePressed;

    /// <summary>
    /// Set by OnEquipTap and reset in OnClosed, so each opening starts as not yet equipped.
    /// </summary>
    bool equipedRightAway;

    public void Init(Hat hat, bool showAllButtons = true, Action onEquipPressed = null, Action onClosePressed = null)
    {
        theHat = hat;
        this.onEquipPressed = onEquipPressed;
        this.onClosePressed = onClosePressed;

        Jalvinix.Common.Utils.RemoveAllChildren(hatContainer.transform);
        Instantiate(Resources.Load(hat.uiAsset) as GameObject, hatContainer.transform, false);

        hatName.text = Singleton<LocalizationManager>.Instance.GetLocalizationText(hat.name);
        hatDescription.text = Singleton<LocalizationManager>.Instance.GetLocalizationText(hat.description);
        // The two button groups are exclusive: showAllButtons false leaves only the equip-only
        // container active.
        allButtonsContainer.SetActive(showAllButtons);
        onlyEquipButtonContainer.SetActive(!showAllButtons);

        this.ShowPopup();
    }

    public void OnEquipTap()
    {
        equipedRightAway = true;
        Singleton<HatManager>.Instance.ChangeHat(theHat);
        
        if (onEquipPressed != null) {
            onEquipPressed.Invoke();
        }
    }

    public override void ToggleVisibility()
    {
        base.ToggleVisibility();
        
        if (!IsVisible()) {
            OnClosed();
        }
    }

    /// <summary>
    /// Closing this way also lets the next queued reward show.
    /// </summary>
    public override void HidePopup()
    {
        base.HidePopup();
        OnClosed();
    }

    void OnClosed()
    {
        // A hat closed without equipping raises the hats notification so the player can find it
        // later.
        if (!equipedRightAway) {
            Singleton<NotificationButtonManager>.Instance.Notify
            (NotificationButtonManager.NotifyButtons.HATS, true);
        }

        equipedRightAway = false;
        
        if (onClosePressed != null) {
            onClosePressed.Invoke();
            // The close callback is dropped after it runs, so a later close does not run it again.
            // The equip callback is kept and is replaced on the next Init.
            onClosePressed = null;
        }
    }
}
