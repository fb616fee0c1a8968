/*
 * Tests the settings popup: its toggles set the mixer volumes and PlayerPrefs, its language
 * buttons change on-screen text, and the saved choices come back after the main scene reloads. A
 * third test checks the music and effect sources of the scene's AudioController. Audio reads that
 * controller's private fields by reflection, and Volume reads an exposed mixer parameter through
 * it.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using Xunit;

public class SettingsTests
{
    const string Panel = "/Canvas/PopupController/PopupSettings/Popup/Panel";

    [Fact]
    public void SettingsTogglesSetTheMixerAndPrefsAndTheLanguageChangesTexts()
    {
        Game.NewPlayer();
        Game.Press("/Canvas/SettingsButton");
        Assert.True(Game.Shown("PopupSettings"));
        Toggle("MusicToggle").isOn = false;
        Toggle("SfxToggle").isOn = false;
        Toggle("NotificationsToggle").isOn = false;

        // Off sets the volume parameter to -80, and on sets it back to 0, as the music toggle
        // shows below.
        Assert.Equal(-80f, Volume("MusicVolume"));
        Assert.Equal(-80f, Volume("SFXVolume"));
        // The flags are stored as the strings "True" and "False".
        Assert.Equal("False", PlayerPrefs.GetString("musicOn"));
        Assert.Equal("False", PlayerPrefs.GetString("sfxOn"));
        Assert.Equal("False", PlayerPrefs.GetString("localNotification"));
        Toggle("MusicToggle").isOn = true;
        Assert.Equal(0f, Volume("MusicVolume"));
        Assert.Equal("True", PlayerPrefs.GetString("musicOn"));

        Game.Press("/Canvas/WorldButton");
        // The label is fetched once, so the same Text must update in place after each language
        // press.
        Text label = GameObject.Find("/Canvas/WorldSelect/Islands/MACHINE_0002/Name").GetComponent<Text>();
        Assert.Equal("Ocean Bay", label.text);
        Game.Press(Panel + "/SpanishButton");
        Assert.Equal("Bahía Océano", label.text);
        Assert.Equal("Spanish", PlayerPrefs.GetString("lang"));
        Game.Press(Panel + "/EnglishButton");
        Assert.Equal("Ocean Bay", label.text);
        Assert.Equal("English", PlayerPrefs.GetString("lang"));
    }

    [Fact]
    public void SavedSettingsReachTheMixerWhenTheSceneLoadsAgain()
    {
        Game.NewPlayer();
        Game.Press("/Canvas/SettingsButton");
        Toggle("MusicToggle").isOn = false;
        Game.ReloadMain();

        Assert.False(Toggle("MusicToggle").isOn);
        Assert.Equal(-80f, Volume("MusicVolume"));
    }

    [Fact]
    public void MusicLoopsAndSoundEffectsPlayByName()
    {
        Game.NewPlayer();
        AudioSource music = Audio<AudioSource>("MusicSource"), sfx = Audio<AudioSource>("SFXSource");
        Assert.Equal("music_01", music.clip.name);
        Assert.True(music.loop && music.isPlaying);

        GameObject.Find("/Canvas/SettingsButton").GetComponent<SettingsController>().OpenSettings();
        Assert.Equal("OpenPopup", sfx.clip.name);
        Assert.True(sfx.isPlaying);
        Assert.False(sfx.loop);

        // Console.Out is swapped to capture the warning and restored in finally, so a failing call
        // cannot leave later output going to the StringWriter.
        var console = new System.IO.StringWriter();
        System.IO.TextWriter before = System.Console.Out;
        System.Console.SetOut(console);
        try { Singleton<AudioManager>.Instance.PlaySfx("NoSuchSound"); }
        finally { System.Console.SetOut(before); }
        Assert.Contains("Warning: NoSuchSound not found", console.ToString());
        Assert.Equal("OpenPopup", sfx.clip.name);
    }

    /// <summary>
    /// The toggle is looked up anew on each call, so after ReloadMain it finds the reloaded popup.
    /// </summary>
    static Toggle Toggle(string name) { return Game.Popup("PopupSettings").transform.Find("Popup/Panel/" + name).GetComponent<Toggle>(); }

    /// <summary>A serialized field of the scene's AudioController (its mixer and sources).</summary>
    static T Audio<T>(string field)
    {
        AudioController audio = GameObject.Find("/Audio").GetComponent<AudioController>();
        // If the field is renamed, GetField returns null and GetValue throws; a field of another
        // type fails the cast.
        return (T)typeof(AudioController).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(audio);
    }

    static float Volume(string parameter)
    {
        float value;
        // GetFloat returns false for a parameter the mixer does not expose, so the assert fails
        // instead of yielding 0.
        Assert.True(Audio<AudioMixer>("masterMixer").GetFloat(parameter, out value));
        return value;
    }
}
