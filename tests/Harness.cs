// The tests' host: boots the game once per run through the start's scenes (the game's catalogue
// caches are filled once a process, as on a device), and gives each test a fresh player in a data
// folder of its own, with MainScene built anew around it.
using System;
using System.IO;
using System.Net;
using System.Reflection;
using Entitas;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public static class Game
{
    static bool booted;

    public static PlayerManager Player { get { return Singleton<PlayerManager>.Instance; } }
    public static Context Entities { get { return Contexts.sharedInstance.game; } }

    /// <summary>Boots from the splash as the start does, once a run.</summary>
    public static void Boot()
    {
        if (booted) return;
        booted = true;
        Application.persistentDataPath = NewFolder();
        WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + Program.AnswerProbes() + "/");
        Scenes.Register();
        SceneManager.LoadScene("SplashScene");
        if (!Engine.RunUntil(MainSceneReady, 3000)) throw new Exception("the game did not boot");
    }

    /// <summary>A new player in a new data folder (the tutorial done unless asked otherwise),
    /// then MainScene loaded anew as the world select does.</summary>
    public static PlayerManager NewPlayer(bool tutorialDone = true)
    {
        Boot();
        Application.persistentDataPath = NewFolder();
        RestartPlayer();
        if (tutorialDone)
        {
            Player.player.tutorialDone = true;
            Player.player.tutorialStep = 7;
        }
        ReloadMain();
        return Player;
    }

    /// <summary>Runs PlayerManager's own start-up again (Awake, Start) on the current data folder,
    /// as a new launch of the app does.</summary>
    public static void RestartPlayer()
    {
        foreach (string message in new[] { "Awake", "Start" })
            typeof(PlayerManager).GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Player, null);
    }

    /// <summary>A new launch of the app on the current data folder: signed out until the boot signs in,
    /// PlayerManager's start-up, then the splash with InitializationManager's start-up again.</summary>
    public static void Launch()
    {
        PlayGamesPlatform.Instance.SignOut();
        RestartPlayer();
        Singleton<InitializationManager>.Instance.ready = false;
        Singleton<PopupManager>.Instance.Clear();
        SceneManager.LoadScene("SplashScene");
        Engine.Frame();
        Singleton<InitializationManager>.Instance.StartCoroutine("Start");
    }

    public static void ReloadMain()
    {
        LoadingSceneManager.LoadSceneAndClean("MainScene");
        Engine.Run(2);
        if (!Engine.RunUntil(MainSceneReady, 3000)) throw new Exception("MainScene did not load");
        Engine.Run(5);
    }

    public static bool MainSceneReady()
    {
        return SceneManager.GetActiveScene().name == "MainScene" && Singleton<InitializationManager>.Instance.IsReady()
            && Entities.playerEntity != null && Entities.playerEntity.hasView;
    }

    public static string NewFolder()
    {
        string folder = Path.Combine(Path.GetTempPath(), "claw-tests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        return folder;
    }

    public static GameObject Popup(string name) { return Singleton<PopupManager>.Instance.GetPopup(name); }

    public static T Popup<T>(string name) where T : Component { return Popup(name).GetComponent<T>(); }

    public static bool Shown(string name) { return Popup<PopupBaseController>(name).IsVisible(); }

    /// <summary>A button press, as the engine's event system delivers it, then a frame.</summary>
    public static void Press(string path)
    {
        GameObject button = GameObject.Find(path);
        if (button == null) throw new Exception("no button " + path);
        Press(button.transform);
    }

    public static void Press(Transform button)
    {
        button.GetComponent<Button>().onClick.Invoke();
        Engine.Frame();
    }
}
