// Stand-in for the Unity engine: only what src/ calls, plus a frame loop; it prints what a player would see or hear.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public class Object { public string name; }
    public class Sprite : Object { }
    public class AudioClip : Object { }

    public class WaitForSeconds {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time {
        /// <summary>
        /// deltaTime is a fixed, writable 0.05 s here, unlike Unity, where it is read-only and
        /// measured per frame; time advances only through Engine.Frame.
        /// </summary>
        public static float deltaTime = 0.05f, time;
    }

    public static class Engine {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<(MonoBehaviour owner, IEnumerator routine, float at)> routines = new List<(MonoBehaviour, IEnumerator, float)>();

        public static void Clear() {
            objects.Clear();
            routines.Clear();
            Time.time = 0;
        }

        public static void Frame() {
            Time.time += Time.deltaTime;
            foreach (var script in objects.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList())
                if (script.enabled && script.gameObject.activeSelf) script.Tick();
            foreach (var r in routines.ToList())
                if (r.at <= Time.time + 1e-3f && routines.Remove(r)) Run(r.owner, r.routine);
        }

        internal static void Run(MonoBehaviour owner, IEnumerator routine) {
            // Only WaitForSeconds delays a routine here; any other yielded value, such as a nested
            // IEnumerator, which Unity would wait on, resumes it on the next frame.
            if (routine.MoveNext())
                routines.Add((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }

        internal static void Log(string line) => Console.WriteLine($"{Time.time:0.00} {line}");
    }

    public class GameObject : Object {
        internal List<Component> components = new List<Component>();
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name) {
            this.name = name;
            Engine.objects.Add(this);
        }

        public static GameObject Find(string name) => Engine.objects.Find(g => g.activeSelf && g.name == name);
        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T AddComponent<T>() where T : Component, new() {
            var component = new T { gameObject = this };
            components.Add(component);
            if (activeSelf) component.Activate(true);
            return component;
        }

        public void SetActive(bool value) {
            if (activeSelf == value) return;
            activeSelf = value;
            Engine.Log(name + (value ? " shown" : " hidden"));
            foreach (var component in components.ToList()) component.Activate(value);
        }
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        internal virtual void Activate(bool on) { }
    }

    public class Behaviour : Component {
        bool on = true;
        public bool enabled {
            get => on;
            set {
                if (on == value) return;
                on = value;
                Engine.Log($"{gameObject.name} {GetType().Name} {(value ? "enabled" : "disabled")}");
                if (gameObject.activeSelf) Switch(value);
            }
        }
        internal virtual void Switch(bool on) { }
    }

    public class Collider : Behaviour { }

    public class Animator : Behaviour {
        public void SetTrigger(string name) => Engine.Log($"{gameObject.name} trigger {name}");
    }

    public class AudioSource : Behaviour {
        public AudioClip clip;
        public void Play() => Engine.Log($"{gameObject.name} plays {clip.name}");
    }

    public class MonoBehaviour : Behaviour {
        bool awoke, started;

        object Send(string method) =>
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);

        internal override void Activate(bool on) {
            if (on && !awoke) {
                awoke = true;
                Send("Awake");
            }
            if (enabled) Switch(on);
            if (!on) Engine.routines.RemoveAll(r => r.owner == this);
        }

        internal override void Switch(bool on) => Send(on ? "OnEnable" : "OnDisable");

        internal void Tick() {
            if (!started) {
                started = true;
                Send("Start");
            }
            Send("Update");
        }

        /// <summary>
        /// Returns nothing here, unlike Unity, which returns a Coroutine handle that StopCoroutine
        /// can take.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => Engine.Run(this, routine);
        public void StartCoroutine(string method) => StartCoroutine((IEnumerator)Send(method));
        public static void print(object message) => Engine.Log(message.ToString());
    }
}

namespace UnityEngine.UI {
    public class Image : Behaviour {
        Sprite current;
        public float fillAmount;
        public Sprite sprite {
            get => current;
            set {
                current = value;
                Engine.Log($"{gameObject.name} sprite {value?.name}");
            }
        }
    }

    public class Text : Behaviour {
        string current;
        public string text {
            get => current;
            set {
                current = value;
                Engine.Log($"{gameObject.name} text {value.Replace("\r\n", "")}");
            }
        }
    }
}

namespace UnityEngine.EventSystems { }
