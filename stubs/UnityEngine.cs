// A plain stand-in of the Unity engine, which these machines cannot have: only the members that
// the scripts call, each doing its plain work, and the engine's own part for them (the frame loop
// and scene loading's setting of [SerializeField] fields, in Engine). No window, no sound device.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        private bool destroyed;

        internal virtual bool alive => !destroyed;

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            return ReferenceEquals(a, b) || ((a is null || b is null) && !(a?.alive ?? false) && !(b?.alive ?? false));
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object o && this == o;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        // With t > 0 the object is destroyed once t seconds of frame time have passed.
        public static void Destroy(Object obj, float t = 0)
        {
            if (t > 0)
            {
                Engine.DestroyLater(obj, t);
            }
            else if (obj is not null)
            {
                // Destroyed at once here. Unity destroys the object only at the end of the current
                // frame.
                obj.destroyed = true;
            }
        }

        // There is one scene only: nothing is unloaded.
        public static void DontDestroyOnLoad(Object target)
        {
        }
    }

    public class GameObject : Object
    {
        private bool active = true;

        public GameObject(string name)
        {
            this.name = name;
        }

        public GameObject gameObject => this;

        public bool activeSelf => active;

        public void SetActive(bool value)
        {
            active = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { name = name, gameObject = this };
            Engine.Added(component);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        internal override bool alive => base.alive && gameObject != null;
    }

    public class MonoBehaviour : Component
    {
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Resume(this, routine);
        }
    }

    public class ScriptableObject : Object
    {
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, length = (float)lengthSamples / frequency };
        }
    }

    // The sound device's stand-in: it writes one line naming the clip that it plays.
    public class AudioSource : Component
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; }
        public bool loop { get; set; }

        public void Play()
        {
            Console.WriteLine("(sound: " + clip.name + ")");
        }
    }

    public enum KeyCode
    {
        Alpha1,
        Alpha2,
        Alpha3,
        Alpha4,
        Alpha5,
        RightArrow,
        X,
        W,
        L,
        R,
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return Engine.key == key;
        }
    }

    public static class Application
    {
        public static string streamingAssetsPath => Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class CreateAssetMenuAttribute : Attribute
    {
        public string fileName { get; set; }
        public string menuName { get; set; }
    }

    // The engine's part, for the start and the tests to call.
    public static class Engine
    {
        internal static KeyCode? key;

        private static float time;
        private static readonly List<Component> added = new List<Component>();
        private static readonly List<Component> started = new List<Component>();
        private static readonly List<(MonoBehaviour owner, IEnumerator routine, float at)> routines = new List<(MonoBehaviour, IEnumerator, float)>();
        private static readonly List<(Object obj, float at)> timed_destroys = new List<(Object, float)>();

        // Scene loading's part: sets a component's private [SerializeField] field by name.
        public static void SetField(Object target, string field, object value)
        {
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
        }

        // Runs one frame, with the key pressed in it (or none) and the seconds passed since the last frame.
        public static void RunFrame(KeyCode? pressed, float seconds)
        {
            time += seconds;
            Component[] fresh = added.ToArray();
            added.Clear();
            // Awake and Start run here even for components on an inactive object, unlike Unity,
            // which waits until the object is active.
            Call(fresh, "Awake");
            Call(fresh, "Start");
            started.AddRange(fresh);
            started.RemoveAll(component => component == null);

            key = pressed;
            Call(started.FindAll(component => component.gameObject.activeSelf).ToArray(), "Update");
            key = null;

            foreach (var (owner, routine, at) in routines.ToArray())
            {
                if (at <= time)
                {
                    routines.Remove((owner, routine, at));
                    Resume(owner, routine);
                }
            }
            foreach (var (obj, at) in timed_destroys.ToArray())
            {
                if (at <= time)
                {
                    timed_destroys.Remove((obj, at));
                    Object.Destroy(obj);
                }
            }
        }

        internal static void Added(Component component)
        {
            added.Add(component);
        }

        internal static void DestroyLater(Object obj, float seconds)
        {
            timed_destroys.Add((obj, time + seconds));
        }

        // Runs the routine to its next yield; a yielded WaitForSeconds resumes it once that time has passed.
        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (owner != null && routine.MoveNext())
            {
                // A routine that yields anything but WaitForSeconds is due at once, so one started
                // in Update resumes within the same frame. Unity resumes after a yielded null on
                // the next frame.
                routines.Add((owner, routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
            }
        }

        // Unity calls these private methods by name; each is skipped on a component destroyed meanwhile.
        private static void Call(Component[] components, string method)
        {
            foreach (Component component in components)
            {
                if (component != null)
                {
                    component.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)?.Invoke(component, null);
                }
            }
        }
    }
}
