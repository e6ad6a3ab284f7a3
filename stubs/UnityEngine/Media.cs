// Stand-in for the Unity engine, not the engine itself: assets, sprites, sound (as printed lines) and animation.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool mute, loop;

        /// <summary>The stand-in's speaker: one printed line, none while muted.</summary>
        public void Play()
        {
            if (!mute) Console.WriteLine("[sound] " + name + " plays " + (clip ? clip.name : "nothing") + " at volume " + volume.ToString("0.00"));
        }

        public void Stop() { }
    }

    public class Animator : Component
    {
        public string state;
        public void Play(string stateName) { state = stateName; }
    }

    public static class Resources
    {
        static readonly string root = FindRoot();
        // Asset paths without extension, ignoring case as the engine does, to their files' names.
        static readonly Dictionary<string, string> files = Directory.GetFiles(root, "*", SearchOption.AllDirectories)
            .ToDictionary(f => Path.ChangeExtension(Path.GetRelativePath(root, f), null), f => Path.GetFileNameWithoutExtension(f), StringComparer.OrdinalIgnoreCase);
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);

        /// <summary>One asset per file under the project's Resources/ folder, named after the file; null where there is none.</summary>
        public static T Load<T>(string path) where T : Object, new()
        {
            string key = typeof(T).Name + ":" + path;
            if (!loaded.TryGetValue(key, out Object asset))
                loaded[key] = asset = files.TryGetValue(path, out string name) ? new T { name = name } : null;
            return (T)asset;
        }

        static string FindRoot()
        {
            DirectoryInfo dir = new DirectoryInfo(AppContext.BaseDirectory);
            while (!Directory.Exists(Path.Combine(dir.FullName, "Resources"))) dir = dir.Parent;
            return Path.Combine(dir.FullName, "Resources");
        }
    }
}
