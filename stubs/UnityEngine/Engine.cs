// Stand-in for the Unity engine's player loop and its static services: Time, Random, PlayerPrefs,
// Application's scene loading, coroutines with WaitForSeconds, and trigger messages between
// overlapping 2D colliders. Engine is the stand-in's own: the host registers its scene builders
// there and runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 1 / 60f;

        /// <summary>Scene builders by index, each with its scene's name.</summary>
        public static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        public static string sceneName;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> doomed = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static bool building;
        static int pendingScene = -1;
        static AsyncOperation pendingLoad;

        internal class Coroutine
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public double until;
        }

        /// <summary>The active objects of the scene, in the order they were made.</summary>
        public static IEnumerable<GameObject> Scene => objects.Where(g => g.inScene && g.activeInHierarchy).ToList();

        public static void Load(int index)
        {
            foreach (GameObject go in objects.Where(g => g.transform.parent == null && !g.kept).ToList()) Kill(go);
            touching.Clear();
            sceneName = scenes[index].name;
            building = true;
            scenes[index].build();
            building = false;
            foreach (GameObject go in objects.Where(g => g.transform.parent == null).ToList()) Wake(go);
            StartAll();
        }

        /// <summary>Start, before the first Update; here at once, so the new scene is shown started.</summary>
        static List<MonoBehaviour> StartAll()
        {
            var behaviours = Scene.SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(Running).ToList();
            foreach (MonoBehaviour m in behaviours.Where(m => !m.started))
            {
                m.started = true;
                Send(m, "Start");
            }
            return behaviours;
        }

        internal static void Request(int index, AsyncOperation operation = null)
        {
            pendingScene = index;
            pendingLoad = operation;
        }

        /// <summary>Calls Awake on the active, not yet awoken behaviours in and under go.</summary>
        internal static void Wake(GameObject go)
        {
            if (building || !go.inScene || !go.activeInHierarchy) return;
            foreach (MonoBehaviour m in go.components.OfType<MonoBehaviour>().Where(m => !m.awoken).ToList())
            {
                m.awoken = true;
                Send(m, "Awake");
            }
            foreach (Transform child in go.transform.children.ToList()) Wake(child.gameObject);
        }

        static void Send(MonoBehaviour target, string message, params object[] args) =>
            target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, args);

        static bool Running(Behaviour b) => b.enabled && !b.destroyed && b.gameObject.inScene && b.gameObject.activeInHierarchy;

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--) Frame();
        }

        public static void Frame()
        {
            // Each frame is a fixed 1/60 s times timeScale, unlike Unity, where deltaTime follows
            // the real frame time.
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.time = (float)(Time.elapsed += Time.deltaTime);
            foreach (MonoBehaviour m in StartAll().Where(Running)) Send(m, "Update");

            coroutines.RemoveAll(c => c.owner.destroyed);
            foreach (Coroutine c in coroutines.Where(c => Running(c.owner) && Time.elapsed >= c.until).ToList()) Step(c);

            // Triggers are checked after Update and coroutines, unlike Unity, which runs 2D
            // physics before Update.
            var colliders = Scene.SelectMany(g => g.components.OfType<Collider2D>()).Where(Running).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    if (!a.bounds.Intersects(b.bounds)) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    // Any two overlapping running colliders get OnTriggerEnter2D, once until they
                    // part; unlike Unity, no Rigidbody2D or isTrigger is needed, and no stay or
                    // exit message is sent.
                    Trigger(a, b);
                    Trigger(b, a);
                }
            }
            touching = now;

            foreach (GameObject go in doomed.ToList()) Kill(go);
            doomed.Clear();

            if (pendingScene >= 0)
            {
                int index = pendingScene;
                pendingScene = -1;
                Load(index);
                if (pendingLoad != null) pendingLoad.isDone = true;
            }
        }

        static void Trigger(Collider2D self, Collider2D other)
        {
            foreach (MonoBehaviour m in self.gameObject.components.OfType<MonoBehaviour>().ToList()) Send(m, "OnTriggerEnter2D", other);
        }

        internal static void Step(Coroutine c)
        {
            coroutines.Remove(c);
            if (!c.routine.MoveNext()) return;
            c.until = c.routine.Current is WaitForSeconds wait ? Time.elapsed + wait.seconds : 0;
            coroutines.Add(c);
        }

        static void Kill(GameObject go)
        {
            foreach (Transform child in go.transform.children.ToList()) Kill(child.gameObject);
            go.transform.Attach(null);
            go.destroyed = true;
            go.components.ForEach(c => c.destroyed = true);
            objects.Remove(go);
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        internal static double elapsed;
        public static float timeScale = 1;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>max is excluded.</summary>
        public static int Range(int min, int max) => random.Next(min, max);

        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    /// <summary>Kept in a file in the working directory, read at start and written by Save.</summary>
    public static class PlayerPrefs
    {
        public const string FileName = "PlayerPrefs.txt";
        static readonly Dictionary<string, string> values = File.Exists(FileName)
            ? File.ReadAllLines(FileName).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1])
            : new Dictionary<string, string>();

        public static string GetString(string key, string defaultValue = "") =>
            values.TryGetValue(key, out string value) ? value : defaultValue;

        public static void SetString(string key, string value) => values[key] = value;

        public static void DeleteAll() => values.Clear();

        /// <summary>
        /// Only Save writes the file, whereas Unity also writes PlayerPrefs on quit.
        /// </summary>
        public static void Save() => File.WriteAllLines(FileName, values.Select(p => p.Key + "=" + p.Value));
    }

    public static class Application
    {
        /// <summary>Loads the named scene at the end of the frame.</summary>
        public static void LoadLevel(string name) => Engine.Request(Engine.scenes.FindIndex(s => s.name == name));

        public static AsyncOperation LoadLevelAsync(int index)
        {
            var operation = new AsyncOperation();
            Engine.Request(index, operation);
            return operation;
        }
    }

    public class AsyncOperation
    {
        public bool isDone { get; internal set; }
    }

    /// <summary>Waits in game time, so a time scale of 0 holds it.</summary>
    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }
}
