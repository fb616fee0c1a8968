using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Jalvinix.Common;

/// <summary>
/// Popup PopupCollectEgg: opens the egg of a slot into one of its toys, or shows a toy won as a
/// reward. A new toy joins the collection; a toy the player already has pays its sell price in
/// coins. The tutorial moves on when the popup closes.
/// </summary>
public class CollectEggController : PopupBaseController
{
    [SerializeField]
    Text toyName;

    [SerializeField]
    Transform toyPosition;

    [SerializeField]
    GameObject repeatedToyGO;

    [SerializeField]
    Text repeatedToyCoins;

    bool newToyShown;

    /// <summary>
    /// Draws one of the egg's EggContent rows by weight; its entityId is the toy. The egg is counted
    /// before the daily tasks, which start after three opened eggs, so the third one counts.
    /// </summary>
    public void CollectEgg(string eggId, SlotButtonController slot, int slotIndex)
    {
        Egg egg = Singleton<EggManager>.Instance.GetOneById(eggId);
        List<EggContent> contents = EggContent.GetListOfEggcontent(egg);
        int drawn = Utils.ReturnRandomElementWithWeight(contents.Select(x => x.weight).ToList(), EggContent.GetWeightByEgg(egg));

        Singleton<PlayerManager>.Instance.IncrementEggsOpened();
        Singleton<PlayerManager>.Instance.IncreaseDailyTaskWithType("OPEN_EGGS");

        GrantToy(Singleton<ToyManager>.Instance.GetToy(contents[drawn].entityId));

        // FreeSlot saves the player, with the toy and the egg count.
        Singleton<PlayerManager>.Instance.FreeSlot(slotIndex);
        slot.Clean();
        Singleton<EggManager>.Instance.TriggerCheckOfNextFreeSlot();
    }

    public void GrantToy(Toy toy)
    {
        bool repeated = Singleton<PlayerManager>.Instance.HasItem(toy.id);
        newToyShown = !repeated;
        if (repeated)
        {
            Singleton<PlayerManager>.Instance.GiveCoins(toy.coinsSellPrice);
        }
        else
        {
            Singleton<PlayerManager>.Instance.GrantItem(toy.id);
            Singleton<PlayerManager>.Instance.IncreaseDailyTaskWithType("UNLOCK_TOYS");
            Singleton<PlayerManager>.Instance.SavePlayer();
        }

        toyName.text = Singleton<LocalizationManager>.Instance.GetLocalizationText(toy.name);
        Utils.RemoveAllChildren(toyPosition);
        Instantiate(Resources.Load(toy.asset) as GameObject, toyPosition, false);
        repeatedToyGO.SetActive(repeated);
        repeatedToyCoins.text = toy.coinsSellPrice.ToString();

        if (!IsVisible())
        {
            ShowPopup();
        }
    }

    public override void ToggleVisibility()
    {
        base.ToggleVisibility();
        if (!IsVisible())
        {
            OnClosed();
        }
    }

    public override void HidePopup()
    {
        base.HidePopup();
        OnClosed();
    }

    /// <summary>
    /// The first egg's toy (step 2) leads to the second egg, whose grab is step 4; the second egg's
    /// toy, opened after paying the speed-up (step 6), ends the tutorial. After the tutorial, a
    /// new toy may bring the rate-us question, which comes every so many toys.
    /// </summary>
    private void OnClosed()
    {
        PlayerManager playerManager = Singleton<PlayerManager>.Instance;
        if (playerManager.GetTutorialStep() == 2)
        {
            playerManager.SetTutorialStep(4);
            playerManager.SavePlayer();
        }
        else if (playerManager.GetTutorialStep() == 6)
        {
            playerManager.TutorialDone();
            playerManager.SavePlayer();
        }
        else if (newToyShown && playerManager.IsTutorialDone() && playerManager.ShowRateUs())
        {
            Singleton<PopupManager>.Instance.GetPopup("PopupFun").GetComponent<PopupFunController>().ToggleVisibility();
        }
    }
}
