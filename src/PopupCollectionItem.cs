/*
 * Shows one toy's details: its localized name and description, its model placed under toyPosition
 * after any earlier model is removed, and its rarity stars. The popup is then toggled and its
 * animation shown.
 */
using UnityEngine;
using UnityEngine.UI;
using Jalvinix.Common;

public class PopupCollectionItem : PopupBaseController
{
    [SerializeField]
    Text title;

    [SerializeField]
    Text description;

    [SerializeField]
    Transform toyPosition;

    [SerializeField]
    PopupAnimationsBehaviour Popup;

    [SerializeField]
    RarityGroupController rgc;
    public void Show(Toy toy)
    {
        title.text = Singleton<LocalizationManager>.Instance.GetLocalizationText(toy.name);
        description.text = Singleton<LocalizationManager>.Instance.GetLocalizationText(toy.description);

        Utils.RemoveAllChildren(toyPosition);
        Instantiate(Resources.Load(toy.asset) as GameObject, toyPosition, false);

        rgc.SetStars(toy.rarity);

        // This is a toggle, so calling Show while the popup is already visible closes it;
        // Popup.Show still runs afterwards.
        ToggleVisibility();
        Popup.Show();
    }

    public void ToggleActive()
    {
        ToggleVisibility();
    }
}
