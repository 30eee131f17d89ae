// Stand-in for the Unity player itself: the frame loop that calls the behaviours' messages, runs
// coroutines, InvokeRepeating and timed Destroys, and loads levels. Host controls for the example
// and the tests: Frame, Run, Reset, LevelLoader.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Advertisements;

namespace UnityEngine
{
    public static class Host
    {
        const double Epsilon = 1e-5;

        sealed class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double resumeAt;
            public int yieldedFrame;
            public bool stopped;
        }

        sealed class Invocation
        {
            public MonoBehaviour owner;
            public string methodName;
            public double due;
            public float rate;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Invocation> invocations = new List<Invocation>();
        static readonly List<(Object target, double due)> destroys = new List<(Object, double)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static double now;
        static int frameCount;
        static bool inFrame;
        static int? levelToLoad;

        /// <summary>Builds level n's objects; called by Application.LoadLevel.</summary>
        public static Action<int> LevelLoader;

        /// <summary>One frame: Start, Update, due coroutines, invokes and destroys, OnGUI, level load, input edges cleared.</summary>
        public static void Frame(float deltaTime = 1 / 60f)
        {
            // Each frame sends only Start, Update and OnGUI, with OnGUI once. Unity also sends
            // FixedUpdate and LateUpdate, and can send OnGUI several times in a frame.
            inFrame = true;
            frameCount++;
            now += deltaTime;
            Time.deltaTime = deltaTime;
            Time.time = (float) now;
            var live = behaviours.ToList();
            foreach (var b in live)
                if (Runs(b) && !b.started)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            foreach (var b in live)
                if (Runs(b) && b.started) Call(b, "Update");
            foreach (var r in routines.ToList())
                if (!r.stopped && frameCount > r.yieldedFrame && now >= r.resumeAt - Epsilon) Step(r);
            invocations.RemoveAll(i => i.owner.destroyed);
            foreach (var i in invocations.ToList())
                while (invocations.Contains(i) && now >= i.due - Epsilon)
                {
                    if (i.rate <= 0) invocations.Remove(i);
                    i.due += i.rate;
                    Call(i.owner, i.methodName);
                }
            foreach (var d in destroys.ToList())
                if (now >= d.due - Epsilon)
                {
                    destroys.Remove(d);
                    DestroyNow(d.target);
                }
            foreach (var b in behaviours.ToList())
                if (Runs(b) && b.started) Call(b, "OnGUI");
            inFrame = false;
            if (levelToLoad is int level)
            {
                levelToLoad = null;
                LoadLevelNow(level);
            }
            Input.EndFrame();
        }

        /// <summary>Frames until that much game time has passed.</summary>
        public static void Run(float seconds, float deltaTime = 1 / 60f)
        {
            var end = now + seconds - Epsilon;
            while (now < end) Frame(deltaTime);
        }

        /// <summary>Destroys every object at once and clears time, input, the level loader, the screen size and the services' records.</summary>
        public static void Reset()
        {
            foreach (var g in objects)
            {
                g.destroyed = true;
                foreach (var c in g.components) c.destroyed = true;
            }
            objects.Clear();
            behaviours.Clear();
            routines.Clear();
            invocations.Clear();
            destroys.Clear();
            now = 0;
            frameCount = 0;
            levelToLoad = null;
            LevelLoader = null;
            Time.time = Time.deltaTime = 0;
            Application.loadedLevel = 0;
            Screen.width = 800;
            Screen.height = 600;
            Input.Clear();
            Social.Clear();
            Advertisement.Clear();
            Upsight.Clear();
        }

        static bool Runs(MonoBehaviour b) => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;

        static MethodInfo Find(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var found)) return found;
            for (var t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
            return methods[(type, name)] = found;
        }

