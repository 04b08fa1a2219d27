// Stand-in for the Unity engine, the host these scripts run in: only the members that src/ and
// example/ call, written from those callers. It draws nothing and loads no scene; the example does
// the engine's part of laying out objects, calling Start and forwarding clicks.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class Object
    {
        // No scene is ever unloaded here, so every object already survives a scene load.
        public static void DontDestroyOnLoad(Object target) { }

        public static void Destroy(Object obj)
        {
            if (obj is GameObject go) GameObject.all.Remove(go);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
    }

    public class MonoBehaviour : Component { }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        readonly List<Component> components = new List<Component>();

        public string name;
        public bool activeSelf { get; private set; } = true;
        public GameObject gameObject => this;

        public GameObject(string name)
        {
            this.name = name;
            all.Add(this);
        }

        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() where T : Component => components.Find(c => c is T) as T;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        // As in Unity, only an active object is found.
        public static GameObject Find(string name) => all.Find(go => go.activeSelf && go.name == name);
    }

    public static class Mathf
    {
        public static int RoundToInt(float f) => (int)Math.Round(f);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Time
    {
        public static float timeScale = 1;
    }

    public static class Application
    {
        public static string loadedLevelName;
        public static event Action quitting;

        public static void LoadLevel(string name) => loadedLevelName = name;

        // Tells the listeners that the game quits; the process itself goes on.
        public static void Quit() => quitting?.Invoke();
    }

    // Kept in the file PlayerPrefs.txt in the folder the program runs from, a line a key.
    public static class PlayerPrefs
    {
        const string path = "PlayerPrefs.txt";
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values()
        {
            if (values == null)
            {
                values = new Dictionary<string, int>();
                if (File.Exists(path))
                    foreach (var line in File.ReadAllLines(path))
                    {
                        int eq = line.LastIndexOf('=');
                        values[line.Substring(0, eq)] = int.Parse(line.Substring(eq + 1));
                    }
            }
            return values;
        }

        public static int GetInt(string key) => Values().TryGetValue(key, out int value) ? value : 0;

        public static void SetInt(string key, int value)
        {
            Values()[key] = value;
            var lines = new List<string>();
            foreach (var pair in values) lines.Add(pair.Key + "=" + pair.Value);
            File.WriteAllLines(path, lines);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }
}

// Imported by src/ with nothing in them used: one empty class each lets the usings resolve.
namespace UnityEngine.SceneManagement { class Unused { } }
namespace UnityEngine.Networking { class Unused { } }
namespace UnityEngine.Networking.Types { class Unused { } }
namespace UnityEngine.Networking.Match { class Unused { } }
