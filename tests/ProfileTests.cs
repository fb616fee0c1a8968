/*
 * Tests of the player save file: progress written on pause is read back by a restart, and an
 * old-format save is migrated on load to per-machine contents.
 */
using System.IO;
using Newtonsoft.Json;
using UnityEngine.SceneManagement;
using Xunit;

public class ProfileTests
{
    [Fact]
    public void ProgressSavedOnPauseSurvivesARestart()
    {
        PlayerManager player = Game.NewPlayer();
        player.GiveCoins(123);
        player.GrantHat("HAT_002");
        UnityEngine.Engine.Pause(true);
        Assert.True(File.Exists(player.pathToPlayerJSON));

        // Dropping the data makes the restart load from the file: the starting 10 plus the 123
        // given makes 133.
        player.player = null;
        Game.RestartPlayer();

        Assert.Equal(133, player.GetCoins());
        Assert.True(player.HasHat("HAT_002"));
    }

    [Fact]
    public void AnOldSaveIsMigratedToPerMachineContents()
    {
        PlayerManager player = Game.NewPlayer();
        PlayerData old = new PlayerData();
        old.tutorialDone = true;
        old.itemsInTheMachine.Add(new ItemPlayerData { dataId = "COIN_02" });
        // A new PlayerData starts at migration version 1, the old format.
        Assert.Equal(1, old.migrationVersion);
        File.WriteAllText(player.pathToPlayerJSON, JsonConvert.SerializeObject(old));

        // A new launch starts at the splash, where no machine is in play.
        SceneManager.LoadScene("SplashScene");
        Game.RestartPlayer();

        Assert.Equal(MigrationManager.migrationVersion, player.player.migrationVersion);
        // The old item is expected as the first entry in the list for the current machine.
        Assert.Equal("COIN_02", player.player.itemsInTheMachineByMachine[player.GetCurrentMachine()][0].dataId);
        // MainScene is rebuilt so later tests find a loaded scene.
        Game.ReloadMain();
    }
}
