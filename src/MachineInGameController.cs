/*
 * Once InitializationManager is ready, replaces this object's children with the claw machine
 * prefab for the player's current machine. The prefab is loaded from Resources using the path in
 * the machine data.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Jalvinix.Common;

public class MachineInGameController : MonoBehaviour {

    // Use this for initialization
    IEnumerator Start () {
        while (!Singleton<InitializationManager>.Instance.IsReady ()) {
            yield return null;
        }

        Init ();

    }

    void Init () {
        Machine machineData = Singleton<MachineManager>.Instance.GetMachine (Singleton<PlayerManager>.Instance.GetCurrentMachine ());
        Utils.RemoveAllChildren (transform);
        GameObject machinePrefab = Resources.Load (machineData.clawMachineAssetPath) as GameObject;
        Instantiate (machinePrefab, this.transform, false);
    }

}
