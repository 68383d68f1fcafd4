// Stand-in for the Unity engine's services: time, input, screen, saved prefs, application, log, physics
// and the device's Java side. The host sets what the device would (input, screen, the prefs file).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public enum KeyCode { Escape = 27 }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        /// <summary>This frame's touches, set by the host.</summary>
        public static Touch[] touches { get; set; } = new Touch[0];
        public static int touchCount { get { return touches.Length; } }
        public static Vector3 acceleration { get; set; }

        /// <summary>The keys pressed on this frame, set by the host.</summary>
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        public static Touch GetTouch(int index) { return touches[index]; }
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
    }

    public static class Screen
    {
        /// <summary>
        /// Starts at 1280 by 720 and can be assigned, where Unity's Screen.width and height report
        /// the real display and are read-only.
        /// </summary>
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
    }

    /// <summary>Saved values, kept in a file whose path the host sets, one "key=value" a line.</summary>
    public static class PlayerPrefs
    {
        static string file;
        static readonly SortedDictionary<string, int> values = new SortedDictionary<string, int>();

        public static string path
        {
            get { return file; }
            set
            {
                file = value;
                values.Clear();
                if (!File.Exists(file)) return;
                foreach (var line in File.ReadAllLines(file))
                {
                    int cut = line.LastIndexOf('=');
                    if (cut > 0) values[line.Substring(0, cut)] = int.Parse(line.Substring(cut + 1));
                }
            }
        }

        public static IReadOnlyDictionary<string, int> all { get { return values; } }

        public static int GetInt(string key, int defaultValue = 0)
        {
            int value;
            return values.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
            // Rewrites the whole file on every call, where Unity keeps the value in memory until
            // PlayerPrefs.Save or quitting writes it out.
            if (file != null) File.WriteAllLines(file, values.Select(v => v.Key + "=" + v.Value));
        }
    }

    public static class Application
    {
        public static void LoadLevel(string name) { Host.pendingLevel = name; }
        public static void Quit() { Host.quit = true; }
        /// <summary>
        /// Only prints the address to standard output, where Unity hands it to the system to open.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("open " + url); }
    }

    /// <summary>The device log: standard error, so that standard output is left for the screen.</summary>
    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    public static class Physics
    {
        /// <summary>Finds the nearest enabled collider box of an active object that the ray meets.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = new RaycastHit { distance = float.MaxValue };
            foreach (var go in Host.Objects)
            {
                Collider c = go.collider;
                if (c == null || !c.enabled || !go.activeInHierarchy) continue;
                // Each collider is treated as a box of its size centred on its object's world
                // position and aligned with the world axes whatever the rotation, where Unity
                // tests the real collider shape.
                Vector3 lo = go.transform.position - c.size * 0.5f, hi = go.transform.position + c.size * 0.5f;
                float near = 0, far = float.MaxValue;
                float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
                float[] a = { lo.x, lo.y, lo.z }, b = { hi.x, hi.y, hi.z };
                for (int i = 0; i < 3 && near <= far; i++)
                {
                    if (d[i] == 0)
                    {
                        if (o[i] < a[i] || o[i] > b[i]) far = -1;
                        continue;
                    }
                    float t1 = (a[i] - o[i]) / d[i], t2 = (b[i] - o[i]) / d[i];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (near <= far && near < hit.distance) hit = new RaycastHit { collider = c, distance = near };
            }
            return hit.collider != null;
        }
    }

    /// <summary>Stand-in for the device's Java side: calls go to the device log.</summary>
    public class AndroidJavaObject : IDisposable
    {
        readonly string javaName;

        public AndroidJavaObject(string className) { javaName = className; }

        public T GetStatic<T>(string fieldName) { return (T)(object)new AndroidJavaObject(javaName + "." + fieldName); }

        public void Call(string methodName, params object[] args) { Debug.Log("java: " + javaName + "." + methodName + "()"); }

        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
