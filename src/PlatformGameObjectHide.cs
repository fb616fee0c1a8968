/*
 * Destroys its object on start when platform is set to IOS, and keeps it when set to ANDROID.
 */
using UnityEngine;

public class PlatformGameObjectHide : MonoBehaviour
{
    [SerializeField]
    public Platform platform;

    public enum Platform
    {
        IOS,
        ANDROID
    };

    // Use this for initialization
    void Start()
    {
        if (platform == Platform.IOS)
        {
            Destroy(gameObject);
        }
    }
}
