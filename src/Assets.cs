/*
 * Thin wrappers over Unity: Instantiate loads a named asset from Resources and clones it, and
 * Destroy removes an object, optionally after a delay in seconds.
 */
using UnityEngine;

public static class Assets {
    public static T GetAsset<T>(string assetName) where T : Object {
        return Resources.Load<T>(assetName);
    }

    public static T Clone<T>(T obj) where T : Object {
        return Object.Instantiate<T>(obj);
    }

    public static T Instantiate<T>(string assetName) where T : Object {
        return Clone(GetAsset<T>(assetName));
    }
    
    public static void Destroy(Object obj) {
        Object.Destroy(obj);
    }

    public static void Destroy(Object obj, float delay) {
        Object.Destroy(obj, delay);
    }
}
