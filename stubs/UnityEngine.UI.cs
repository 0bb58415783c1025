// Stand-in for the Unity engine's UI, events, scene management and local social platform
// (UnityEngine.UI, UnityEngine.Events, UnityEngine.SceneManagement, UnityEngine.SocialPlatforms).
namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new();
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void Invoke() => listeners.ToList().ForEach(l => l());
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Text : Behaviour
    {
        public string text = "";
        internal override string Describe() => enabled ? $" text=\"{text}\"" : " (text hidden)";
    }

    public class Image : Behaviour
    {
        public Sprite overrideSprite;
        internal override string Describe() => overrideSprite ? " sprite=" + overrideSprite.name : "";
    }

    public class InputField : Behaviour { }

    public class Button : Behaviour
    {
        public UnityEvent onClick = new();
        public bool interactable = true;
        public Image image => GetComponent<Image>();
        internal override void Copied() => onClick = new();
        internal override string Describe() => interactable ? "" : " (not interactable)";
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The scene is loaded at the start of the next frame.</summary>
        public static void LoadScene(string name) => Engine.pending = name;
    }
}

namespace UnityEngine.SocialPlatforms
{
    /// <summary>The local social platform: keeps the best score reported on each board.</summary>
    public class Local
    {
        readonly Dictionary<string, long> best = new();

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            best[board] = Math.Max(score, best.GetValueOrDefault(board));
            Debug.Log($"Social: reported {score} to {board}, best {best[board]}");
            callback(true);
        }
    }
}
