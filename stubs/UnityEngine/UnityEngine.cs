// A stand-in for the Unity engine, which these machines lack: only the members that the scripts in
// src/ call, plus the engine's frame step (Engine.Step). It renders and plays nothing; what a player
// would see stays readable on its objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject
    {
        public string name;
        public bool activeSelf = true;
        public readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }
    }

    public class Component
    {
        public GameObject gameObject;

        // The component of that type on the same GameObject.
        public T GetComponent<T>() where T : Component
        {
            foreach (Component component in gameObject.components)
            {
                if (component is T)
                {
                    return (T)component;
                }
            }
            return null;
        }
    }

    public class Coroutine
    {
        internal IEnumerator routine;
        internal float wait;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();

        // Runs the routine to its first yield at once; Engine.Step resumes it.
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { routine = routine };
            if (Engine.Resume(coroutine))
            {
                coroutines.Add(coroutine);
            }
            return coroutine;
        }
    }

    public static class Engine
    {
        // One frame: Start once on each active behaviour not started yet, Update on the active ones,
        // then each coroutine whose wait has passed.
        public static void Step(List<MonoBehaviour> behaviours, float seconds)
        {
            Time.deltaTime = seconds;
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (behaviour.gameObject.activeSelf && !behaviour.started)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (behaviour.gameObject.activeSelf)
                {
                    Call(behaviour, "Update");
                }
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                foreach (Coroutine coroutine in behaviour.coroutines.ToArray())
                {
                    coroutine.wait -= seconds;
                    if (coroutine.wait <= 0 && !Resume(coroutine))
                    {
                        behaviour.coroutines.Remove(coroutine);
                    }
                }
            }
        }

        // Runs a routine to its next yield; false once it has ended.
        internal static bool Resume(Coroutine coroutine)
        {
            if (!coroutine.routine.MoveNext())
            {
                return false;
            }
            WaitForSeconds wait = coroutine.routine.Current as WaitForSeconds;
            coroutine.wait = wait == null ? 0 : wait.seconds;
            return true;
        }

        // Start and Update stay private in the scripts, so they are found by name.
        static void Call(MonoBehaviour behaviour, string method)
        {
            MethodInfo found = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (found != null)
            {
                found.Invoke(behaviour, null);
            }
        }
    }

    public class WaitForSeconds
    {
        public float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class PlayerPrefs
    {
        // Saved ints by key, kept in memory.
        public static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        // A missing key reads 0.
        public static int GetInt(string key)
        {
            int value;
            ints.TryGetValue(key, out value);
            return value;
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }
    }

    public static class Application
    {
        public static string loadedLevelName;

        public static void LoadLevel(string name)
        {
            loadedLevelName = name;
        }
    }

    // Only the named colours that the scripts use; it prints its name.
    public struct Color
    {
        readonly string name;

        Color(string name)
        {
            this.name = name;
        }

        public static Color white { get { return new Color("white"); } }
        public static Color blue { get { return new Color("blue"); } }
        public static Color yellow { get { return new Color("yellow"); } }
        public static Color black { get { return new Color("black"); } }

        public override string ToString()
        {
            return name;
        }
    }

    public class Animation : Component
    {
        // The clip that plays, or null.
        public string playing;

        public void Play(string clip)
        {
            playing = clip;
        }

        public void Stop(string clip)
        {
            if (playing == clip)
            {
                playing = null;
            }
        }
    }

    public class AudioSource : Component
    {
        public int plays;

        public void Play()
        {
            plays = plays + 1;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
        public Color color;
    }

    public class Image : Component
    {
        public Color color;
    }
}
