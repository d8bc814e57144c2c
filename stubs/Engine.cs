// Stand-in for the Unity player loop: it keeps the scene's objects, runs frames in Unity's
// order (physics, Start, Update, invokes, coroutines, end of frame), finds the scripts'
// messages by name, and loads scenes through the builders that the start registers.
// Engine is not a Unity type; it is the start's handle on the stand-in.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 1f / 30f;

        internal static List<GameObject> Objects = new List<GameObject>();
        internal static List<MonoBehaviour> Scripts = new List<MonoBehaviour>();
        internal static List<Rigidbody> Bodies = new List<Rigidbody>();
        internal static List<Collider> Colliders = new List<Collider>();
        internal static List<AI.NavMeshAgent> Agents = new List<AI.NavMeshAgent>();

        class Invocation
        {
            public MonoBehaviour owner;
            public string method;
            public float due, rate;
            public bool done;
        }

        static List<Invocation> invokes = new List<Invocation>();
        static List<Coroutine> coroutines = new List<Coroutine>();
        static Dictionary<Object, float> destroyAt = new Dictionary<Object, float>();
        static Dictionary<int, Action> builders = new Dictionary<int, Action>();
        static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static int pendingScene = -1;

        public static int BuildIndex { get; private set; }

        // The scene's objects, in the order they were made.
        public static IReadOnlyList<GameObject> SceneObjects { get { return Objects; } }

        public static void RegisterScene(int buildIndex, Action build) { builders[buildIndex] = build; }

        internal static void RequestScene(int buildIndex) { pendingScene = buildIndex; }

        // Destroys every object of the scene and has the registered builder make the new one.
        public static void LoadScene(int buildIndex)
        {
            // Every object of the scene is marked destroyed, whereas Unity keeps objects marked
            // DontDestroyOnLoad across a load.
            foreach (GameObject g in Objects)
            {
                g.destroyed = true;
                foreach (Component c in g.components) c.destroyed = true;
            }
            Clear();
            BuildIndex = buildIndex;
            builders[buildIndex]();
        }

        static void Clear()
        {
            Objects.Clear();
            Scripts.Clear();
            Bodies.Clear();
            Colliders.Clear();
            Agents.Clear();
            invokes.Clear();
            coroutines.Clear();
            destroyAt.Clear();
            Physics.ClearContacts();
            pendingScene = -1;
        }

        // A fresh player: time, saved game, input and device state as on a first start.
        public static void Reset(int seed)
        {
            Clear();
            Time.time = 0;
            Time.deltaTime = 0;
            Time.timeScale = 1;
            Time.frameCount = 0;
            PlayerPrefs.DeleteAll();
            Input.axes.Clear();
            Application.reachability = null;
            AudioListener.volume = 1;
            RenderSettings.skybox = null;
            AdmobAd.instance = null;
            Random.InitState(seed);
        }

        internal static void Register(GameObject g) { Objects.Add(g); }

        internal static void Added(Component c)
        {
            if (c is MonoBehaviour) Scripts.Add((MonoBehaviour)c);
            if (c is Rigidbody) Bodies.Add((Rigidbody)c);
            if (c is Collider) Colliders.Add((Collider)c);
            if (c is AI.NavMeshAgent) Agents.Add((AI.NavMeshAgent)c);
        }

        // One frame of FrameTime seconds, times Time.timeScale.
        public static void Step()
        {
            // A load asked for between frames (a click) comes before the old scene runs again.
            if (pendingScene >= 0) LoadScene(pendingScene);
            // Each frame lasts exactly FrameTime scaled by timeScale, so runs repeat one another,
            // whereas Unity's deltaTime follows the real time the frame took.
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.frameCount++;

            // Physics advances once a frame by the frame's deltaTime, whereas Unity steps it at
            // Time.fixedDeltaTime, zero or more times in a frame.
            Physics.Step(Time.deltaTime);

            foreach (MonoBehaviour b in Scripts.ToArray())
            {
                if (!b.destroyed && !b.started && b.m_Enabled && b.gameObject.activeInHierarchy)
                {
                    b.started = true;
                    Send(b, "Start", null);
                }
            }
            // Only Start and Update are sent in this loop, and LateUpdate, which Unity calls after
            // every Update, is not sent here.
            foreach (MonoBehaviour b in Scripts.ToArray())
            {
                if (!b.destroyed && b.started && b.m_Enabled && b.gameObject.activeInHierarchy)
                    Send(b, "Update", null);
            }

            List<Invocation> due = invokes.FindAll(i => !i.done && i.due <= Time.time);
            due.Sort((a, b) => a.due.CompareTo(b.due));
            foreach (Invocation i in due)
            {
                if (i.done) continue;
                if (i.owner.destroyed) { i.done = true; continue; }
                if (i.rate > 0) i.due += i.rate; else i.done = true;
                Send(i.owner, i.method, null);
            }
            invokes.RemoveAll(i => i.done || i.owner.destroyed);

            foreach (Coroutine c in coroutines.ToArray())
                if (!c.atEndOfFrame && c.startedFrame < Time.frameCount) Advance(c);

            // End of frame.
            foreach (Coroutine c in coroutines.ToArray())
                if (c.atEndOfFrame) Advance(c);
            List<Object> dying = new List<Object>();
            foreach (KeyValuePair<Object, float> d in destroyAt)
                if (d.Value <= Time.time) dying.Add(d.Key);
            foreach (Object o in dying)
            {
                destroyAt.Remove(o);
                DestroyNow(o);
            }
            Objects.RemoveAll(g => g.destroyed);
            Scripts.RemoveAll(b => b.destroyed);
            Bodies.RemoveAll(b => b.destroyed);
            Colliders.RemoveAll(c => c.destroyed);
            Agents.RemoveAll(a => a.destroyed);
            coroutines.RemoveAll(c => c.owner.destroyed);
            if (pendingScene >= 0) LoadScene(pendingScene);
        }

        internal static MethodInfo Find(Type type, string name)
        {
            string key = type.FullName + "." + name;
            MethodInfo found;
            if (methods.TryGetValue(key, out found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == name && m.GetParameters().Length <= 1) { found = m; break; }
                }
            }
            methods[key] = found;
            return found;
        }

        // Calls a message if the script has it; an exception is written out as Unity's console
        // shows it, and the frame goes on.
        internal static void Send(MonoBehaviour b, string name, object argument)
        {
            MethodInfo m = Find(b.GetType(), name);
            if (m == null) return;
            try
            {
                m.Invoke(b, m.GetParameters().Length == 0 ? null : new object[] { argument });
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException);
            }
        }

        internal static void Report(Exception e)
        {
            Console.WriteLine(e.GetType().Name + ": " + e.Message);
            string trace = e.StackTrace ?? "";
            foreach (string line in trace.Split('\n'))
            {
                Console.WriteLine(line.TrimEnd());
                break;
            }
        }

        internal static void SendToObject(GameObject g, string name, object argument)
        {
            foreach (Component c in g.components.ToArray())
                if (c is MonoBehaviour && !c.destroyed) Send((MonoBehaviour)c, name, argument);
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float rate)
        {
            invokes.Add(new Invocation { owner = owner, method = method, due = Time.time + time, rate = rate });
        }

        internal static bool IsInvoking(MonoBehaviour owner, string method)
        {
            return invokes.Exists(i => !i.done && i.owner == owner && i.method == method);
        }

        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            foreach (Invocation i in invokes)
                if (ReferenceEquals(i.owner, owner) && (method == null || i.method == method)) i.done = true;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = owner, routine = routine, startedFrame = Time.frameCount };
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        static void Advance(Coroutine c)
        {
            bool more;
            try
            {
                more = c.routine.MoveNext();
            }
            catch (Exception e)
            {
                Report(e);
                more = false;
            }
            if (!more)
            {
                coroutines.Remove(c);
                return;
            }
            // Only WaitForEndOfFrame is told apart, so any other yielded value resumes the routine
            // on the next frame, including one that in Unity waits for a number of seconds or for
            // another coroutine to end.
            c.atEndOfFrame = c.routine.Current is WaitForEndOfFrame;
            c.startedFrame = Time.frameCount;
        }

        internal static void StopCoroutinesUnder(GameObject g)
        {
            coroutines.RemoveAll(c => IsUnder(c.owner.transform, g.transform));
        }

        static bool IsUnder(Transform t, Transform root)
        {
            for (; t != null; t = t.m_Parent)
                if (ReferenceEquals(t, root)) return true;
            return false;
        }

        internal static void ScheduleDestroy(Object obj, float t)
        {
            if (obj == null) return;
            float due = Time.time + t;
            float already;
            if (destroyAt.TryGetValue(obj, out already) && already <= due) return;
            destroyAt[obj] = due;
        }

        /// <summary>
        /// Destruction here only sets the destroyed flags and unlinks the object, so OnDisable and
        /// OnDestroy, which Unity sends to scripts being destroyed, are not sent.
        /// </summary>
        static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            GameObject g = o as GameObject;
            Component c = o as Component;
            if (g != null)
            {
                Transform t = g.m_Transform;
                if (t.m_Parent != null) t.m_Parent.m_Children.Remove(t);
                DestroyTree(g);
            }
            else if (c != null)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else
            {
                o.destroyed = true;
            }
        }

        static void DestroyTree(GameObject g)
        {
            foreach (Transform child in g.m_Transform.m_Children.ToArray()) DestroyTree(child.gameObject);
            foreach (Component c in g.components) c.destroyed = true;
            g.destroyed = true;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale { get; set; } = 1;
        public static int frameCount { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void DrawLine(Vector3 start, Vector3 end) { }
    }

    public static class Gizmos
    {
        public static Color color { get; set; }
        public static void DrawSphere(Vector3 center, float radius) { }
        public static void DrawLine(Vector3 from, Vector3 to) { }
    }
}
