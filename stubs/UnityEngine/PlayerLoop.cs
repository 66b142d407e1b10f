// Stand-in for the Unity engine's player loop: the level registry and loading, the frame (Awake,
// Start, FixedUpdate with rigidbody integration, Update, OnAnimatorIK, LateUpdate, destroys, input),
// the physics events that the host reports, and the relaunch. Used by the example and the tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>Marks a stand-in type whose static state outlives a relaunch (saved data, host choices).</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class KeptOnRelaunchAttribute : Attribute { }

    [KeptOnRelaunch]
    public static class PlayerLoop
    {
        public const float FixedStep = 0.02f;

        static readonly List<(string name, Action build)> levels = new List<(string, Action)>();
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Component> components = new List<Component>();
        static readonly List<(Object target, float at)> destroys = new List<(Object, float)>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static readonly List<Action> later = new List<Action>();
        static List<(FieldInfo field, object value)> statics;
        static int pendingLevel = -1;
        static double fixedTime;

        internal static bool Building { get; private set; }
        internal static bool InFixedStep { get; private set; }
        public static int LoadedLevel { get; private set; } = -1;
        public static string LoadedLevelName => LoadedLevel < 0 ? "" : levels[LoadedLevel].name;

        /// <summary>Every live object, in the order of creation.</summary>
        public static IEnumerable<GameObject> Objects => objects.Where(g => !g.destroyed);

        public static void RegisterLevel(string name, Action build)
        {
            levels.RemoveAll(l => l.name == name);
            levels.Add((name, build));
        }

        internal static void RequestLoad(string name) => RequestLoad(levels.FindIndex(l => l.name == name));
        internal static void RequestLoad(int index)
        {
            if (index < 0 || index >= levels.Count) Debug.LogError("Level not registered: " + index);
            else pendingLevel = index;
        }

        /// <summary>A new start of the program: statics back to their first values, PlayerPrefs kept, level 0 loaded.</summary>
        public static void Launch()
        {
            if (statics == null) statics = SnapshotStatics();
            else
                foreach (var (field, value) in statics) field.SetValue(null, Fresh(value));
            foreach (GameObject g in objects) g.destroyed = true;
            objects.Clear();
            components.Clear();
            destroys.Clear();
            later.Clear();
            fixedTime = 0;
            LoadedLevel = -1;
            pendingLevel = 0;
            Frame();
        }

        static List<(FieldInfo, object)> SnapshotStatics()
        {
            var list = new List<(FieldInfo, object)>();
            // The game's scripts (Assembly-CSharp) may not be loaded yet before their level is built.
            var assemblies = new[] { typeof(PlayerLoop).Assembly, Assembly.Load("Assembly-CSharp") };
            foreach (Type t in assemblies.SelectMany(a => a.GetTypes()))
            {
                if (t.IsGenericTypeDefinition || t.Name.StartsWith("<") || t.GetCustomAttribute<KeptOnRelaunchAttribute>() != null) continue;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsLiteral && !f.IsInitOnly) list.Add((f, f.GetValue(null)));
            }
            return list;
        }

        static object Fresh(object value) =>
            value is Array a ? a.Clone() : value is ICollection ? Activator.CreateInstance(value.GetType()) : value;

        /// <summary>Runs an outside service's answer at the start of the next frame, as a callback would come.</summary>
        internal static void Later(Action action) => later.Add(action);

        public static void Frame()
        {
            if (pendingLevel >= 0) Load();
            foreach (Action action in later.ToList()) { later.Remove(action); action(); }

            foreach (Behaviour b in Runnable())
                if (!b.started) { b.started = true; Send(b, "Start"); }

            // Each frame adds one scaled fixed step, so at timeScale 1 every frame runs exactly
            // one FixedUpdate; Unity runs as many as the real elapsed time calls for.
            fixedTime += FixedStep * Time.timeScale;
            while (fixedTime >= FixedStep - 1e-6)
            {
                fixedTime -= FixedStep;
                InFixedStep = true;
                foreach (Behaviour b in Runnable()) Send(b, "FixedUpdate");
                foreach (Rigidbody body in components.OfType<Rigidbody>().Where(r => !r.IsDestroyed && r.gameObject.activeInHierarchy).ToList())
                    body.Step(FixedStep);
                InFixedStep = false;
            }

            foreach (Behaviour b in Runnable()) Send(b, "Update");
            foreach (Behaviour b in Runnable())
                if (b.GetComponent<Animator>() != null) Send(b, "OnAnimatorIK", 0);
            foreach (Behaviour b in Runnable()) Send(b, "LateUpdate");

            float now = Time.time;
            foreach (var d in destroys.Where(d => d.at <= now + 1e-4f).ToList())
            {
                destroys.RemoveAll(e => ReferenceEquals(e.target, d.target));
                DestroyNow(d.target);
            }
            Time.Advance();
            Input.Advance();
        }

        static List<Behaviour> Runnable() =>
            components.OfType<Behaviour>().Where(b => !b.IsDestroyed && b.awakened && b.enabled && b.gameObject.activeInHierarchy).ToList();

        static void Load()
        {
            int index = pendingLevel;
            pendingLevel = -1;
            foreach (GameObject g in objects.Where(g => !g.destroyed && g.transform.parent is null).ToList()) DestroyNow(g);
            objects.Clear();
            components.Clear();
            destroys.Clear();
            LoadedLevel = index;
            Building = true;
            try { levels[index].build(); }
            finally { Building = false; }
            foreach (GameObject g in objects.Where(g => g.transform.parent is null).ToList()) AwakeTree(g);
            foreach (Behaviour b in components.OfType<Behaviour>().Where(b => b.awakened).ToList())
                Send(b, "OnLevelWasLoaded", index);
        }

        internal static void Register(GameObject g) => objects.Add(g);
        internal static void Register(Component c) => components.Add(c);

        internal static void AwakeTree(GameObject g)
        {
            if (Building || !g.activeInHierarchy) return;
            foreach (Component c in g.components.ToList()) AwakeComponent(c);
            foreach (Transform child in g.transform.children.ToList()) AwakeTree(child.gameObject);
        }

        internal static void AwakeComponent(Component c)
        {
            if (c is Behaviour b && !b.awakened)
            {
                b.awakened = true;
                Send(b, "Awake");
            }
        }

        internal static void ScheduleDestroy(Object target, float delay)
        {
            int i = destroys.FindIndex(d => ReferenceEquals(d.target, target));
            if (i < 0) destroys.Add((target, Time.time + delay));
            else destroys[i] = (target, Math.Min(destroys[i].at, Time.time + delay));
        }

        static void DestroyNow(Object target)
        {
            if (target.destroyed) return;
            if (target is GameObject g)
            {
                foreach (Transform child in g.transform.children.ToList()) DestroyNow(child.gameObject);
                foreach (Component c in g.components.ToList()) DestroyNow(c);
                g.destroyed = true;
                g.transform.parent?.children.Remove(g.transform);
                objects.Remove(g);
            }
            else if (target is Component c)
            {
                if (c is Behaviour b && b.awakened) Send(b, "OnDestroy");
                c.destroyed = true;
                if (c is not Transform) c.gameObject.components.Remove(c);
                components.Remove(c);
            }
            else target.destroyed = true;
        }

        /// <summary>Sends a message by name to one behaviour; an exception is written to standard error.</summary>
        public static void Send(Behaviour target, string message, params object[] args)
        {
            MethodInfo m = FindMessage(target.GetType(), message);
            if (m == null) return;
            try { m.Invoke(target, m.GetParameters().Length == 0 ? null : args); }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine($"{e.InnerException.GetType().Name} in {target.GetType().Name}.{message} on {target.name}: {e.InnerException.Message}");
            }
        }

        /// <summary>Sends a message to every awakened script of an active object.</summary>
        public static void SendToObject(GameObject g, string message, params object[] args)
        {
            foreach (Behaviour b in g.components.OfType<Behaviour>().Where(b => b.awakened).ToList())
                if (!b.IsDestroyed && g.activeInHierarchy) Send(b, message, args);
        }

        static MethodInfo FindMessage(Type type, string name)
        {
            if (messages.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
            return messages[(type, name)] = found;
        }

        static Collider ColliderOf(GameObject g) => g.GetComponent<Collider>() ?? g.GetComponentInChildren<Collider>();

        /// <summary>An object and, where a parent carries the rigidbody, that parent too: both hear its physics events.</summary>
        static IEnumerable<GameObject> Listeners(GameObject g)
        {
            yield return g;
            for (Transform t = g.transform.parent; t != null; t = t.parent)
                if (t.GetComponent<Rigidbody>() != null) { yield return t.gameObject; yield break; }
        }

        /// <summary>
        /// A trigger event between two objects ("OnTriggerEnter", "OnTriggerStay" or "OnTriggerExit"):
        /// each side's scripts get the other's collider. Enter and stay need both active with enabled colliders.
        /// </summary>
        public static bool Trigger(string message, GameObject a, GameObject b)
        {
            Collider ca = ColliderOf(a), cb = ColliderOf(b);
            if (!a.activeInHierarchy || !b.activeInHierarchy || ca == null || cb == null) return false;
            if (message != "OnTriggerExit" && (!ca.enabled || !cb.enabled)) return false;
            foreach (GameObject g in Listeners(b)) SendToObject(g, message, ca);
            foreach (GameObject g in Listeners(a)) SendToObject(g, message, cb);
            return true;
        }

        /// <summary>A collision between two objects: each side's scripts get OnCollisionEnter with the other.</summary>
        public static bool Collide(GameObject a, GameObject b)
        {
            if (!a.activeInHierarchy || !b.activeInHierarchy) return false;
            Collider ca = ColliderOf(a), cb = ColliderOf(b);
            // The contact point is the midpoint of the two objects' positions in this stub; Unity
            // reports where the colliders touch.
            Vector3 point = (a.transform.position + b.transform.position) / 2;
            foreach (GameObject g in Listeners(a)) SendToObject(g, "OnCollisionEnter", new Collision(Root(b), cb, ca, point));
            foreach (GameObject g in Listeners(b)) SendToObject(g, "OnCollisionEnter", new Collision(Root(a), ca, cb, point));
            return true;
        }

        /// <summary>The object a collision names: the one carrying the rigidbody, as in Unity.</summary>
        static GameObject Root(GameObject g) => Listeners(g).Last();
    }

    public static class Application
    {
        public static void LoadLevel(string name) => PlayerLoop.RequestLoad(name);
        public static void LoadLevel(int index) => PlayerLoop.RequestLoad(index);
        public static int loadedLevel => PlayerLoop.LoadedLevel;
        public static string loadedLevelName => PlayerLoop.LoadedLevelName;
    }

    public static class Time
    {
        static float scale = 1f;
        static float now;

        public static float timeScale { get => scale; set => scale = value; }
        /// <summary>
        /// Each frame counts as one fixed step of scaled time here, 0.02 at timeScale 1; Unity
        /// measures the time the last frame took.
        /// </summary>
        public static float deltaTime => PlayerLoop.InFixedStep ? PlayerLoop.FixedStep : PlayerLoop.FixedStep * scale;
        /// <summary>Scaled seconds since the launch.</summary>
        public static float time => now;

        internal static void Advance() => now += PlayerLoop.FixedStep * scale;
    }

    public static class Screen
    {
        /// <summary>
        /// The size is fixed at 1280 by 720 in this stub; Unity reports the actual screen or window
        /// size.
        /// </summary>
        public static int width => 1280;
        public static int height => 720;
    }

    public static class QualitySettings
    {
        static int level = 2;
        /// <summary>
        /// The flag is ignored and only the index is stored here; Unity also applies the chosen
        /// level's settings.
        /// </summary>
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) => level = index;
        public static int GetQualityLevel() => level;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine(message);
        /// <summary>
        /// Nothing is drawn in this stub; Unity draws the line in the editor.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }
}
