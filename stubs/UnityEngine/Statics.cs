// Stand-in for Unity 3.x's static services (Application, Time, Input, PlayerPrefs, Screen, Debug,
// RenderSettings, Physics): written for this project from the game's calls, no Unity code.
// The host drives Time and Input; Physics tests boxes (the colliders' bounds), nothing moves by it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Holds the engine's global state in static fields that the host sets and advances; Physics
    /// queries only enabled colliders on active live objects.
    /// </summary>
    public static class Application
    {
        public static string loadedLevelName = "";
        public static bool quitRequested;
        public static readonly List<string> openedURLs = new List<string>();
        public static void LoadLevel(string name) { Engine.LoadLevel(name); }
        /// <summary>
        /// Quit only sets quitRequested and logs, where Unity closes the player; OpenURL likewise
        /// records and logs the URL instead of opening it.
        /// </summary>
        public static void Quit() { quitRequested = true; Debug.Log("[application] Quit"); }
        public static void OpenURL(string url) { openedURLs.Add(url); Debug.Log("[application] OpenURL " + url); }
    }

    public static class Time
    {
        public static float time;
        public static float deltaTime;
        public static float timeScale = 1f;
        internal static void Advance(float step)
        {
            deltaTime = step * timeScale;
            time += deltaTime;
        }
    }

    // Buttons, keys and axes that the host presses and releases; Down/Up are true on the frame of the change.
    public static class Input
    {
        static readonly HashSet<string> held = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static void Press(string name) { if (held.Add(name)) down.Add(name); }
        public static void Release(string name) { if (held.Remove(name)) up.Add(name); }
        public static void SetAxis(string name, float value) { axes[name] = value; }
        internal static void EndFrame() { down.Clear(); up.Clear(); }
        internal static void Clear() { held.Clear(); EndFrame(); axes.Clear(); }

        public static bool GetButton(string name) { return held.Contains(name); }
        public static bool GetButtonDown(string name) { return down.Contains(name); }
        public static bool GetButtonUp(string name) { return up.Contains(name); }
        public static bool GetKey(string name) { return held.Contains(name); }
        public static bool GetKeyDown(string name) { return down.Contains(name); }
        public static float GetAxis(string name) { return axes.TryGetValue(name, out float v) ? v : 0f; }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in this dictionary and are lost when the process ends, unlike Unity,
        /// which saves them to disk.
        /// </summary>
        static readonly Dictionary<string, object> store = new Dictionary<string, object>();
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { return store.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static void SetString(string key, string value) { store[key] = value; }
        public static int GetInt(string key, int defaultValue) { return store.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static void SetInt(string key, int value) { store[key] = value; }
        public static void DeleteAll() { store.Clear(); }
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed value, unlike Unity, where it is the current screen's width.
        /// </summary>
        public static int width = 1024;
        public static bool showCursor = true;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogException(Exception e) { Console.WriteLine(e); }
    }

    public static class RenderSettings
    {
        public static bool fog;
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public Vector3 normal;
        public float distance;
        public Collider collider;
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    public static class Physics
    {
        static readonly HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();

        static IEnumerable<Collider> Colliders()
        {
            return Engine.Live().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents(typeof(Collider)).Cast<Collider>()).Where(c => c.enabled);
        }
        // The nearest collider box along the ray (slab test), with the face's normal.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
        {
            hitInfo = new RaycastHit();
            Vector3 d = direction.normalized;
            bool found = false;
            foreach (Collider c in Colliders())
            {
                Bounds b = c.bounds;
                float near = float.NegativeInfinity, far = float.PositiveInfinity;
                int axis = 0; bool miss = false;
                for (int i = 0; i < 3 && !miss; i++)
                {
                    if (Mathf.Abs(d[i]) < 1e-8f) { miss = origin[i] < b.min[i] || origin[i] > b.max[i]; continue; }
                    float t1 = (b.min[i] - origin[i]) / d[i], t2 = (b.max[i] - origin[i]) / d[i];
                    if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
                    if (t1 > near) { near = t1; axis = i; }
                    far = Mathf.Min(far, t2);
                    miss = near > far;
                }
                if (miss || far < 0f) continue;
                // A ray starting inside a box hits it at distance zero here, unlike Unity, which
                // ignores colliders that contain the origin.
                float at = Mathf.Max(near, 0f);
                if (at > distance || (found && at >= hitInfo.distance)) continue;
                Vector3 normal = Vector3.zero;
                normal[axis] = d[axis] > 0 ? -1f : 1f;
                hitInfo = new RaycastHit { point = origin + d * at, normal = normal, distance = at, collider = c };
                found = true;
            }
            return found;
        }
        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            return Colliders().Where(c => (c.bounds.ClosestPoint(position) - position).sqrMagnitude <= radius * radius).ToArray();
        }
        public static void IgnoreCollision(Collider a, Collider b) { ignored.Add((a, b)); ignored.Add((b, a)); }
    }
}
