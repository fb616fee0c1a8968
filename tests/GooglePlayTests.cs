using System.IO;
using System.Reflection;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GooglePlayTests
{
    const string LoginButton = "/Canvas/GooglePlay/Available/LoginButton";

    [Fact]
    public void LoginButtonSignsOutAndInAndTheStateIsSaved()
    {
        PlayerManager player = Game.NewPlayer();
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
        player.player = null;
        Game.RestartPlayer();
        Assert.Equal(1, player.GetGooglePlayStatus());
    }

    [Fact]
    public void CollectingAToyReportsItsAchievementAndTheToyScore()
    {
        Game.NewPlayer();
        PlayGamesPlatform.ReportedProgress.Clear();
        CollectToys("TOY_001");
        Assert.Equal(100d, PlayGamesPlatform.ReportedProgress["ACH_TOY_COLLECTED_01"]);
        Assert.Equal(1L, PlayGamesPlatform.ReportedScores["LEADERBOARD_TOYS"]);
        CollectToys("TOY_002");
        Assert.Equal(2L, PlayGamesPlatform.ReportedScores["LEADERBOARD_TOYS"]);
        Assert.Single(PlayGamesPlatform.ReportedProgress);
    }

    [Fact]
    public void ToysCollectedSignedOutAreReportedOnTheFirstAchievementSignedIn()
    {
        PlayerManager player = Game.NewPlayer();
        PlayGamesPlatform.ReportedProgress.Clear();
        Game.Press(LoginButton);
        CollectToys("TOY_001", "TOY_002", "TOY_003", "TOY_004");
        Assert.Empty(PlayGamesPlatform.ReportedProgress);
        Assert.False(player.HasReceivedAnyAchievement());

        Game.Press(LoginButton);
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
        Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "clawbert_save_game.savedgame")));

        // The device loses its local save; the next launch, signed in, brings the cloud one back.
        File.Delete(player.pathToPlayerJSON);
        player.player = null;
        Game.RestartPlayer();
        Assert.Equal(60, player.GetCoins());
        Assert.True(File.Exists(player.pathToPlayerJSON));
    }

    [Fact]
    public void ANewerLocalSaveAsksWhichToKeepAndKeepsTheAnswer()
    {
        PlayerManager player = Game.NewPlayer();
        CollectToys("TOY_001");
        Engine.Pause(true);
        Engine.Pause(false);
        CollectToys("TOY_002", "TOY_003");

        Transform splash = ConflictPopups();
        var ask = splash.Find("PopupConflictingData").GetComponent<PopupConflictingDataController>();
        var confirm = splash.Find("PopupConflictingDataConfirm").GetComponent<PopupConflictingDataConfrimController>();
        player.player = null;
        Game.RestartPlayer();
        GameObject choice = ask.transform.Find("Popup").gameObject;
        Assert.True(choice.activeSelf);
        Assert.Equal("Online save: 1 toys. This device: 3 toys. Which one do you keep?", ask.transform.Find("content").GetComponent<Text>().text);
        Assert.Equal(3, player.GetcollectedToys().Count);

        // "This device", then back to the choice, then "online", confirmed.
        ask.PressNo();
        Assert.False(choice.activeSelf);
        confirm.PressNo();
        Assert.True(choice.activeSelf);
        ask.PressYes();
        Assert.Equal("Your 3 toys on this device will be replaced by the 1 toys saved online.", confirm.transform.Find("description").GetComponent<Text>().text);
        confirm.PressYes();

        Assert.False(confirm.transform.Find("Popup").gameObject.activeSelf);
        Assert.Equal(new[] { "TOY_001" }, player.GetcollectedToys());
        player.player = null;
        Game.RestartPlayer();
        Assert.Equal(new[] { "TOY_001" }, player.GetcollectedToys());
    }

    /// <summary>Toys won, as the collect-egg popup grants them; the popup is closed again.</summary>
    static void CollectToys(params string[] toys)
    {
        CollectEggController popup = Game.Popup<CollectEggController>("PopupCollectEgg");
        foreach (string toy in toys) popup.GrantToy(Singleton<ToyManager>.Instance.GetToy(toy));
        popup.HidePopup();
        Engine.Run(2);
    }

    /// <summary>The splash scene's save-conflict popups (the choice and its confirmation), as the splash has them.</summary>
    static Transform ConflictPopups()
    {
        GameObject canvas = new GameObject("SplashCanvas");
        GameObject conflict = Child(canvas, "PopupConflictingData"), confirm = Child(canvas, "PopupConflictingDataConfirm");
        Child(conflict, "Popup").SetActive(false);
        Child(confirm, "Popup").SetActive(false);
        Set(conflict.AddComponent<PopupConflictingDataController>(), "confirmPopup", confirm);
        Set(confirm.AddComponent<PopupConflictingDataConfrimController>(), "PopupConflictingData", conflict);
        Engine.Frame();
        return canvas.transform;
    }

    static GameObject Child(GameObject parent, string name)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent.transform, false);
        return go;
    }

    static void Set(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }
}
