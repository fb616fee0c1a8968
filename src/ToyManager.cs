/*
 * Caches every toy once initialization is ready, both as one list and grouped by machine id, and
 * each lookup runs Init first when needed. GetOwnedToysByMachineCount combines the egg content of
 * a machine with the player's collected toy ids to count how many toys from that machine the
 * player owns.
 */
using LitJson;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ToyManager : Singleton<ToyManager>
{
    private bool ready;
    List<Toy> allToys = new List<Toy>();
    Dictionary<string, List<Toy>> toysFromMachine = new Dictionary<string, List<Toy>>();

    public ToyManager()
    {

    }


    private IEnumerator Start()
    {
        while (!Singleton<InitializationManager>.Instance.IsReady())
        {
            yield return null;
        }
        Init();
    }

    void Init()
    {
        allToys = Toy.GetAllToys();
        // Cleared before regrouping so a second Init does not append duplicate toys.
        toysFromMachine.Clear();
        foreach ( Toy toy in allToys)
        {
            if (!toysFromMachine.ContainsKey(toy.machineId))
            {
                List<Toy> list = new List<Toy>();
                list.Add(toy);
                toysFromMachine.Add(toy.machineId, list);
            }
            else
            {
                List<Toy> list = toysFromMachine[toy.machineId];
                list.Add(toy);
                toysFromMachine[toy.machineId] = list;
            }
        }
        ready = true;
    }

    public bool IsReady()
    {
        return ready;
    }

    public List<Toy> GetAllToys(string machineId = null)
    {
        if (!IsReady())
        {
            Init();
        }
        // A null or empty id returns the full list.
        if (String.IsNullOrEmpty(machineId))
        {
            // The lists returned are the cached ones, so changing them changes what later calls
            // see.
            return allToys;
        }

        if (toysFromMachine.ContainsKey(machineId))
        {
            return toysFromMachine[machineId];
        }
        // An unknown machine gets a new empty list rather than null.
        return new List<Toy>();
    }

    public Toy GetToy(string id)
    {
        if (!IsReady())
        {
            Init();
        }
        foreach (Toy toy in allToys)
        {
            if (toy.id == id)
            {
                return toy;
            }
        }
        return null;
    }

    /// <returns>The amount of toys collected from that specific machine.</returns>
    /// <param name="machineId">Machine identifier.</param>
    public int GetOwnedToysByMachineCount(string machineId)
    {
        if (!IsReady())
        {
            Init();
        }
        // Ids of the contents of every EGG entry for this machine.
        List<string> eggContentIds = Egg.GetContentIdForListOfEggs(ContentData.GetContentForMachineByType(machineId, "EGG").Select(x => x.entityId).ToList());
        List<string> toysIdList = Singleton<PlayerManager>.Instance.GetcollectedToys();
        int toyAmount = 0;
        // Example: collected ids T1, T2, T3 with T1 and T3 in this machine's eggs give 2; a
        // repeated id in the collected list counts each time, and ids with no toy are skipped.
        foreach (string toyId in toysIdList)
        {
            Toy tempToy = GetToy(toyId);
            if (tempToy != null && EggContent.IsEggInMachine(eggContentIds, tempToy.id))
            {
                toyAmount++;
            }
        }
        return toyAmount;
    }
}
