/*
 * Brings a loaded PlayerData up to migrationVersion one step at a time. Each step checks the
 * player's stored version, returns early if it is already applied, and stamps the version when
 * done. The single step copies the single-machine item list and last-reset time into per-machine
 * dictionaries keyed by the current machine.
 */
using System.Collections.Generic;
using UnityEngine;

public class MigrationManager
{
    /// <summary>
    /// PlayerManager stamps this value onto brand-new saves, so Migration2 skips players that never
    /// had the old single-machine layout.
    /// </summary>
    public static int migrationVersion = 2;

    public static PlayerData RunMigrations(PlayerData player)
    {
        player = Migration2(player);
        return player;
    }

    private static PlayerData Migration2(PlayerData player)
    {
        if (player.migrationVersion >= 2)
        {
            Debug.Log("No migration 2");
            return player;
        }
        var items = player.itemsInTheMachine;
        // Existing entries are left as they are, so a machine that already has its own list is
        // never overwritten.
        if (!player.itemsInTheMachineByMachine.ContainsKey(player.currentMachine))
        {
            // A new List is built so the per-machine entry does not share its list instance with
            // itemsInTheMachine.
            player.itemsInTheMachineByMachine.Add(
                player.currentMachine,
                new List<ItemPlayerData>(items));
        }

        if (!player.timeOfLastResetByMachine.ContainsKey(player.currentMachine))
        {
            player.timeOfLastResetByMachine.Add(player.currentMachine, player.timeOfLastReset);
        }
        

        player.migrationVersion = 2;

        return player;
    }
}
