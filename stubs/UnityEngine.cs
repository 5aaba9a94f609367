// A stand-in for the Unity engine, which no registry serves: only the members that the scripts and
// example/ use. Sound and links are written to standard output; prefs go to playerprefs.txt.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Component
    {
        public GameObject gameObject;
    }

    public class GameObject
    {
        static readonly List<GameObject> all = new List<GameObject>();
        readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf = true;

        public GameObject() => all.Add(this);

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value) => activeSelf = value;

        /// <summary>
        /// Inactive objects are returned too, and an unknown tag gives an empty array; Unity
        /// returns only active objects and throws for an undefined tag.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => all.Where(o => o.tag == tag).ToArray();
    }

    public class MonoBehaviour : Component
    {
        class Repeating { public MonoBehaviour script; public string method; public double due, rate; }
        static readonly List<Repeating> repeating = new List<Repeating>();
        static double Now => Environment.TickCount64 / 1000.0;

        /// <summary>
        /// The due time is measured in real milliseconds and checked only when RunDueInvokes runs,
        /// whereas Unity counts scaled game time.
        /// </summary>
        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            repeating.Add(new Repeating { script = this, method = methodName, due = Now + time, rate = repeatRate });

        // Calls a method of this script by name, private too, as the engine calls Start and Update.
        public void SendMessage(string methodName) =>
            GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);

        // Makes the repeating calls that are due, once a frame.
        public static void RunDueInvokes()
        {
            foreach (var r in repeating)
            {
                if (Now < r.due) continue;
                do r.due += r.rate; while (r.due <= Now);
                r.script.SendMessage(r.method);
            }
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1)
        {
            this.r = r; this.g = g; this.b = b; this.a = a;
        }
    }

    public static class ColorUtility
    {
        static string Hex(float channel) => ((int)Math.Round(Math.Clamp(channel, 0, 1) * 255)).ToString("X2");

        public static string ToHtmlStringRGBA(Color color) => Hex(color.r) + Hex(color.g) + Hex(color.b) + Hex(color.a);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max) => random.Next(min, max);

        public static int RandomRange(int min, int max) => Range(min, max);

        public static float RandomRange(float min, float max) => min + (max - min) * random.Next(0x1000001) / 0x1000000f;
    }

    public class AudioClip
    {
        public string name;
    }

    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip) => Console.WriteLine("play " + clip.name);

        public void Stop() => Console.WriteLine("stop");
    }

    public static class PlayerPrefs
    {
        const string FileName = "playerprefs.txt";
        static Dictionary<string, int> ints;

        static Dictionary<string, int> Ints => ints ??= File.Exists(FileName)
            ? File.ReadAllLines(FileName).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static bool HasKey(string key) => Ints.ContainsKey(key);

        public static int GetInt(string key) => Ints.GetValueOrDefault(key);

        public static void SetInt(string key, int value)
        {
            Ints[key] = value;
            // Every set rewrites the file at once, whereas Unity writes prefs to disk on quit or
            // on PlayerPrefs.Save.
            File.WriteAllLines(FileName, Ints.Select(p => p.Key + "=" + p.Value));
        }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        // The key that is down in this frame, set and cleared by the example.
        public static KeyCode? keyDown;

        public static bool GetKeyDown(KeyCode key) => keyDown == key;
    }

    public static class Application
    {
        public static void OpenURL(string url) => Console.WriteLine("open " + url);

        public static void Quit()
        {
            Console.WriteLine("quit");
            Environment.Exit(0);
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Color color;
    }

    public class Text : Component
    {
        public string text;
    }

    public class Toggle : Component
    {
        public bool isOn;
    }
}
