// Stand-in for the Unity engine's player loop (the part of UnityEngine that the host drives): scenes,
// frames, messages, coroutines, visibility and the player's input. The host (example/) registers the
// scenes, launches one and feeds it taps, keys and button clicks.
using System.Collections;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    public static class Engine
    {
        sealed class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public int frame;
            public float at;
        }

        internal static readonly List<GameObject> objects = new();
        internal static readonly List<GameObject> doomed = new();
        internal static readonly List<string> gui = new();
        static readonly List<Routine> routines = new();
        static readonly Dictionary<string, Action> scenes = new();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new();
        internal static string pending, loaded;
        static bool building;
        internal static int frame;
        internal static Vector3? tap;
        internal static KeyCode? key;

        /// <summary>Set once the game calls Application.Quit.</summary>
        public static bool Quitting { get; internal set; }

        public static void AddScene(string name, Action build) => scenes[name] = build;

        /// <summary>An object kept out of the scene until Instantiate copies it in: give it its children before their components.</summary>
        public static GameObject Prefab(string name)
        {
            var g = new GameObject(name);
            g.prefab = true;
            return g;
        }

        /// <summary>A new run of the game: nothing stays from the last one but the PlayerPrefs file.</summary>
        public static void Launch(string scene)
        {
            foreach (var g in objects.ToList()) Remove(g);
            doomed.Clear();
            routines.Clear();
            frame = 0;
            Quitting = false;
            AudioListener.volume = 1;
            PlayerPrefs.Unload();
            Social.Reset();
            GoogleGPGS.Reset();
            AdmobAd.Reset();
            pending = scene;
            Frame();
        }

        public static void Frame()
        {
            frame++;
            if (pending != null)
            {
                loaded = pending;
                pending = null;
                foreach (var g in objects.Where(g => !g.transform.root.gameObject.kept).ToList()) Remove(g);
                if (!scenes.TryGetValue(loaded, out var build)) throw new ArgumentException("no scene named " + loaded);
                // As a scene file is read: every object and field first, then Awake and OnEnable.
                building = true;
                build();
                building = false;
                foreach (var c in Live().SelectMany(g => g.components).ToList())
                    if (c) Activate(c);
            }
            foreach (var b in Behaviours().Where(b => !b.started))
                if (b && b.gameObject.activeInHierarchy) { b.started = true; Send(b, "Start"); }
            // FixedUpdate runs exactly once a frame here, right before Update, unlike Unity, where
            // it runs on its own fixed timestep and so may run zero or several times in a frame.
            Each("FixedUpdate");
            Each("Update");
            foreach (var r in routines.ToList())
                if (r.owner && r.owner.gameObject.activeInHierarchy && frame > r.frame && Time.time >= r.at - 0.0001f && routines.Remove(r))
                    Run(r.owner, r.steps);
            routines.RemoveAll(r => !r.owner);
            gui.Clear();
            Each("OnGUI");
            foreach (var r in Live().SelectMany(g => g.components).OfType<Renderer>().ToList())
            {
                var b = r.bounds;
                bool seen = r.enabled && b.max.x > 0 && b.min.x < Screen.width && b.max.y > 0 && b.min.y < Screen.height;
                // Only the change to unseen sends a message: OnBecameVisible is never sent here,
                // unlike Unity, which also sends it when a renderer comes into view.
                if (r.visible && !seen)
                    foreach (var m in r.gameObject.components.OfType<MonoBehaviour>().ToList()) Send(m, "OnBecameInvisible");
                r.visible = seen;
            }
            foreach (var g in doomed.ToList()) Remove(g);
            doomed.Clear();
        }

        public static void Wait(float seconds)
        {
            for (int n = (int)Math.Round(seconds * 60); n > 0 && !Quitting; n--) Frame();
        }

        /// <summary>A tap at a screen point (origin bottom left) for one frame.</summary>
        public static void Tap(float x, float y)
        {
            tap = new Vector3(x, y, 0);
            Frame();
            tap = null;
        }

        public static void Key(KeyCode code)
        {
            key = code;
            Frame();
            key = null;
        }

        /// <summary>Presses the active, interactable UI button of that name, then runs a frame.</summary>
        public static bool Click(string name)
        {
            var button = Live().Where(g => g.name == name).Select(g => g.GetComponent<UI.Button>()).FirstOrDefault(b => b != null && b.interactable);
            if (button == null) return false;
            button.onClick.Invoke();
            Frame();
            return true;
        }

        /// <summary>What is on screen: the scene's name, then each active object with its children below it, then the GUI.</summary>
        public static string Look()
        {
            var s = new StringBuilder("scene " + loaded + "\n");
            foreach (var g in Live().Where(g => g.transform.parent == null)) Describe(g.transform, "", s);
            gui.ForEach(line => s.Append(line).Append('\n'));
            return s.ToString();
        }

        static void Describe(Transform t, string indent, StringBuilder s)
        {
            var g = t.gameObject;
            if (!g.activeInHierarchy) return;
            s.Append(indent).Append(g.name).Append(g.tag == "Untagged" ? "" : " [" + g.tag + "]").Append(' ').Append(t.position);
            g.components.ForEach(c => s.Append(c.Describe()));
            s.Append('\n');
            foreach (Transform c in t) Describe(c, indent + "  ", s);
        }

        internal static List<GameObject> Live() => objects.Where(g => g.InScene && g.activeInHierarchy).ToList();

        static List<MonoBehaviour> Behaviours() => Live().SelectMany(g => g.components).OfType<MonoBehaviour>().Where(b => b.enabled).ToList();

        static void Each(string message)
        {
            foreach (var b in Behaviours())
                if (b && b.gameObject.activeInHierarchy) Send(b, message);
        }

        /// <summary>Calls a message by name, private or public; an exception is logged and the frame goes on, as in Unity.</summary>
        static void Send(Component c, string message)
        {
            if (c is not MonoBehaviour) return;
            var type = c.GetType();
            if (!messages.TryGetValue((type, message), out var method))
            {
                for (var t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
                messages[(type, message)] = method;
            }
            // The return value is dropped, so a Start or other message written as an IEnumerator
            // never runs its body here, unlike Unity, which runs an IEnumerator Start as a
            // coroutine.
            try { method?.Invoke(c, null); }
            catch (TargetInvocationException e) { Console.Error.WriteLine(e.InnerException); }
        }

        internal static void Activate(Component c)
        {
            if (building) return;
            c.Activated();
            if (c is not MonoBehaviour b) return;
            if (!b.awoken) { b.awoken = true; Send(b, "Awake"); }
            if (b && b.enabled && !b.live) { b.live = true; Send(b, "OnEnable"); }
        }

        /// <summary>Runs Awake and OnEnable, or OnDisable, for the components whose objects the change turned on or off.</summary>
        internal static void Toggle(GameObject g, bool on)
        {
            foreach (var c in g.transform.Tree().Where(t => t.gameObject.activeInHierarchy == on).SelectMany(t => t.gameObject.components).ToList())
                if (on) Activate(c);
                else if (c.live) { c.live = false; Send(c, "OnDisable"); }
        }

        internal static void Remove(GameObject g)
        {
            if (g.destroyed) return;
            var tree = g.transform.Tree().ToList();
            foreach (var c in tree.SelectMany(t => t.gameObject.components).ToList())
            {
                if (c.live) { c.live = false; Send(c, "OnDisable"); }
                if (c.awoken) Send(c, "OnDestroy");
                c.destroyed = true;
            }
            foreach (var t in tree)
            {
                t.gameObject.destroyed = true;
                objects.Remove(t.gameObject);
            }
            g.transform.parentT?.children.Remove(g.transform);
        }

        /// <summary>Instantiate: copies the object, its children and its components' field values into the scene.</summary>
        internal static GameObject Copy(GameObject original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            var copy = Clone(original.transform, null, map).gameObject;
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            // Fields that point inside the original point inside the copy.
            foreach (var c in map.Values.OfType<MonoBehaviour>())
                for (var t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(c) is Object o && map.TryGetValue(o, out var m)) f.SetValue(c, m);
            if (copy.activeInHierarchy) Toggle(copy, true);
            return copy;
        }

        static Transform Clone(Transform source, Transform parent, Dictionary<Object, Object> map)
        {
            var g = new GameObject(source.name) { tag = source.gameObject.tag, activeSelf = source.gameObject.activeSelf };
            var t = g.transform;
            t.localPosition = source.localPosition;
            t.localRotation = source.localRotation;
            t.parentT = parent;
            parent?.children.Add(t);
            map[source.gameObject] = g;
            map[source] = t;
            foreach (var c in source.gameObject.components.Skip(1))
            {
                var k = (Component)c.Clone();
                k.gameObject = g;
                k.awoken = k.started = k.live = false;
                k.Copied();
                g.components.Add(k);
                map[c] = k;
            }
            foreach (var child in source.children) Clone(child, t, map);
            return t;
        }

        internal static void Run(MonoBehaviour owner, IEnumerator steps)
        {
            bool more;
            try { more = steps.MoveNext(); }
            catch (Exception e) { Console.Error.WriteLine(e); return; }
            if (more)
                routines.Add(new Routine { owner = owner, steps = steps, frame = frame, at = Time.time + (steps.Current is WaitForSeconds w ? w.seconds : 0) });
        }
    }
}
