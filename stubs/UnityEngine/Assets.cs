// Stand-in for the Unity engine's assets (Resources, TextAsset, Texture2D, Sprite, AudioClip, PlayerPrefs), not
// Unity's code. Resources.Load reads the Resources folder beside the built program, and the prefabs that the
// host registers; PlayerPrefs keeps its keys in a file that the host names.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public class Texture : Object
    {
        public int width, height;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public sealed class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Vector2 pivot { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture, rect = rect, pivot = pivot, name = texture.name };
        }
    }

    public sealed class AudioClip : Object { }
    public class RuntimeAnimatorController : Object { }
    public class AssetBundle : Object { }

    public static class Resources
    {
        public static string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
        static readonly Dictionary<string, Func<GameObject>> prefabBuilders = new Dictionary<string, Func<GameObject>>();
        // As in Unity, loading the same asset twice gives the same object.
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
        static readonly string[] textFiles = { ".txt", ".json", ".xml", ".bytes", ".csv" };
        static readonly string[] soundFiles = { ".wav", ".ogg", ".mp3" };
        static readonly string[] pictureFiles = { ".png" };

        /// <summary>The host: a prefab built outside the scene on its first load.</summary>
        public static void AddPrefab(string path, Func<GameObject> build)
        {
            prefabBuilders[path] = build;
            loaded.Remove(path + ":" + typeof(GameObject).Name);
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            string key = path + ":" + systemTypeInstance.Name;
            Object asset;
            if (!loaded.TryGetValue(key, out asset))
            {
                asset = Read(path, systemTypeInstance);
                if (asset != null) loaded[key] = asset;
            }
            return asset;
        }

        static Object Read(string path, Type type)
        {
            if (type == typeof(GameObject))
            {
                Func<GameObject> build;
                if (!prefabBuilders.TryGetValue(path, out build)) return null;
                bool wasBuilding = EngineLoop.building;
                EngineLoop.building = true;
                try { return build(); }
                finally { EngineLoop.building = wasBuilding; }
            }
            string name = Path.GetFileName(path);
            string dir = Path.Combine(folder, Path.GetDirectoryName(path) ?? "");
            if (!Directory.Exists(dir)) return null;
            string[] kinds = type == typeof(TextAsset) ? textFiles : type == typeof(AudioClip) ? soundFiles
                : type == typeof(Texture2D) || type == typeof(Texture) ? pictureFiles : new string[0];
            string found = Directory.GetFiles(dir, name + ".*").FirstOrDefault(f => kinds.Contains(Path.GetExtension(f).ToLowerInvariant()));
            if (found == null) return null;
            if (type == typeof(TextAsset)) return new TextAsset { name = name, text = File.ReadAllText(found) };
            if (type == typeof(AudioClip)) return new AudioClip { name = name };
            // Width and height are the big-endian numbers of the PNG header.
            byte[] png = File.ReadAllBytes(found);
            Func<int, int> number = at => png[at] << 24 | png[at + 1] << 16 | png[at + 2] << 8 | png[at + 3];
            return new Texture2D(number(16), number(20)) { name = name };
        }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        static string file;
        static bool changed;

        /// <summary>The host: the keys kept in a file, read now and written by Save; null keeps them in memory only.</summary>
        public static void Open(string path)
        {
            file = path;
            ints.Clear();
            changed = false;
            if (path == null || !File.Exists(path)) return;
            foreach (string line in File.ReadAllLines(path))
            {
                int at = line.LastIndexOf('=');
                if (at > 0) ints[line.Substring(0, at)] = int.Parse(line.Substring(at + 1));
            }
        }

        public static bool HasKey(string key) { return ints.ContainsKey(key); }
        public static int GetInt(string key) { int value; return ints.TryGetValue(key, out value) ? value : 0; }

        public static void SetInt(string key, int value)
        {
            int old;
            if (ints.TryGetValue(key, out old) && old == value) return;
            ints[key] = value;
            changed = true;
        }

        public static void Save()
        {
            if (file == null || !changed) return;
            File.WriteAllLines(file, ints.Select(pair => pair.Key + "=" + pair.Value));
            changed = false;
        }
    }
}
