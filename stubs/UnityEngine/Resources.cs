// Stand-in for the Unity engine: Resources and the asset types. Text comes from the files under
// Resources/ beside the assembly, prefabs from what the host registered; missing art is a blank
// placeholder named after its path. Paths ignore case, as in the engine.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>(StringComparer.OrdinalIgnoreCase);
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);

        static string Root { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

        /// <summary>Host API (not Unity's): a prefab made with Engine.Prefab, loaded by this path.</summary>
        public static void RegisterPrefab(string path, GameObject prefab) { prefabs[path] = prefab; }

        public static Object Load(string path) { return Load(path, typeof(Object)); }

        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

        /// <summary>One asset per file in the folder, named after the file.</summary>
        public static T[] LoadAll<T>(string path) where T : Object
        {
            var list = new List<T>();
            string dir = Path.Combine(Root, path);
            if (!Directory.Exists(dir)) return list.ToArray();
            var files = new List<string>(Directory.GetFiles(dir));
            files.Sort(StringComparer.Ordinal);
            foreach (string file in files)
            {
                if (file.EndsWith(".meta")) continue;
                var asset = Load(path.TrimEnd('/') + "/" + Path.GetFileNameWithoutExtension(file), typeof(T)) as T;
                if (asset != null) list.Add(asset);
            }
            return list.ToArray();
        }

        static Object Load(string path, Type type)
        {
            GameObject prefab;
            if (prefabs.TryGetValue(path, out prefab))
                return type.IsInstanceOfType(prefab) ? prefab : prefab.GetComponent(type);
            string key = type.FullName + "|" + path;
            Object asset;
            if (loaded.TryGetValue(key, out asset)) return asset;
            string name = path.Substring(path.LastIndexOf('/') + 1);
            // Unity's Load gives null for a path with no asset, but the branches below make a
            // placeholder instead. A GameObject or untyped load gets an empty prefab, and a
            // component type gets a fresh prefab carrying that component. Any other concrete asset
            // type gets a new instance. Each placeholder is cached by type and path.
            string file = FindFile(path);
            if (file != null && (type == typeof(Object) || type == typeof(TextAsset)))
                asset = new TextAsset(File.ReadAllText(file)) { name = name };
            else if (type == typeof(Object) || type == typeof(GameObject))
                asset = Engine.Prefab(name);
            else if (typeof(Component).IsAssignableFrom(type) && !type.IsAbstract)
                asset = Engine.Prefab(name).AddComponent(type);
            else if (!typeof(Component).IsAssignableFrom(type) && type != typeof(TextAsset) && !type.IsAbstract)
            {
                asset = (Object)Activator.CreateInstance(type, true);
                asset.name = name;
            }
            if (asset != null) loaded[key] = asset;
            return asset;
        }

        static string FindFile(string path)
        {
            string dir = Path.GetDirectoryName(Path.Combine(Root, path));
            if (!Directory.Exists(dir)) return null;
            string name = Path.GetFileName(path);
            foreach (string file in Directory.GetFiles(dir))
                if (string.Equals(Path.GetFileNameWithoutExtension(file), name, StringComparison.OrdinalIgnoreCase) && !file.EndsWith(".meta")) return file;
            return null;
        }
    }

    public class TextAsset : Object
    {
        readonly string _text;

        public TextAsset(string text) { _text = text; }

        public string text { get { return _text; } }
    }

    public sealed class AudioClip : Object
    {
        internal AudioClip() { }
    }

    public class Texture : Object
    {
        public int width { get; internal set; }

        public int height { get; internal set; }
    }

    public enum TextureFormat { RGBA32 }

    public sealed class Texture2D : Texture
    {
        internal Texture2D() { }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            this.width = width;
            this.height = height;
        }

        /// <summary>
        /// This copies nothing, where Unity reads pixels from the active render target into the
        /// texture.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY) { }

        /// <summary>No pixels are drawn: the PNG signature alone.</summary>
        public byte[] EncodeToPNG() { return new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }; }
    }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth)
        {
            this.width = width;
            this.height = height;
        }

        public static RenderTexture active { get; set; }
    }
}
