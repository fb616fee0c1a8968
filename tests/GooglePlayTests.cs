/*
 * Tests of sign-in, achievements, the toy leaderboard and the cloud save, built on
 * GooglePlayManager and PlayGamesPlatform. PlayGamesPlatform records reported progress and scores
 * in dictionaries that the tests read and clear. Sign-in is toggled with the login button and
 * persisted in the player's status. CollectToys grants toys through the collect-egg popup, which
 * is what triggers the reports. Saves are uploaded on pause, and Game.Launch replays an app start
 * to check loading from the cloud and the prompt shown when the device holds more toys than the
 * online save.
 */
using System.IO;
using GooglePlayGames;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class GooglePlayTests
{
    const string LoginButton = "/Canvas/GooglePlay/Available/LoginButton";
    /// <summary>
    /// Ask is the popup choosing which save to keep; Confirm asks to confirm that choice.
    /// </summary>
    const string Ask = "/Canvas/PopupConflictingData", Confirm = "/Canvas/PopupConflictingDataConfirm";

    [Fact]
    public void LoginButtonSignsOutAndInAndTheStateIsSaved()
    {
        PlayerManager player = Game.NewPlayer();
        // A new player starts signed in, so the first press signs out.
        Assert.True(GooglePlayManager.Authenticated);
        Text label = GameObject.Find("/Canvas/GooglePlay/textLabel").GetComponent<Text>();

        Game.Press(LoginButton);
        Assert.False(GooglePlayManager.Authenticated);
        Assert.Equal(0, player.GetGooglePlayStatus());
        Assert.Equal("Sign in", label.text);
        // A launch after signing out does not sign in by itself.
        GooglePlayManager.LoginIntoGooglePlay(false);
        Assert.False(GooglePlayManager.Authenticated);

        Game.Press(LoginButton);
        Assert.True(GooglePlayManager.Authenticated);
        Assert.Equal("Sign out", label.text);
        // Dropping the in-memory data makes RestartPlayer read the status back from disk, where
        // signed in reads 1 and signed out 0.
        player.player = null;
        Game.RestartPlayer();
        Assert.Equal(1, player.GetGooglePlayStatus());
    }

    [Fact]
    public void CollectingAToyReportsItsAchievementAndTheToyScore()
    {
        Game.NewPlayer();
        // Clearing the recorded progress keeps reports from earlier tests out of this one.
        PlayGamesPlatform.ReportedProgress.Clear();
        CollectToys("TOY_001");
        Assert.Equal(100d, PlayGamesPlatform.ReportedProgress["ACH_TOY_COLLECTED_01"]);
        Assert.Equal(1L, PlayGamesPlatform.ReportedScores["LEADERBOARD_TOYS"]);
        CollectToys("TOY_002");
        Assert.Equal(2L, PlayGamesPlatform.ReportedScores["LEADERBOARD_TOYS"]);
        // The second toy raises the score to 2 but reports no further achievement.
        Assert.Single(PlayGamesPlatform.ReportedProgress);
    }

    [Fact]
    public void ToysCollectedSignedOutAreReportedOnTheFirstAchievementSignedIn()
    {
        PlayerManager player = Game.NewPlayer();
        PlayGamesPlatform.ReportedProgress.Clear();
        // Signing out first means the toys collected next are neither reported nor counted as
        // achievements.
        Game.Press(LoginButton);
        CollectToys("TOY_001", "TOY_002", "TOY_003", "TOY_004");
        Assert.Empty(PlayGamesPlatform.ReportedProgress);
        Assert.False(player.HasReceivedAnyAchievement());

        Game.Press(LoginButton);
        // On the fifth toy, while signed in, both its achievement and the skipped first-toy one
        // are reported at 100.
        CollectToys("TOY_005");
        Assert.Equal(100d, PlayGamesPlatform.ReportedProgress["ACH_TOY_COLLECTED_05"]);
        Assert.Equal(100d, PlayGamesPlatform.ReportedProgress["ACH_TOY_COLLECTED_01"]);
        Assert.True(player.HasReceivedAnyAchievement());
    }

    [Fact]
    public void PauseUploadsTheSaveAndASignedInLaunchLoadsIt()
    {
        PlayerManager player = Game.NewPlayer();
        player.GiveCoins(50);
        Engine.Pause(true);
        Engine.Pause(false);
        // The pause leaves the saved-game file in the data folder.
        Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "clawbert_save_game.savedgame")));
        // The next launch goes straight on: the sign-in makes the local save no newer than the cloud's.
        Game.Launch();
        Assert.True(Engine.RunUntil(Game.MainSceneReady, 3000));

        // The device loses its local save; the next launch signs in and brings the cloud one back.
        File.Delete(player.pathToPlayerJSON);
        Game.Launch();
        Assert.True(Engine.RunUntil(Game.MainSceneReady, 3000));
        Assert.Equal(60, player.GetCoins());
        Assert.True(player.IsTutorialDone());
        Assert.True(File.Exists(player.pathToPlayerJSON));
    }

    [Fact]
    public void ANewerLocalSaveAsksAtLaunchWhichToKeepAndKeepsTheAnswer()
    {
        PlayerManager player = Game.NewPlayer();
        // One toy before the pause makes the uploaded save hold 1. Two more afterwards leave the
        // device at 3.
        CollectToys("TOY_001");
        Engine.Pause(true);
        Engine.Pause(false);
        CollectToys("TOY_002", "TOY_003");

        Game.Launch();
        // Ten frames let the splash reach the conflict prompt.
        Engine.Run(10);
        // The splash waits for the answer.
        Assert.Equal("SplashScene", SceneManager.GetActiveScene().name);
        Assert.False(Singleton<InitializationManager>.Instance.IsReady());
        Assert.Equal("Online save: 1 toys. This device: 3 toys. Which one do you keep?", GameObject.Find(Ask + "/content").GetComponent<Text>().text);
        // Until the answer the game keeps this device's save.
        Assert.Equal(3, player.GetcollectedToys().Count);

        // "This device", then back to the choice, then "online", confirmed.
        Game.Press(Ask + "/Popup/NoButton");
        Assert.Null(GameObject.Find(Ask + "/Popup"));
        Game.Press(Confirm + "/Popup/NoButton");
        Game.Press(Ask + "/Popup/YesButton");
        Assert.Equal("Your 3 toys on this device will be replaced by the 1 toys saved online.", GameObject.Find(Confirm + "/description").GetComponent<Text>().text);
        Game.Press(Confirm + "/Popup/YesButton");

        // Confirming the online save lets the boot carry on into MainScene.
        Assert.True(Engine.RunUntil(Game.MainSceneReady, 3000));
        Assert.Equal(new[] { "TOY_001" }, player.GetcollectedToys());
        // The choice is also written to disk, so the local file holds only the online save's toy.
        Assert.Equal(new[] { "TOY_001" }, JsonConvert.DeserializeObject<PlayerData>(File.ReadAllText(player.pathToPlayerJSON)).collectedToys);
    }

    /// <summary>Toys won, as the collect-egg popup grants them; the popup is closed again.</summary>
    static void CollectToys(params string[] toys)
    {
        // Toys are granted through the popup controller directly, with no egg involved.
        CollectEggController popup = Game.Popup<CollectEggController>("PopupCollectEgg");
        foreach (string toy in toys) popup.GrantToy(Singleton<ToyManager>.Instance.GetToy(toy));
        popup.HidePopup();
        // Two frames follow the hide so the popup's closing runs before the next step.
        Engine.Run(2);
    }
}
