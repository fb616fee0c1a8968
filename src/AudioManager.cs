/*
 * Plays music and sound effects through sources supplied by a scene's AudioController. Init stores
 * the mixer and sources and starts the looping music. The first time only, it loads every clip
 * under Resources Audio/Music and Audio/SFX into dictionaries keyed by clip name. The mute toggles
 * work by setting exposed mixer volume parameters.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;

public class AudioManager : Singleton<AudioManager> {

    private Dictionary<string, AudioClip> music = new Dictionary<string, AudioClip> ();
    private Dictionary<string, AudioClip> sfx = new Dictionary<string, AudioClip> ();

    private AudioMixer masterMixer;
    private AudioSource SFXSource;
    private AudioSource MusicSource;
    private bool initialized = false;

    public void Init (AudioMixer masterMixer, AudioSource sfxSource, AudioSource musicSource) {
        this.masterMixer = masterMixer;
        this.SFXSource = sfxSource;
        this.MusicSource = musicSource;

        // Clips load only once, and a later Init with new sources reuses them. Loading again would
        // make Dictionary.Add throw on the duplicate names.
        if (!initialized) {
            LoadAllMusic ();
            LoadAllSFX ();
        }

        StartTheParty ();

        initialized = true;
    }

    void StartTheParty () {
        // Requires a clip named music_01 in Audio/Music; the dictionary indexer throws otherwise.
        this.MusicSource.clip = this.music["music_01"];
        this.MusicSource.loop = true;
        this.MusicSource.Play ();
    }

    public void PlaySfx (string name) {
        if (this.sfx.ContainsKey (name)) {
            // One shared source plays one effect at a time, so a new effect replaces the clip of
            // any effect still playing.
            this.SFXSource.clip = this.sfx[name];
            this.SFXSource.loop = false;
            this.SFXSource.Play ();
        } else {
            Debug.LogWarning (name + " not found!!");
        }
    }

    public void ToggleSfx (bool vol) {
        if (vol) {
            // 0 dB leaves the group at full level, and -80 dB is the mixer's lowest level, which
            // silences it. SFXVolume must be an exposed parameter of the mixer.
            masterMixer.SetFloat ("SFXVolume", 0f);
        } else {
            masterMixer.SetFloat ("SFXVolume", -80f);
        }
    }

    public void ToggleMusic (bool vol) {
        if (vol) {
            masterMixer.SetFloat ("MusicVolume", 0f);
        } else {
            masterMixer.SetFloat ("MusicVolume", -80f);
        }
    }

    void LoadAllMusic () {
        AudioClip[] loadedMusic = Resources.LoadAll<AudioClip> ("Audio/Music");

        foreach (AudioClip clip in loadedMusic) {
            this.music.Add (clip.name, clip);
        }
    }

    void LoadAllSFX () {
        AudioClip[] loadedSFX = Resources.LoadAll<AudioClip> ("Audio/SFX");

        foreach (AudioClip clip in loadedSFX) {
            this.sfx.Add (clip.name, clip);
        }
    }
}
