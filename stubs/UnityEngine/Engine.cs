// A stand-in for the Unity engine: the host's side of it, that loads levels, runs frames and feeds
// the input. Not part of Unity's own interface.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Level name to the method that builds it.</summary>
        public static readonly Dictionary<string, Action> Levels = new Dictionary<string, Action>();
        public static Action<string> LevelLoaded;
        public static bool Quitting;

        // The input of this frame: keys and mouse buttons are down for one frame.
        public static readonly HashSet<KeyCode> Keys = new HashSet<KeyCode>();
        public static bool MouseDown, MouseUp;
        public static Vector3 MousePosition;
        public static float Horizontal;

        internal static readonly List<GameObject> Objects = new List<GameObject>();
        internal static readonly List<GameObject> Doomed = new List<GameObject>();
        internal static string PendingLevel;
        internal static bool Building;
        static double now;
        static int frame;
        static List<Routine> routines = new List<Routine>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public double until;
            public int startFrame;
        }

        /// <summary>One frame of 0.02 seconds of game time.</summary>
        public static void Frame()
        {
            frame++;
            now += Time.deltaTime;
            if (PendingLevel != null)
                LoadPending();
            List<Behaviour> waiting;
            while ((waiting = Active().Where(b => !b.started).ToList()).Count > 0)
                foreach (Behaviour b in waiting)
                    if (!b.started && b.isActiveAndEnabled)
                    {
                        b.started = true;
                        Call(b, "Start");
                    }
            if (Time.timeScale != 0)
            {
                // Runs exactly one FixedUpdate and one physics step per frame, unlike Unity, which
                // runs as many fixed steps as the elapsed time calls for, possibly none.
                Send("FixedUpdate");
                Physics2D.Step(0.02f * Time.timeScale);
            }
            Send("Update");
            // No coroutine resumes while the time scale is zero, unlike Unity, where a routine
            // waiting for the next frame still runs then.
            if (Time.timeScale != 0)
                foreach (Routine r in routines.ToList())
                    if (r.startFrame != frame && now + 1e-4 >= r.until && routines.Remove(r))
                        Resume(r);
            foreach (AudioSource source in Object.FindObjectsOfType<AudioSource>())
                source.Advance(0.02f);
            Send("LateUpdate");
            DestroyDoomed();
            Keys.Clear();
            MouseDown = MouseUp = false;
        }

        /// <summary>The window loses or regains focus.</summary>
        public static void Focus(bool focus)
        {
            foreach (Behaviour b in Active())
                Call(b, "OnApplicationFocus", focus);
        }

        /// <summary>The host ends: every object gets OnDisable and is gone, as at a new start.</summary>
        public static void End()
        {
            foreach (GameObject o in Objects.Where(o => o.activeInHierarchy).ToList())
                Sleep(o);
            foreach (GameObject o in Objects)
                o.destroyed = true;
            Objects.Clear();
            Doomed.Clear();
            routines.Clear();
            Physics2D.touching.Clear();
            PendingLevel = null;
            Quitting = false;
            Time.timeScale = 1;
            Horizontal = 0;
        }

        static void LoadPending()
        {
            string level = PendingLevel;
            PendingLevel = null;
            foreach (GameObject o in Objects.Where(o => !o.transform.root.gameObject.kept))
                Doomed.Add(o);
            DestroyDoomed();
            Application.loadedLevelName = level;
            int first = Objects.Count;
            Building = true;
            Levels[level]();
            Building = false;
            foreach (GameObject o in Objects.Skip(first).ToList())
                if (o.activeInHierarchy) Wake(o);
            DestroyDoomed();
            LevelLoaded?.Invoke(level);
        }

        static void DestroyDoomed()
        {
            List<GameObject> gone = Doomed.SelectMany(o => o.Tree()).Distinct().ToList();
            Doomed.Clear();
            foreach (GameObject o in gone)
                if (o.activeInHierarchy) Sleep(o);
            foreach (GameObject o in gone)
            {
                o.destroyed = true;
                o.transform.parentField?.children.Remove(o.transform);
            }
            Objects.RemoveAll(o => o.destroyed);
        }

        /// <summary>Awake the first time, then OnEnable, for each behaviour of an active object.</summary>
        internal static void Wake(GameObject o)
        {
            foreach (Behaviour b in o.components.OfType<Behaviour>().ToList())
                if (o.activeInHierarchy) Wake(b);
        }

        internal static void Wake(Behaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            if (b.isActiveAndEnabled)
                Call(b, "OnEnable");
        }

        /// <summary>OnDisable for each enabled behaviour; the object's coroutines end.</summary>
        internal static void Sleep(GameObject o)
        {
            foreach (Behaviour b in o.components.OfType<Behaviour>().ToList())
                if (b.awoken && b.enabled) Call(b, "OnDisable");
            routines.RemoveAll(r => r.owner.gameObject == o);
        }

        internal static void Resume(Routine r)
        {
            if (!r.steps.MoveNext())
                return;
            // Any yielded value other than WaitForSeconds waits one frame, unlike Unity, where a
            // yielded nested IEnumerator runs to its end first.
            r.until = now + (r.steps.Current is WaitForSeconds wait ? wait.seconds : 0);
            r.startFrame = frame;
            routines.Add(r);
        }

        /// <summary>The enabled behaviours on objects active in the hierarchy.</summary>
        internal static List<Behaviour> Active() =>
            Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Behaviour>()).Where(b => b.enabled).ToList();

        static void Send(string message)
        {
            foreach (Behaviour b in Active())
                if (b.started && b.isActiveAndEnabled) Call(b, message);
        }

        /// <summary>Calls the message method by name, whatever its access.</summary>
        internal static void Call(Behaviour b, string message, object argument = null)
        {
            if (!methods.TryGetValue((b.GetType(), message), out MethodInfo method))
                methods[(b.GetType(), message)] = method =
                    b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                method?.Invoke(b, method.GetParameters().Length == 0 ? null : new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                // The exception leaves Frame and cuts the rest of the frame short, unlike Unity,
                // which logs an exception thrown by a message and carries on.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        /// <summary>
        /// Copies an object with its components and children; references into the original point at
        /// the copy's parts. The copy has no parent.
        /// </summary>
        internal static GameObject Clone(GameObject original)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(original, null, map);
            copy.transform.localPosition = original.transform.position;
            foreach (var pair in map)
                if (pair.Key is Component from && !(from is Transform))
                    for (Type t = from.GetType(); t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                        foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        {
                            // Every field, private ones included, is copied, unlike Unity's
                            // Instantiate, which carries only serialized fields and leaves the
                            // others as a new instance has them.
                            object value = f.GetValue(from);
                            if (value is Object o && map.TryGetValue(o, out Object mapped))
                                value = mapped;
                            else if (value is Dictionary<string, float> parameters)
                                value = new Dictionary<string, float>(parameters);
                            f.SetValue(pair.Value, value);
                        }
            if (!Building)
                foreach (GameObject o in copy.Tree())
                    if (o.activeInHierarchy) Wake(o);
            return copy;
        }

        static GameObject CopyTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(original.name) { tag = original.tag, layer = original.layer, activeSelfField = original.activeSelf };
            copy.transform.parentField = parent;
            parent?.children.Add(copy.transform);
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.rotation = original.transform.rotation;
            copy.transform.localScale = original.transform.localScale;
            map[original] = copy;
            map[original.transform] = copy.transform;
            foreach (Component c in original.components.Where(c => !(c is Transform)))
            {
                var added = (Component)Activator.CreateInstance(c.GetType());
                added.gameObject = copy;
                copy.components.Add(added);
                map[c] = added;
                if (c is Behaviour b) ((Behaviour)added).enabledField = b.enabled;
            }
            foreach (Transform child in original.transform.children)
                CopyTree(child.gameObject, copy.transform, map);
            return copy;
        }
    }
}
