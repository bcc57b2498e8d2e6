// Stand-in for the Unity engine's player loop, time, input, scenes and console: not the Unity
// engine. Engine.Frame runs one frame in Unity's documented order; the console shows what a
// player would see.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Engine.Frame is a harness for driving frames and has no Unity counterpart; everything it
    /// runs is listed in one static list, so objects from an earlier scene or test remain until a
    /// scene load clears them.
    /// </summary>
    public static class Engine
    {
        /// <summary>The loaded scene's objects, prefabs and copies included.</summary>
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<KeyValuePair<IEnumerator, double>> routines = new List<KeyValuePair<IEnumerator, double>>();
        internal static double time;
        internal static bool quit;

        /// <summary>
        /// Runs one frame of deltaTime seconds and loads a scene asked for in it; false once
        /// Application.Quit was called.
        /// </summary>
        public static bool Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            time += deltaTime;
            quit = false;
            Input.NextFrame();
            bool woke = true;
            while (woke)
            {
                woke = false;
                foreach (MonoBehaviour behaviour in behaviours.ToArray())
                {
                    if (!behaviour.awoken && behaviour.gameObject.activeInHierarchy)
                    {
                        behaviour.awoken = woke = true;
                        behaviour.Call("Awake");
                    }
                }
                foreach (MonoBehaviour behaviour in behaviours.ToArray())
                {
                    if (behaviour.awoken && !behaviour.started && behaviour.gameObject.activeInHierarchy)
                    {
                        behaviour.started = true;
                        behaviour.Call("Start");
                    }
                }
            }
            Run("Update");
            // Waiting routines resume even when their behaviour's object is inactive, unlike
            // Unity, which stops a behaviour's coroutines when its game object is deactivated.
            foreach (KeyValuePair<IEnumerator, double> routine in routines.ToArray())
            {
                if (routine.Value <= time)
                {
                    routines.Remove(routine);
                    Resume(routine.Key);
                }
            }
            Run("LateUpdate");
            SceneManagement.SceneManager.Apply();
            return !quit;
        }

        static void Run(string method)
        {
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                if (behaviour.started && behaviour.gameObject.activeInHierarchy)
                {
                    behaviour.Call(method);
                }
            }
        }

        internal static void Resume(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                WaitForSeconds wait = routine.Current as WaitForSeconds;
                routines.Add(new KeyValuePair<IEnumerator, double>(routine, time + (wait == null ? 0 : wait.seconds)));
            }
        }

        internal static void Clear()
        {
            objects.Clear();
            behaviours.Clear();
            routines.Clear();
        }
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public enum KeyCode
    {
        Space,
        Escape
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

        /// <summary>A key pressed now is down during the next frame only.</summary>
        public static void Press(KeyCode key)
        {
            pressed.Add(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return down.Contains(key);
        }

        internal static void NextFrame()
        {
            down.Clear();
            down.UnionWith(pressed);
            pressed.Clear();
        }
    }

    public static class Application
    {
        public static void Quit()
        {
            // Only sets a flag that makes Engine.Frame return false, unlike Unity, where Quit
            // closes a built player.
            Engine.quit = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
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
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The scenes in the build, by name, each with the code that builds its objects.</summary>
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static string next;

        public static void LoadScene(string sceneName)
        {
            Console.WriteLine("Scene: " + sceneName);
            next = sceneName;
        }

        internal static void Apply()
        {
            if (next != null)
            {
                Engine.Clear();
                scenes[next]();
                next = null;
            }
        }
    }
}
