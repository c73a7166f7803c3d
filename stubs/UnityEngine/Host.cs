// Stand-in for the Unity engine: the engine's own loop, which a host program drives (not a Unity API).
// It builds scenes, runs frames (Start, Update, invokes, LateUpdate, FixedUpdate and 2D physics as
// one fixed step a frame, camera messages, OnGUI, end-of-frame destroys and scene loads), takes
// input and quits.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public struct GuiControl
    {
        public string Kind;
        public Rect Rect;
        public string Text;
    }

    public static class Host
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        internal static string pendingScene;
        static bool loading;
        static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();
        static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();

        /// <summary>Builds the objects of the named scene; set by the program that hosts the game.</summary>
        public static Action<string> Build;

        public static string Scene { get; private set; }

        /// <summary>The immediate-mode GUI controls drawn in the last frame.</summary>
        public static IReadOnlyList<GuiControl> Controls => GUI.drawn;

        public static void Load(string name)
        {
            foreach (var go in scene.ToList())
                Kill(go);
            pendingDestroy.Clear();
            pendingScene = null;
            contacts.Clear();
            Scene = name;
            loading = true;
            try
            {
                Build?.Invoke(name);
            }
            finally
            {
                loading = false;
            }
            foreach (var go in scene.ToList())
                Wake(go);
        }

        /// <summary>Keeps an object and its children out of the scene, as a prefab asset.</summary>
        public static GameObject Prefab(GameObject go)
        {
            foreach (var g in Tree(go))
            {
                g.inScene = false;
                scene.Remove(g);
            }
            return go;
        }

        public static void Frame()
        {
            // Every frame counts as a fixed sixtieth of a second scaled by timeScale, whatever
            // real time passes; Unity measures deltaTime from the real frame time.
            Time.deltaTime = Time.timeScale / 60f;
            Time.time += Time.deltaTime;
            Input.BeginFrame();
            GUI.BeginFrame();
            // Behaviours made by a Start get their own Start in the same frame.
            for (var fresh = Unstarted(); fresh.Count > 0; fresh = Unstarted())
                foreach (var b in fresh)
                {
                    b.started = true;
                    Call(b, "Start", null);
                }
            Broadcast("Update");
            foreach (var b in Live(true))
                for (int i = 0; i < b.invokes.Count; i++)
                    if (b.invokes[i].next <= Time.time && IsLive(b))
                    {
                        var (method, next, rate) = b.invokes[i];
                        b.invokes[i] = (method, next + rate, rate);
                        Call(b, method, null);
                    }
            Broadcast("LateUpdate");
            // FixedUpdate and the physics step come after LateUpdate, exactly once a frame; Unity
            // runs them before Update, zero or more times a frame depending on elapsed time.
            Broadcast("FixedUpdate");
            Physics();
            foreach (var camera in Object.FindObjectsOfType<Camera>().Where(c => c.enabled))
            {
                Send(camera.gameObject, "OnPreRender", null);
                Send(camera.gameObject, "OnPostRender", null);
            }
            GUI.drawn.Clear();
            // OnGUI is called once a frame here, while Unity can call it several times a frame,
            // once per GUI event.
            Broadcast("OnGUI");
            foreach (var o in pendingDestroy.ToList())
                Kill(o);
            pendingDestroy.Clear();
            if (pendingScene != null)
                Load(pendingScene);
        }

        public static void Click(float x, float y)
        {
            GUI.pendingClick = new Vector2(x, y);
            Input.mousePosition = new Vector3(x, Screen.height - y, 0);
        }

        public static void Key(KeyCode key, int frames = 1) => Input.queued[key] = frames;

        public static void Axis(string name, float value) => Input.axes[name] = value;

        public static void Type(string text) => GUI.pendingText = text;

        public static void Quit()
        {
            Broadcast("OnApplicationQuit", false);
            PlayerPrefs.Save();
        }

        internal static void Register(GameObject go)
        {
            foreach (var g in Tree(go).Where(g => !g.inScene))
            {
                g.inScene = true;
                scene.Add(g);
            }
        }

        internal static void Wake(GameObject go)
        {
            if (loading || !go.inScene)
                return;
            foreach (var g in Tree(go).Where(g => g.activeInHierarchy))
                foreach (var b in g.components.OfType<MonoBehaviour>().ToList())
                    if (!b.awoken)
                    {
                        b.awoken = true;
                        Call(b, "Awake", null);
                    }
        }

        internal static bool Send(GameObject go, string method, object arg)
        {
            bool received = false;
            foreach (var b in go.components.OfType<MonoBehaviour>().ToList())
                if (b.awoken && IsLive(b))
                    received |= Call(b, method, arg);
            return received;
        }

        static IEnumerable<GameObject> Tree(GameObject go) =>
            new[] { go }.Concat(go.transform.children.ToList().SelectMany(c => Tree(c.gameObject)));

        static bool IsLive(MonoBehaviour b) => !b.destroyed && b.enabled && b.gameObject.inScene && b.gameObject.activeInHierarchy;

        static List<MonoBehaviour> Live(bool started) =>
            scene.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.awoken && (b.started || !started)).ToList();

        static List<MonoBehaviour> Unstarted() => Live(false).Where(b => !b.started && IsLive(b)).ToList();

        static void Broadcast(string method, bool started = true)
        {
            foreach (var b in Live(started))
                if (IsLive(b))
                    Call(b, method, null);
        }

        static bool Call(MonoBehaviour b, string name, object arg)
        {
            var key = (b.GetType(), name, arg != null);
            if (!methods.TryGetValue(key, out var method))
            {
                for (var t = b.GetType(); method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(m => m.Name == name && m.GetParameters().Length <= 1)
                        .OrderBy(m => m.GetParameters().Length == (arg != null ? 1 : 0) ? 0 : 1).FirstOrDefault();
                methods[key] = method;
            }
            if (method == null)
                return false;
            try
            {
                method.Invoke(b, method.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
            return true;
        }

        /// <summary>
        /// This step only moves bodies by their velocity and sends enter messages for new overlaps;
        /// Unity's 2D physics also applies gravity and collision response and sends Stay and Exit
        /// messages.
        /// </summary>
        static void Physics()
        {
            foreach (var body in Object.FindObjectsOfType<Rigidbody2D>())
                body.transform.position += (Vector3)(body.velocity * Time.deltaTime);
            var colliders = Object.FindObjectsOfType<Collider2D>().Where(c => c.enabled).ToArray();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Length; i++)
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    var pair = (colliders[i], colliders[j]);
                    if (!colliders[i].Overlaps(colliders[j]) || !(colliders[i].HasBody || colliders[j].HasBody))
                        continue;
                    now.Add(pair);
                    if (contacts.Contains(pair))
                        continue;
                    var (a, b) = pair;
                    if (a.isTrigger || b.isTrigger)
                    {
                        Send(a.gameObject, "OnTriggerEnter2D", b);
                        Send(b.gameObject, "OnTriggerEnter2D", a);
                    }
                    else
                    {
                        Send(a.gameObject, "OnCollisionEnter2D", new Collision2D(b));
                        Send(b.gameObject, "OnCollisionEnter2D", new Collision2D(a));
                    }
                }
            contacts = now;
        }

        static void Kill(Object o)
        {
            if (o is GameObject go)
            {
                // Destroying sends no OnDisable or OnDestroy message here, unlike Unity.
                foreach (var g in Tree(go).ToList())
                {
                    g.destroyed = true;
                    g.components.ForEach(c => c.destroyed = true);
                    scene.Remove(g);
                    g.inScene = false;
                }
                go.transform.AttachTo(null);
            }
            else if (o is Component c)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
        }
    }
}
