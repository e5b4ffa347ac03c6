// A stand-in for the Unity engine, not Unity itself: the frame loop that the start calls, the input state that it sets,
// time, the log and quitting.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        static float fixedTime;

        // Plays one frame of that many seconds: Awake and Start on new behaviours, FixedUpdate and a physics step for each
        // fixed step that the frame's time reaches, Update, then the frame's end
        public static void Frame(float frameTime = 0.02f)
        {
            // Awake runs here at the next frame's start, unlike Unity, which calls it as soon as
            // the component is added.
            foreach (var behaviour in Object.FindObjectsOfType<MonoBehaviour>().Where(b => !b.awoken))
            {
                behaviour.awoken = true;
                Call(behaviour, "Awake");
            }
            foreach (var behaviour in Object.FindObjectsOfType<MonoBehaviour>().Where(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            Time.deltaTime = Time.fixedDeltaTime;
            for (fixedTime += frameTime; fixedTime >= Time.fixedDeltaTime; fixedTime -= Time.fixedDeltaTime)
            {
                Array.ForEach(Object.FindObjectsOfType<MonoBehaviour>(), b => Call(b, "FixedUpdate"));
                Array.ForEach(Object.FindObjectsOfType<Rigidbody>(), body => body.Step());
            }
            Time.deltaTime = frameTime;
            Array.ForEach(Object.FindObjectsOfType<MonoBehaviour>(), b => Call(b, "Update"));
            EndFrame();
        }

        // Removes what Destroy marked, then loads the scene that LoadScene asked for
        public static void EndFrame()
        {
            Object.doomed.ForEach(o => o.Remove());
            Object.doomed.Clear();
            SceneManager.Load();
        }

        // Starts a fresh world: no objects, no scenes, nothing pressed
        public static void Reset()
        {
            Object.objects.ToList().ForEach(o => o.Remove());
            fixedTime = 0;
            SceneManager.Reset();
            Input.axes.Clear();
            Input.keys.Clear();
        }

        // Sends a message to the active behaviours of an active object
        internal static void Send(GameObject target, string message, params object[] args)
        {
            if (target.activeSelf)
            {
                target.components.OfType<MonoBehaviour>().ToList().ForEach(b => Call(b, message, args));
            }
        }

        // Calls the behaviour's method of that name, private ones included, where it has one
        static void Call(MonoBehaviour behaviour, string message, params object[] args)
        {
            var method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null && method.GetParameters().Length == args.Length)
            {
                method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
        }
    }

    public enum KeyCode
    {
        E,
        Q,
        F
    }

    public static class Input
    {
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

        // The value that the start set for that axis
        public static float GetAxisRaw(string axisName)
        {
            // An axis never set gives 0 in this stub, unlike Unity, which throws for an axis that
            // is not set up.
            return axes.GetValueOrDefault(axisName);
        }

        // Whether the start holds that key down
        public static bool GetKey(KeyCode key)
        {
            return keys.Contains(key);
        }

        // Sets an axis, as the keyboard or the mouse would
        public static void SetAxis(string axisName, float value)
        {
            axes[axisName] = value;
        }

        // Presses or releases a key
        public static void SetKey(KeyCode key, bool pressed)
        {
            if (pressed)
            {
                keys.Add(key);
            }
            else
            {
                keys.Remove(key);
            }
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; } = 0.02f;
        public static float fixedDeltaTime => 0.02f;
    }

    public static class Debug
    {
        // Prints a line on standard output
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        public static event Action quitting;

        // Tells the start that the game quits
        public static void Quit()
        {
            quitting?.Invoke();
        }
    }
}
