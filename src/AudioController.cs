/*
 * Hands the scene's mixer and its two audio sources to the AudioManager singleton in Awake, so
 * audio is set up before any Start runs.
 */
using UnityEngine;
using UnityEngine.Audio;

public class AudioController : MonoBehaviour {

    [SerializeField] private AudioMixer masterMixer;
    [SerializeField] private AudioSource SFXSource;
    [SerializeField] private AudioSource MusicSource;

    void Awake () {
        Singleton<AudioManager>.Instance.Init (masterMixer, SFXSource, MusicSource);
    }
}
