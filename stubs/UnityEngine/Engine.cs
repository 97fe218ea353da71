// Stand-in for the Unity 3.x player loop: what the host (examples/Play, the tests) drives in place of
// Unity. It keeps the live objects, runs Awake/Main/Start/FixedUpdate/Update/coroutines/LateUpdate each
// frame, delivers messages by name, copies objects for Instantiate, destroys them and loads levels
// with the builders the host registers. Written for this project, no Unity code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static string pendingLevel;
        static int building;
        public static int frameCount;

        // The host's part: what builds each level, and one call per frame.
        public static void RegisterLevel(string name, Action builder) { levels[name] = builder; }
        public static void Step(float deltaTime)
        {
            frameCount++;
            Time.Advance(deltaTime);
            foreach (MonoBehaviour b in Behaviours().Where(b => !b.started).ToList())
                if (Alive(b)) { b.started = true; Call(b, "Start", null); }
            // FixedUpdate runs exactly once per Step whatever deltaTime is, unlike Unity, which
            // runs it as many times as the fixed timestep fits into the elapsed time.
            foreach (MonoBehaviour b in Behaviours()) if (Alive(b) && b.enabled && b.started) Call(b, "FixedUpdate", null);
            foreach (MonoBehaviour b in Behaviours()) if (Alive(b) && b.enabled && b.started) Call(b, "Update", null);
            foreach (Coroutine c in coroutines.ToList()) if (!c.done && c.Ready()) c.Step();
            coroutines.RemoveAll(c => c.done);
            foreach (MonoBehaviour b in Behaviours()) if (Alive(b) && b.enabled && b.started) Call(b, "LateUpdate", null);
            foreach (var d in doomed.Where(d => d.Value <= Time.time).ToList()) { doomed.Remove(d); DestroyNow(d.Key); }
            Input.EndFrame();
            if (pendingLevel != null) { string level = pendingLevel; pendingLevel = null; LoadLevelNow(level); }
        }
        public static void Run(float seconds, float deltaTime = 0.02f)
        {
            for (float t = 0; t < seconds; t += deltaTime) Step(deltaTime);
        }
        // Builds objects as a level does: their Awake and Main come when the builder is done.
        public static void Build(Action builder)
        {
            building++;
            try { builder(); } finally { building--; }
            if (building == 0) foreach (GameObject go in objects.ToList()) if (go.activeInHierarchy) Awaken(go);
        }
        public static void Reset()
        {
            foreach (GameObject go in objects.ToList()) DestroyNow(go);
            objects.Clear(); coroutines.Clear(); doomed.Clear(); pendingLevel = null;
            Time.time = 0f; Time.timeScale = 1f; Time.deltaTime = 0f;
            Application.loadedLevelName = ""; Application.quitRequested = false; Application.openedURLs.Clear();
            PlayerPrefs.DeleteAll(); Input.Clear();
        }

        internal static void LoadLevel(string name) { pendingLevel = name; }
        static void LoadLevelNow(string name)
        {
            foreach (GameObject go in objects.ToList()) if (!go.transform.root.gameObject.keep) DestroyNow(go);
            coroutines.RemoveAll(c => c.owner.destroyed);
            Application.loadedLevelName = name;
            Debug.Log("[level] " + name);
            // No OnLevelWasLoaded message is sent after the new level is built, unlike Unity.
            Build(levels.TryGetValue(name, out Action builder) ? builder : () => { });
        }

        internal static void Register(GameObject go) { objects.Add(go); }
        internal static IEnumerable<GameObject> Live() { return objects.Where(g => !g.destroyed).ToList(); }
        internal static IEnumerable<GameObject> Tree(GameObject root)
        {
            yield return root;
            foreach (Transform child in root.transform) foreach (GameObject g in Tree(child.gameObject)) yield return g;
        }
        static IEnumerable<MonoBehaviour> Behaviours()
        {
            return objects.Where(g => !g.destroyed && g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.awoken).ToList();
        }
        static bool Alive(MonoBehaviour b) { return !b.destroyed && !b.gameObject.destroyed && b.gameObject.activeInHierarchy; }

        internal static void Awaken(GameObject go)
        {
            if (building > 0) return;
            foreach (GameObject g in Tree(go).ToList())
            {
                if (!g.activeInHierarchy) continue;
                foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToList())
                {
                    b.awoken = true;
                    Call(b, "Awake", null);
                    Call(b, "Main", null);
                }
            }
        }

        internal static MethodInfo Message(Type type, string name)
        {
            if (messages.TryGetValue((type, name), out MethodInfo m)) return m;
            for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
            return messages[(type, name)] = m;
        }
        // Calls a message method by name; an IEnumerator result runs as a coroutine. False when none is there.
        static bool Call(MonoBehaviour b, string name, object value)
        {
            MethodInfo m = Message(b.GetType(), name);
            if (m == null) return false;
            object[] args = m.GetParameters().Length == 0 ? new object[0] : new[] { Convert(value, m.GetParameters()[0].ParameterType) };
            object result;
            try { result = m.Invoke(b, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return true; }
            if (result is IEnumerator routine) b.StartCoroutine(routine);
            return true;
        }
        internal static bool Send(GameObject go, string name, object value)
        {
            bool any = false;
            if (go.destroyed || !go.activeInHierarchy) return false;
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
                if (!b.destroyed) any |= Call(b, name, value);
            return any;
        }
        internal static object Convert(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value)) return value;
            if (value is IConvertible && (type.IsPrimitive || type == typeof(string))) return System.Convert.ChangeType(value, type);
            return value;
        }
        internal static Type FindType(string name)
        {
            return AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => { try { return a.GetTypes(); } catch { return new Type[0]; } })
                .First(t => t.Name == name && typeof(Component).IsAssignableFrom(t));
        }

        internal static void QueueDestroy(Object obj, float at) { doomed.Add(new KeyValuePair<Object, float>(obj, at)); }
        internal static void DestroyNow(Object obj)
        {
            // Destroying sends no OnDisable or OnDestroy, which Unity calls on each behaviour
            // being destroyed.
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform) DestroyNow(child.gameObject);
                foreach (Component c in go.components) c.destroyed = true;
                go.destroyed = true;
                go.transform.SetParentLocal(null);
                objects.Remove(go);
            }
            else
            {
                obj.destroyed = true;
                if (obj is Component c) c.gameObject.components.Remove(c);
            }
        }

        // Instantiate: copies the tree with its components' fields; references into the tree point at the copies.
        internal static Object Copy(Object original, Vector3? position, Quaternion? rotation)
        {
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            // Anything other than a GameObject or Component comes back uncloned, unlike Unity,
            // which also copies assets such as materials.
            if (source == null) return original;
            var map = new Dictionary<object, object>();
            building++;
            GameObject copy;
            try { copy = CopyTree(source, null, map); }
            finally { building--; }
            copy.name = source.name + "(Clone)";
            if (position.HasValue) copy.transform.position = position.Value;
            if (rotation.HasValue) copy.transform.rotation = rotation.Value;
            foreach (object c in map.Values.ToList()) if (c is Component comp) Remap(comp, map);
            copy.active = true;
            Awaken(copy);
            return (Object)map[original];
        }
        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<object, object> map)
        {
            var go = new GameObject(source.name) { tag = source.tag };
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.SetParentLocal(parent);
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localRotation = source.transform.localRotation;
            go.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components.Where(c => !(c is Transform)))
            {
                var clone = (Component)Activator.CreateInstance(c.GetType(), true);
                // Field values are copied as they stand, so an array or list field is shared by
                // original and clone, whereas Unity's serialization gives the clone its own.
                foreach (FieldInfo f in Fields(c.GetType())) f.SetValue(clone, f.GetValue(c));
                foreach (PropertyInfo p in c.GetType().GetProperties().Where(p => p.Name == "enabled" && p.CanWrite)) p.SetValue(clone, p.GetValue(c));
                if (clone is MonoBehaviour mb) { mb.awoken = false; mb.started = false; }
                go.Attach(clone);
                map[c] = clone;
            }
            foreach (Transform child in source.transform) CopyTree(child.gameObject, go.transform, map);
            return go;
        }
        static IEnumerable<FieldInfo> Fields(Type type)
        {
            for (Type t = type; t != null && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsInitOnly && (t.Assembly == typeof(Engine).Assembly || f.IsPublic || f.IsDefined(typeof(SerializeField))))
                        yield return f;
        }
        static void Remap(Component c, Dictionary<object, object> map)
        {
            foreach (FieldInfo f in Fields(c.GetType()))
                if (f.GetValue(c) is object v && map.TryGetValue(v, out object copy)) f.SetValue(c, copy);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }
}
