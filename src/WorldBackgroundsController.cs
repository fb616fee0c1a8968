/*
 * Switches the world background to the selected machine. After initialization it indexes the
 * serialized backgrounds by machine id and selects the player's current machine.
 */
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class WorldBackgroundsController : MonoBehaviour
{
    private string previousMachineId;

    [SerializeField]
    private List<WorldBackgroundItemController> backgrounds = new List<WorldBackgroundItemController>();

    private Dictionary<string, WorldBackgroundItemController> backgroundsByMachineId = new Dictionary<string, WorldBackgroundItemController>();

    IEnumerator Start()
    {
        while(!Singleton<InitializationManager>.Instance.IsReady())
        {
            yield return null;
        }

        foreach (WorldBackgroundItemController worldBackgroundItem in backgrounds)
        {
            // Dictionary.Add throws on a repeated machine id, so each background needs a distinct
            // id.
            backgroundsByMachineId.Add(worldBackgroundItem.machineId, worldBackgroundItem);
        }

        SelectMachineBackground(Singleton<PlayerManager>.Instance.GetCurrentMachine());
    }

    public void SelectMachineBackground(string machineId)
    {
        // After the first selection, only the previous background fades out. The first call fades
        // out every background except the selected one.
        if (!string.IsNullOrEmpty(previousMachineId))
        {
            backgroundsByMachineId[previousMachineId].DoTransition(false);
        } else
        {
            foreach (KeyValuePair<string, WorldBackgroundItemController> entry in backgroundsByMachineId)
            {
                if (entry.Key == machineId)
                    continue;
                
                entry.Value.DoTransition(false);
            }
        }

        // The indexer throws KeyNotFoundException when no background has this machine id.
        backgroundsByMachineId[machineId].DoTransition(true);
        previousMachineId = machineId;
    }
}
