/*
 * Keeps the egg definitions from the "Items" category and places an egg into a UI slot to hatch.
 * EggToHatch picks a slot, instantiates the item prefab under it and marks the slot used. It then
 * records the grant in PlayerManager with a hatch time from EggTime and initializes the item's
 * controller. Listeners of hasNextFreeSlot are told afterwards, and also when no slot was
 * available, whether a slot is still free.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class EggManager : Singleton<EggManager>
{
    public delegate void FreeSlot (bool hasFreeSlot);
    public event FreeSlot hasNextFreeSlot;

    private List<Egg> eggs = new List<Egg>();

    private GameObject Slots;
    private GameObject ItemPrefab;

    public bool ready = false;

    void Start()
    {
        var eggsJson = DAO.GetAllFromCategoryName ("Items", "Egg");
        foreach (JsonData egg in eggsJson)
        {
            eggs.Add (Egg.Create (egg));
        }
        // EggToHatch instantiates this prefab, so Start must have run before an egg is placed.
        ItemPrefab = Resources.Load("MainScene/Items/Item") as GameObject;
        ready = true;
    }

    public bool IsReady ()
    {
        return ready;
    }

    public Egg GetOneById(string id)
    {
        if (!IsReady()) Start();

        foreach (Egg egg in eggs)
        {
            if (egg.id == id)
            {
                return egg;
            }
        }

        return null;
    }

    public void EggToHatch (Egg egg, DateTime time, string slotName = null)
    {
        // An explicit slotName skips the free-slot search; with neither, the call only refreshes
        // listeners and returns.
        string slotNameConsidered = slotName ?? Singleton<PlayerManager>.Instance.GetFreeSlot();
        if (string.IsNullOrEmpty(slotNameConsidered)) {
            TriggerCheckOfNextFreeSlot();
            Debug.Log("No more items can be put, wait a little bit");
            return;
        }

        // The slot container is looked up once by its scene path and then reused.
        if (Slots == null) {
            Slots = GameObject.Find("/Canvas/SlotsContainer/Slots");
        }
        var parent = Slots.transform.Find(slotNameConsidered);
        GameObject item = Instantiate(ItemPrefab, parent, false);
        SlotButtonController slotButtonController = parent.gameObject.GetComponent<SlotButtonController>();
        slotButtonController.ToggleUse();

        // The hatch time depends on how many toys the player has collected and on the egg's
        // rarity.
        EggTime eggDataTime = EggTime.GetEggTimeByAmountAndRarity (Singleton<PlayerManager>.Instance.GetcollectedToys().Count, egg.rarity);

        Singleton<PlayerManager>.Instance.GrantEgg (egg.id, slotButtonController.slotIndex, eggDataTime.time);
        ItemController itemController = item.GetComponent<ItemController>();
        if (itemController != null)
        {
            itemController.Init(egg, eggDataTime, time, slotButtonController);
        }

        TriggerCheckOfNextFreeSlot();
    }

    /// <summary>
    /// Does nothing without subscribers; otherwise it passes true while PlayerManager still returns
    /// a slot name, and false when that name is null or empty.
    /// </summary>
    public void TriggerCheckOfNextFreeSlot()
    {
        if (hasNextFreeSlot != null)
        {
            if (string.IsNullOrEmpty(Singleton<PlayerManager>.Instance.GetFreeSlot()))
            {
                hasNextFreeSlot(false);
            }
            else
            {
                hasNextFreeSlot(true);
            }
        }
    }
}
