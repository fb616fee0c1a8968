using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The egg slots, children Slots/Slot1..SlotN of this object: gives each slot its index and lock,
/// puts the saved eggs back in their slots, and shows the tutorial's arrow and hidden slots.
/// </summary>
public class SlotsController : MonoBehaviour
{
    [SerializeField]
    private GameObject tutorialArrow;

    private List<SlotButtonController> slots;

    IEnumerator Start()
    {
        tutorialArrow.SetActive(false);

        while (!Singleton<InitializationManager>.Instance.IsReady())
        {
            yield return null;
        }

        InitSlots();
        RestoreEggs();
    }

    /// <summary>
    /// Found once, while they are all active; the tutorial hides all but the first.
    /// </summary>
    private List<SlotButtonController> GetSlots()
    {
        if (slots == null)
        {
            slots = new List<SlotButtonController>();
            Transform slotsParent = transform.Find("Slots");
            for (int i = 0; i < Singleton<PlayerManager>.Instance.GetPlayerSlots(); i++)
            {
                slots.Add(slotsParent.Find("Slot" + (i + 1)).GetComponent<SlotButtonController>());
            }
        }
        return slots;
    }

    /// <summary>
    /// The first freeSlotsAmount slots are the unlocked ones, whichever locked slot was bought, so
    /// an unlock sets every slot again.
    /// </summary>
    private void InitSlots()
    {
        List<SlotButtonController> slotButtons = GetSlots();
        for (int i = 0; i < slotButtons.Count; i++)
        {
            slotButtons[i].Init(i, i >= Singleton<PlayerManager>.Instance.GetFreeSlotsAmount(), OnSlotUnlocked);
        }
    }

    private void OnSlotUnlocked()
    {
        InitSlots();
        Singleton<EggManager>.Instance.TriggerCheckOfNextFreeSlot();
    }

    private void RestoreEggs()
    {
        List<PlayerSlotContains> savedSlots = Singleton<PlayerManager>.Instance.GetAllSlots();
        for (int i = 0; i < savedSlots.Count; i++)
        {
            PlayerSlotContains psc = savedSlots[i];
            if (psc == null)
            {
                continue;
            }

            Singleton<EggManager>.Instance.EggToHatch(Singleton<EggManager>.Instance.GetOneById(psc.element), psc.time, "Slot" + (i + 1));
            // EggToHatch stores the egg again without its finish time, so a started egg gets it back.
            if (psc.time != DateTime.MinValue)
            {
                Singleton<PlayerManager>.Instance.SetTimerForEggAtIndex(i, psc.time);
            }
        }
    }

    public void ShowHideTutorialArrow(bool show)
    {
        tutorialArrow.SetActive(show);
    }

    /// <summary>
    /// Slot1 is the tutorial's slot; the others are shown again when the tutorial is done, and the
    /// tutorial's arrow goes then.
    /// </summary>
    public void DisplayNonTutorialSlots(bool show)
    {
        List<SlotButtonController> slotButtons = GetSlots();
        for (int i = 1; i < slotButtons.Count; i++)
        {
            slotButtons[i].gameObject.SetActive(show);
        }

        if (show)
        {
            ShowHideTutorialArrow(false);
        }
    }
}
