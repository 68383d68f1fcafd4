// Stand-in for the Unity engine's player loop: the scene's objects, frames, script messages, coroutines,
// Invoke, delayed Destroy, Instantiate, trigger contacts and level loading. The host drives it frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        sealed class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public int frame;
            public double at;
        }

        const double Epsilon = 1e-6;
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Tuple<MonoBehaviour, string, double>> invokes = new List<Tuple<MonoBehaviour, string, double>>();
        static readonly List<Tuple<GameObject, double>> doomed = new List<Tuple<GameObject, double>>();
        static readonly List<Tuple<GameObject, GameObject>> contacts = new List<Tuple<GameObject, GameObject>>();
        static readonly Dictionary<Tuple<Type, string>, MethodInfo> messages = new Dictionary<Tuple<Type, string>, MethodInfo>();
        static int frame;
        static double time;
        internal static string pendingLevel;

        /// <summary>Builds the named scene's objects, as loading it would.</summary>
        public static Action<string> buildScene;

        /// <summary>Set once the game has called Application.Quit.</summary>
        public static bool quit;

        /// <summary>The scene's objects, in the order they were made.</summary>
        public static IReadOnlyList<GameObject> Objects { get { return objects; } }

        internal static void Register(GameObject go)
        {
            objects.Add(go);
        }

        /// <summary>Destroys the current scene's objects and builds the named one; statics stay.</summary>
        public static void Load(string level)
        {
            foreach (var go in objects) go.destroyed = true;
            objects.Clear();
            routines.Clear();
            invokes.Clear();
            doomed.Clear();
            contacts.Clear();
            buildScene(level);
        }

        /// <summary>Reports that a's collider entered b's trigger, for the next frame.</summary>
        public static void Contact(GameObject a, GameObject b)
        {
            contacts.Add(Tuple.Create(a, b));
        }

        /// <summary>Runs one frame of the given step.</summary>
        public static void Frame(float step)
        {
            frame++;
            time += step;
            Time.deltaTime = step;
            foreach (var go in objects.ToArray())
            {
                Animation a = go.animation;
                if (a == null) continue;
                bool on = go.activeInHierarchy;
                if (on && !a.wasActive && a.defaultClip != null) a.Play(a.defaultClip);
                a.wasActive = on;
            }
            foreach (var b in Scripts())
            {
                if (b.started || !b.gameObject.activeInHierarchy) continue;
                // Awake is sent here, at the start of the first frame in which the object is
                // active and just before Start, whereas Unity calls it while loading the scene or
                // inside Instantiate.
                if (!b.awoken)
                {
                    b.awoken = true;
                    Send(b, "Awake");
                }
                b.started = true;
                Send(b, "Start");
            }
            foreach (var c in contacts.ToArray())
            {
                GameObject a = c.Item1, b = c.Item2;
                if (!a.activeInHierarchy || !b.activeInHierarchy || a.collider == null || b.collider == null) continue;
                if (!a.collider.enabled || !b.collider.enabled) continue;
                foreach (var s in b.components.OfType<MonoBehaviour>().ToArray()) Send(s, "OnTriggerEnter", a.collider);
                foreach (var s in a.components.OfType<MonoBehaviour>().ToArray()) Send(s, "OnTriggerEnter", b.collider);
            }
            contacts.Clear();
            foreach (var b in Scripts())
                if (b.started && b.gameObject.activeInHierarchy) Send(b, "Update");
            foreach (var r in routines.ToArray())
            {
                if (!r.owner.gameObject.activeInHierarchy) routines.Remove(r);
                else if (r.frame < frame && time + Epsilon >= r.at) Step(r);
            }
            foreach (var i in invokes.ToArray())
            {
                if (time + Epsilon < i.Item3) continue;
                invokes.Remove(i);
                if (!i.Item1.gameObject.destroyed) Send(i.Item1, i.Item2);
            }
            foreach (var d in doomed.ToArray())
            {
                if (time + Epsilon < d.Item2) continue;
                doomed.Remove(d);
                Remove(d.Item1);
            }
            foreach (var go in objects.ToArray())
                if (go.activeInHierarchy) go.animation?.Advance(step);
            if (pendingLevel != null)
            {
                string level = pendingLevel;
                pendingLevel = null;
                Load(level);
            }
        }

        static MonoBehaviour[] Scripts()
        {
            return objects.SelectMany(go => go.components.OfType<MonoBehaviour>()).ToArray();
        }

        /// <summary>Calls a script's message by name, if it has one; one that returns IEnumerator runs as a coroutine.</summary>
        static void Send(MonoBehaviour b, string message, params object[] args)
        {
            var key = Tuple.Create(b.GetType(), message);
            MethodInfo m;
            if (!messages.TryGetValue(key, out m))
                messages[key] = m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null || m.GetParameters().Length != args.Length) return;
            // DoNotWrapExceptions lets a script's exception escape Frame and stop the rest of that
            // frame, whereas Unity logs the exception and goes on with the other scripts.
            if (m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null) is IEnumerator steps) StartCoroutine(b, steps);
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
        {
            var r = new Routine { owner = owner, steps = steps };
            routines.Add(r);
            Step(r);
        }

        static void Step(Routine r)
        {
            if (!r.steps.MoveNext())
            {
                routines.Remove(r);
                return;
            }
            r.frame = frame;
            var wait = r.steps.Current as WaitForSeconds;
            r.at = wait == null ? 0 : time + wait.seconds;
        }

        internal static void Invoke(MonoBehaviour owner, string method, float delay)
        {
            invokes.Add(Tuple.Create(owner, method, time + delay));
        }

        internal static void Destroy(Object obj, float delay)
        {
            // Given a component, this stub schedules that component's whole GameObject for
            // removal, unlike Unity, whose Destroy removes only the component.
            var go = obj as GameObject ?? ((Component)obj).gameObject;
            doomed.Add(Tuple.Create(go, time + delay));
        }

        static void Remove(GameObject go)
        {
            if (go.destroyed) return;
            foreach (var child in go.transform.children.ToArray()) Remove(child.gameObject);
            go.transform.SetParentLocal(null);
            go.destroyed = true;
            objects.Remove(go);
        }

        /// <summary>Copies the original's whole hierarchy, and points the copies' fields into the copy.</summary>
        internal static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = Copy(source, null, map);
            copy.name = source.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (var script in map.Values.OfType<MonoBehaviour>())
                for (Type t = script.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        Object target;
                        if (f.GetValue(script) is Object value && map.TryGetValue(value, out target)) f.SetValue(script, target);
                    }
            return map[original];
        }

        static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name) { active = source.active };
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.SetParentLocal(parent);
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localRotation = source.transform.localRotation;
            foreach (var c in source.components.Skip(1))
            {
                Component k = c.Copy();
                k.gameObject = go;
                go.components.Add(k);
                map[c] = k;
            }
            foreach (var child in source.transform.children.ToArray()) Copy(child.gameObject, go.transform, map);
            return go;
        }
    }
}
