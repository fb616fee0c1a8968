/*
 * Caches the machine list from Machine.GetAll once InitializationManager is ready and answers
 * lookups by id. Each public lookup runs Init first if the list is not loaded yet, so calls made
 * before the Start coroutine finishes still get data.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MachineManager : Singleton<MachineManager>
{
    List<Machine> machines = new List<Machine>();
    bool ready = false;

    public MachineManager()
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
        machines = Machine.GetAll();
        ready = true;
    }

    public bool IsReady()
    {
        return ready;
    }

    public Machine GetMachine(string id)
    {
        if (!IsReady())
        {
            Init();
        }
        // Linear search that returns the first machine whose id matches, or null.
        foreach (Machine machine in machines)
        {
            if (machine.id == id)
            {
                return machine;
            }
        }
        return null;
    }

    public List<Machine> GetAllMachines()
    {
        if (!IsReady())
        {
            Init();
        }
        return machines;
    }
    public int GetMachineListIndex(string machineId)
    {
        if (!IsReady())
        {
            Init();
        }
        return GetAllMachines().IndexOf(Singleton<MachineManager>.Instance.GetMachine(machineId));
    }
    public bool IsMachinePlayable(string machineId)
    {
        Machine machine = Singleton<MachineManager>.Instance.GetMachine(machineId);
        // The id must exist, or machine is null and this line throws. A machine with an unlock
        // machine id is playable once the player owns at least toysToUnlockAmount toys from that
        // other machine; for example, an amount of 5 with 5 owned toys returns true.
        if (!string.IsNullOrEmpty(machine.toysToUnlockMachineId))
        {
            int amountToCheck = machine.toysToUnlockAmount;
            int toysFromMachine = Singleton<ToyManager>.Instance.GetOwnedToysByMachineCount(machine.toysToUnlockMachineId);
            return toysFromMachine >= amountToCheck;
        }
        else
        {
            return true;
        }
    }
}