        /// <summary>Calls a message, with the argument when the method takes one; errors are logged, as Unity's console would.</summary>
        internal static void Call(MonoBehaviour b, string name, object value = null)
        {
            var method = Find(b.GetType(), name);
            if (method == null) return;
            try
            {
                var result = method.Invoke(b, method.GetParameters().Length == 0 ? null : new[] { value });
                if (result is IEnumerator routine) StartCoroutine(b, routine);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine($"{b.GetType().Name}.{name}: {e.InnerException}");
            }
        }

        internal static void Enable(GameObject g)
        {
            foreach (var b in g.components.OfType<MonoBehaviour>().ToList()) Enable(b);
        }

        internal static void Enable(MonoBehaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            if (b.enabled) Call(b, "OnEnable");
        }

        internal static void Disable(GameObject g)
        {
            foreach (var b in g.components.OfType<MonoBehaviour>().ToList())
            {
                if (b.enabled) Call(b, "OnDisable");
                StopCoroutines(b);
            }
        }

        static void StopCoroutines(MonoBehaviour b)
        {
            foreach (var r in routines.Where(r => r.owner == b)) r.stopped = true;
            routines.RemoveAll(r => r.owner == b);
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var routine = new Routine { owner = owner, body = body };
            routines.Add(routine);
            Step(routine);
        }

        /// <summary>Runs a coroutine to its next yield: WaitForSeconds resumes that much later, anything else next frame.</summary>
        static void Step(Routine r)
        {
            bool more;
            try
            {
                more = r.body.MoveNext();
            }
            catch (Exception e)
            {
                Console.Error.WriteLine($"{r.owner.GetType().Name} coroutine: {e}");
                more = false;
            }
            if (!more)
            {
                r.stopped = true;
                routines.Remove(r);
                return;
            }
            r.yieldedFrame = frameCount;
            // Any yield other than WaitForSeconds resumes on the next frame, including another
            // coroutine. Unity waits for a yielded coroutine to finish.
            r.resumeAt = now + (r.body.Current is WaitForSeconds wait ? wait.seconds : 0);
        }

        internal static void Invoke(MonoBehaviour owner, string methodName, float time, float rate) =>
            invocations.Add(new Invocation { owner = owner, methodName = methodName, due = now + time, rate = rate });

        internal static void QueueDestroy(Object target, float t) => destroys.Add((target, now + t));

        static void DestroyNow(Object target)
        {
            if (target.destroyed) return;
            if (target is GameObject g) DestroyObject(g);
            else if (target is Component c && !(c is Transform)) DestroyComponent(c);
        }

        static void DestroyObject(GameObject g)
        {
            foreach (var child in g.transform.children.ToList()) DestroyObject(child.gameObject);
            foreach (var c in g.components.ToList()) DestroyComponent(c);
            g.transform.parent = null;
            g.destroyed = true;
            objects.Remove(g);
        }

        static void DestroyComponent(Component c)
        {
            if (c is MonoBehaviour b)
            {
                if (b.enabled && b.gameObject.activeInHierarchy) Call(b, "OnDisable");
                if (b.awoken) Call(b, "OnDestroy");
                StopCoroutines(b);
                behaviours.Remove(b);
            }
            if (!(c is Transform)) c.gameObject.components.Remove(c);
            c.destroyed = true;
        }

        internal static void LoadLevel(int level)
        {
            if (inFrame) levelToLoad = level;
            else LoadLevelNow(level);
        }

        /// <summary>Destroys what DontDestroyOnLoad does not keep, builds the level, then sends OnLevelWasLoaded.</summary>
        static void LoadLevelNow(int level)
        {
            foreach (var g in objects.Where(g => g.transform.parent is null && !g.keptOnLoad).ToList())
                DestroyObject(g);
            Application.loadedLevel = level;
            LevelLoader?.Invoke(level);
            foreach (var b in behaviours.ToList())
                if (!b.destroyed && b.gameObject.activeInHierarchy) Call(b, "OnLevelWasLoaded", level);
        }
    }
}
