// Stand-in for the Unity engine: scene loading. A scene is what the builder the host registered
// for its name creates; loading destroys every object not kept with DontDestroyOnLoad.
using System;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single }

    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        /// <summary>Host API (not Unity's): the builder run when the named scene loads.</summary>
        public static void Register(string sceneName, Action build) { Engine.scenes[sceneName] = build; }

        /// <summary>Loads at the end of the current frame, or at once when called between frames.</summary>
        public static void LoadScene(string sceneName) { Engine.LoadScene(sceneName); }

        public static void LoadScene(string sceneName, LoadSceneMode mode) { Engine.LoadScene(sceneName); }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            var op = new AsyncOperation { scene = sceneName };
            Engine.loads.Add(op);
            return op;
        }

        /// <summary>Single-mode loads have already removed the scene: this only reports done.</summary>
        public static AsyncOperation UnloadSceneAsync(string sceneName)
        {
            return new AsyncOperation { scene = sceneName, progress = 1f, isDone = true };
        }

        public static Scene GetActiveScene() { return new Scene { name = Engine.activeScene }; }
    }
}
