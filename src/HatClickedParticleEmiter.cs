/*
 * When this object's collider is clicked or tapped, plays the particles, shakes the scale and
 * plays the clip on the object's own AudioSource.
 */
using UnityEngine;
using DG.Tweening;
public class HatClickedParticleEmiter : MonoBehaviour {

    [SerializeField] private ParticleSystem _particles;
    [SerializeField] private AudioClip _sfx;
    private AudioSource _audioSource;

    private void Awake () {
        _audioSource = GetComponent<AudioSource> ();
    }

    private void Start () {
        _audioSource.clip = _sfx;
    }

    public void Emit () {
        if (_particles != null) {
            _particles.Play ();
        }
    }

    void OnMouseDown () {
        Emit ();
        ShakeSkale ();
        _audioSource.Play ();
    }

    private void ShakeSkale () {
        // Completing any running tween first keeps shakes from stacking and restores the scale
        // before the next shake.
        transform.DOComplete ();
        transform.DOShakeScale (.15f, .5f, 10, 90, true);
    }
}
