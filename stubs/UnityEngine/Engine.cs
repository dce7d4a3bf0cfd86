// Stand-in for the rest of the Unity engine that the scripts call: time, preferences, logging,
// application, screen, resources, input, yield instructions, attributes and the silent plain
// components (camera, animator, audio, colliders, renderer). Not the engine itself.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        internal static float time;

        public static float deltaTime
        {
            // This is a fixed 1/30 second per frame scaled by timeScale, unlike Unity, which
            // measures the real time since the last frame.
            get { return timeScale / 30f; }
        }
    }

    // Saved to a file in the working directory by Save, read back on the first use.
    public static class PlayerPrefs
    {
        private const string FileName = "playerprefs.txt";
        private static Dictionary<string, int> values;

        private static Dictionary<string, int> Values
        {
            get
            {
                if (values == null)
                {
                    values = File.Exists(FileName)
                        ? File.ReadAllLines(FileName).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
                        : new Dictionary<string, int>();
                }
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            int value;
            return Values.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
        }

        public static void Save()
        {
            File.WriteAllLines(FileName, Values.Select(p => p.Key + "=" + p.Value));
        }

        public static void DeleteAll()
        {
            Values.Clear();
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        // Set by Quit; the example stops on it and the frame loop runs no more frames.
        public static bool isQuitting;

        public static bool isEditor
        {
            get { return false; }
        }

        public static int loadedLevel
        {
            get { return SceneManagement.SceneManager.activeIndex; }
        }

        public static void LoadLevel(int index)
        {
            SceneManagement.SceneManager.Request(index);
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL " + url);
        }

        // Unity writes the preferences when the application quits.
        public static void Quit()
        {
            Console.WriteLine("Application.Quit");
            PlayerPrefs.Save();
            isQuitting = true;
        }
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Resources
    {
        private static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        public static void Add(string path, Object asset)
        {
            assets[path] = asset;
        }

        public static T Load<T>(string path) where T : Object
        {
            // A path that was never added throws KeyNotFoundException in this stub, unlike Unity's
            // Resources.Load, which returns null.
            return (T)assets[path];
        }
    }

    public enum KeyCode
    {
        Escape = 27
    }

    // A key released by the example reads as released for one frame.
    public static class Input
    {
        private static readonly HashSet<KeyCode> released = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> pending = new HashSet<KeyCode>();

        public static void Release(KeyCode key)
        {
            pending.Add(key);
        }

        internal static void NextFrame()
        {
            released.Clear();
            released.UnionWith(pending);
            pending.Clear();
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return released.Contains(key);
        }
    }

    public static class WWW
    {
        public static string EscapeURL(string s)
        {
            return WebUtility.UrlEncode(s);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class WaitForEndOfFrame
    {
    }

    public class AsyncOperation
    {
        public bool isDone;
        public float progress;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type type)
        {
        }
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        /// <summary>
        /// PlayOneShot and Play are empty, so no sound is played, unlike Unity's AudioSource.
        /// </summary>
        public void PlayOneShot(AudioClip clip)
        {
        }

        public void Play()
        {
        }
    }

    public class MeshRenderer : Behaviour
    {
    }

    public class Collider : Behaviour
    {
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;

        public static Camera main
        {
            get
            {
                GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
                return go == null ? null : go.GetComponent<Camera>();
            }
        }
    }

    // No animation: the events map (parameter to method name) stands in for the clips' animation
    // events. A trigger's event is sent at once, a true bool's event once a second of scaled time.
    public class Animator : Behaviour
    {
        public Dictionary<string, string> events = new Dictionary<string, string>();
        [NonSerialized]
        private Dictionary<string, float> running = new Dictionary<string, float>();

        public void SetTrigger(string name)
        {
            string method;
            if (events.TryGetValue(name, out method))
            {
                gameObject.SendMessage(method);
            }
        }

        public void SetBool(string name, bool value)
        {
            if (!value)
            {
                running.Remove(name);
            }
            else if (!running.ContainsKey(name))
            {
                running[name] = 0;
            }
        }

        internal void Tick()
        {
            foreach (string name in running.Keys.ToList())
            {
                string method;
                if (!running.ContainsKey(name))
                {
                    continue;
                }
                running[name] += Time.deltaTime;
                if (running[name] >= 1 && events.TryGetValue(name, out method))
                {
                    running[name] -= 1;
                    gameObject.SendMessage(method);
                }
            }
        }
    }
}
