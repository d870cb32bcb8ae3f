// Stand-in for the Unity engine's player loop: scenes, frames in simulated time (1/60 s each),
// script messages, coroutines, tweens, trigger contacts between box colliders, and key input.
// The host registers how each scene is built and drives the frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Time
    {
        internal static long frame;
        internal static double time => frame / 60.0;
        public static float deltaTime => 1f / 60;
    }

    public enum KeyCode { A, D, Escape }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>();
        public static bool GetKey(KeyCode key) => held.Contains(key);
        /// <summary>True only in the frame after the key went down.</summary>
        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);

        /// <summary>Fed by the host.</summary>
        public static void SetKey(KeyCode key, bool down)
        {
            if (!down) held.Remove(key);
            else if (held.Add(key)) pressed.Add(key);
        }
        internal static void EndFrame() => pressed.Clear();
    }

    public class Collider2D : Behaviour
    {
        /// <summary>A box of this size, centred on its object.</summary>
        public Vector2 size;
    }

    public static class Engine
    {
        /// <summary>The objects of the loaded scene, in the order they were made.</summary>
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<DG.Tweening.Tweener> tweens = new List<DG.Tweening.Tweener>();
        /// <summary>What the player would hear or see happen: "scene N" and "sound CLIP" lines.</summary>
        public static readonly List<string> log = new List<string>();
        /// <summary>Set by Application.Quit.</summary>
        public static bool quit;
        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();
        static int pending = -1;

        public static void Register(int index, Action build) => scenes[index] = build;
        internal static void RequestLoad(int index) => pending = index;

        /// <summary>Drops the loaded scene, builds scene index and wakes its scripts.</summary>
        public static void LoadScene(int index)
        {
            objects.Clear();
            coroutines.Clear();
            tweens.Clear();
            contacts.Clear();
            pending = -1;
            scenes[index]();
            log.Add("scene " + index);
            Wake();
        }

        static List<MonoBehaviour> Scripts(IEnumerable<GameObject> among) =>
            among.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        /// <summary>Awake on each script of an active object that has not had it yet.</summary>
        internal static void Wake(IEnumerable<GameObject> among = null) => Wake(Scripts((among ?? objects).ToList()));

        static void Wake(List<MonoBehaviour> scripts)
        {
            foreach (MonoBehaviour m in scripts)
                if (!m.awoken)
                {
                    m.awoken = true;
                    Call(m, "Awake");
                }
        }

        static MethodInfo Method(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out MethodInfo mi))
                methods[(type, name)] = mi = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return mi;
        }

        static void Call(MonoBehaviour m, string name, params object[] args) =>
            Method(m.GetType(), name)?.Invoke(m, BindingFlags.DoNotWrapExceptions, null, args, null);

        /// <summary>Sends a message to every script of the scene's active objects.</summary>
        public static void Send(string message, params object[] args)
        {
            foreach (MonoBehaviour m in Scripts(objects))
                Call(m, message, args);
        }

        /// <summary>One frame: Awake and Start where due, contacts, Update, coroutines, tweens, and a
        /// requested scene load at its end.</summary>
        public static void Step()
        {
            Time.frame++;
            List<MonoBehaviour> scripts = Scripts(objects);
            Wake(scripts);
            scripts.RemoveAll(m => !m.enabled);
            foreach (MonoBehaviour m in scripts)
                if (!m.started)
                {
                    m.started = true;
                    Call(m, "Start");
                }
            Contacts();
            foreach (MonoBehaviour m in scripts)
                if (m.enabled && m.gameObject.activeInHierarchy)
                    Call(m, "Update");
            foreach (Coroutine c in coroutines.ToList())
                if (!c.done && Time.time + 1e-9 >= c.resumeAt)
                    c.Advance();
            coroutines.RemoveAll(c => c.done);
            foreach (DG.Tweening.Tweener t in tweens.ToList())
                t.Tick(Time.deltaTime);
            tweens.RemoveAll(t => t.done);
            Input.EndFrame();
            if (pending >= 0) LoadScene(pending);
        }

        static bool Listens(GameObject o) => o.components.Any(c => c is MonoBehaviour &&
            (Method(c.GetType(), "OnTriggerEnter2D") ?? Method(c.GetType(), "OnTriggerExit2D")) != null);

        static void Contacts()
        {
            var boxes = new List<(Collider2D c, bool listens, Vector3 min, Vector3 max)>();
            foreach (GameObject o in objects)
                if (o.activeInHierarchy)
                    foreach (Collider2D c in o.components.OfType<Collider2D>().Where(c => c.enabled))
                    {
                        Vector3 half = (Vector3)c.size * 0.5f, p = o.transform.position;
                        boxes.Add((c, Listens(o), p - half, p + half));
                    }
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < boxes.Count; i++)
                if (boxes[i].listens)
                    for (int j = 0; j < boxes.Count; j++)
                        if (j != i && (j > i || !boxes[j].listens) && boxes[i].min.x < boxes[j].max.x && boxes[j].min.x < boxes[i].max.x
                            && boxes[i].min.y < boxes[j].max.y && boxes[j].min.y < boxes[i].max.y)
                            now.Add(j > i ? (boxes[i].c, boxes[j].c) : (boxes[j].c, boxes[i].c));
            foreach (var (a, b) in now.Where(p => !contacts.Contains(p)).ToList())
                Touch("OnTriggerEnter2D", a, b);
            foreach (var (a, b) in contacts.Where(p => !now.Contains(p)).ToList())
                Touch("OnTriggerExit2D", a, b);
            contacts = now;
        }

        static void Touch(string message, Collider2D a, Collider2D b)
        {
            foreach (var (self, other) in new[] { (a, b), (b, a) })
                if (self.gameObject.activeInHierarchy)
                    foreach (MonoBehaviour m in self.gameObject.components.OfType<MonoBehaviour>().ToList())
                        Call(m, message, other);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Loads scene index at the end of the frame.</summary>
        public static void LoadScene(int index) => Engine.RequestLoad(index);
    }
}
