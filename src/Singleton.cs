/*
 * Lazily resolves one component of type T. It first looks for an existing component in the scene.
 * If none exists, it creates a persistent GameObject named "(singleton) T". Once OnApplicationQuit
 * runs, Instance returns null so no new object is created during shutdown.
 */
using UnityEngine;

public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T _instance;


    private static object _lock = new object();

    /// <summary>
    /// Static fields in a generic class are separate for each T, so each singleton type has its own
    /// quitting flag.
    /// </summary>
    private static bool applicationIsQuitting = false;

    public static T Instance
    {
        get
        {
            if (applicationIsQuitting)
            {
                return null;
            }

            lock (_lock)
            {
                if (_instance == null)
                {
                    // Search for existing instance.
                    _instance = (T)FindObjectOfType(typeof(T));
                    // When several instances exist, the first one found is returned without
                    // caching a creation; later calls reuse that cached reference.
                    if (FindObjectsOfType(typeof(T)).Length > 1)
                    {
                        return _instance;
                    }
                    // Create new instance if one doesn't already exist.
                    if (_instance == null)
                    {
                        // Need to create a new GameObject to attach the singleton to.
                        var singletonObject = new GameObject();
                        // A newly created instance survives scene loads because of
                        // DontDestroyOnLoad.
                        _instance = singletonObject.AddComponent<T>();
                        singletonObject.name = "(singleton) " + typeof(T).ToString();

                        // Make instance persistent.
                        DontDestroyOnLoad(singletonObject);
                    }
                }

                return _instance;
            }
        }
    }


    public void OnApplicationQuit()
    {
        applicationIsQuitting = true;
    }
}
