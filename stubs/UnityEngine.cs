// Stand-in for the Unity engine (UnityEngine): objects, components and the engine's components that the
// game's scripts use, as a plain model with no rendering and no physics engine. Engine.cs runs them.
using System.Collections;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;

        /// <summary>A destroyed object tests false, as in Unity.</summary>
        public static implicit operator bool(Object o) => o is not null && !o.destroyed;

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) => Engine.Copy(original, position, rotation);
        /// <summary>
        /// Only a GameObject is queued for removal; given a component, this does nothing, unlike
        /// Unity, which removes that component. DestroyImmediate behaves the same way.
        /// </summary>
        public static void Destroy(Object o) { if (o is GameObject g) Engine.doomed.Add(g); }
        public static void DestroyObject(Object o) => Destroy(o);
        public static void DestroyImmediate(Object o) { if (o is GameObject g) Engine.Remove(g); }
        public static void DontDestroyOnLoad(Object o) { if (o is GameObject g) g.kept = true; }
        public static T FindObjectOfType<T>() where T : Component => Engine.Live().SelectMany(g => g.components).OfType<T>().FirstOrDefault();
        internal Object Clone() => (Object)MemberwiseClone();
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool activeSelf = true, prefab, kept;
        internal readonly List<Component> components = new();
        public Transform transform { get; }

        /// <summary>A new object enters the loaded scene.</summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        internal bool InScene => !destroyed && !transform.root.gameObject.prefab;

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            if (InScene && activeInHierarchy) Engine.Activate(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T GetComponentInChildren<T>() =>
            transform.Tree().Where(t => t.gameObject.activeInHierarchy).Select(t => t.gameObject.GetComponent<T>()).FirstOrDefault(c => c != null);

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelf = value;
            if (InScene && was != activeInHierarchy) Engine.Toggle(this, !was);
        }

        public static GameObject Find(string name) => Engine.Live().FirstOrDefault(g => g.name == name);
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Live().Where(g => g.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();

        // awoken: Awake ran; started: Start ran; live: OnEnable ran and OnDisable has not.
        internal bool awoken, started, live;
        /// <summary>Called on the copy that Instantiate makes, to part it from the original's state.</summary>
        internal virtual void Copied() { }
        internal virtual void Activated() { }
        internal virtual string Describe() => "";
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Nothing is returned, unlike Unity's StartCoroutine, which returns a Coroutine.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => Engine.Run(this, routine);
    }

    public sealed class Transform : Component, IEnumerable
    {
        internal Transform parentT;
        internal readonly List<Transform> children = new();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        /// <summary>Setting the parent keeps the world position and rotation.</summary>
        public Transform parent
        {
            get => parentT;
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                parentT?.children.Remove(this);
                parentT = value;
                value?.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        public Transform root => parentT == null ? this : parentT.root;

        public Vector3 position
        {
            get => parentT == null ? localPosition : parentT.position + parentT.rotation * localPosition;
            set => localPosition = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * (value - parentT.position);
        }

        public Quaternion rotation
        {
            get => parentT == null ? localRotation : parentT.rotation * localRotation;
            set => localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value;
        }

        public void Translate(Vector3 v) => position += rotation * v;
        public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
        public void Rotate(Vector3 eulers) => localRotation *= Quaternion.Euler(eulers.x, eulers.y, eulers.z);
        public Transform GetChild(int index) => children[index];
        /// <summary>
        /// Only a direct child's exact name matches, unlike Unity's Find, which also takes a
        /// slash-separated path.
        /// </summary>
        public Transform Find(string n) => children.FirstOrDefault(c => c.name == n);
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
        internal IEnumerable<Transform> Tree() => children.ToList().SelectMany(c => c.Tree()).Prepend(this);
    }

    public sealed class Camera : Behaviour
    {
        public static Camera main => Engine.Live().Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        // Orthographic and unmoved: a screen point is the world point with the same x and y.
        public Vector3 ScreenToWorldPoint(Vector3 p) => p;
        public Vector3 WorldToScreenPoint(Vector3 p) => p;
        public Ray ScreenPointToRay(Vector3 p) => new Ray(new Vector3(p.x, p.y, transform.position.z), Vector3.forward);
    }

    public class Renderer : Behaviour
    {
        public Vector3 size;
        public Material[] materials = { new Material { name = "Default-Material" } };
        internal bool visible;
        public Bounds bounds => new Bounds(transform.position, size);

        internal override void Copied()
        {
            materials = materials.Select(m => (Material)m.Clone()).ToArray();
            visible = false;
        }
    }

    public class Material : Object
    {
        public Color color = Color.white;
        /// <summary>
        /// The property name is ignored and the one color field is set, unlike Unity, which sets
        /// the named shader property.
        /// </summary>
        public void SetColor(string property, Color value) => color = value;
    }

    public sealed class BoxCollider : Behaviour
    {
        public Vector3 size;
    }

    public static class Physics
    {
        /// <summary>Hits the nearest box collider whose box holds the ray's x and y, in front of its origin.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            var box = Engine.Live().Select(g => g.GetComponent<BoxCollider>())
                .Where(b => b != null && b.enabled && new Bounds(b.transform.position, b.size).Holds(ray.origin.x, ray.origin.y) && b.transform.position.z >= ray.origin.z)
                .OrderBy(b => b.transform.position.z).FirstOrDefault();
            hit = new RaycastHit { transform = box?.transform };
            return box != null;
        }
    }

    public struct RaycastHit
    {
        public Transform transform;
    }

    public sealed class Animator : Behaviour
    {
        Dictionary<string, object> values = new();
        public void SetBool(string id, bool value) => values[id] = value;
        public bool GetBool(string id) => values.TryGetValue(id, out var v) && (bool)v;
        public void SetInteger(string id, int value) => values[id] = value;
        internal override void Copied() => values = new(values);
        internal override string Describe() => string.Concat(values.Select(v => $" {v.Key}={v.Value}"));
    }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;
        /// <summary>
        /// Once Play runs this stays true for good; in Unity it turns false when the clip ends.
        /// </summary>
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Sound(clip);
        }

        /// <summary>
        /// volumeScale is ignored here, unlike Unity, which scales the clip's volume by it.
        /// </summary>
        public void PlayOneShot(AudioClip one, float volumeScale) => Sound(one);

        // The audio device: one line a sound heard.
        void Sound(AudioClip c)
        {
            if (c != null && !mute && AudioListener.volume > 0) Console.WriteLine("Sound: " + c.name);
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public sealed class AudioClip : Object { }
    public class Texture : Object { }
    public sealed class Sprite : Object { }
    public sealed class Font : Object { }
    public sealed class GUISkin : Object { }

    public sealed class TextAsset : Object
    {
        public string text;
        public TextAsset(string text) => this.text = text;
    }

    public sealed class TextMesh : Component
    {
        public string text = "";
        public Color color = Color.white;
        internal override string Describe() => $" text=\"{text}\"";
    }

    public sealed class ParticleSystem : Component
    {
        public float duration = 1;
        float begun;
        public bool isStopped => Time.time - begun >= duration;
        internal override void Activated() => begun = Time.time;
    }

    public sealed class ParticleEmitter : Component
    {
        public float maxSize;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class RPC : Attribute { }
}
