// Stand-in for the Unity engine: the uGUI components, the event system and the ads service.
// Nothing is drawn; the components keep what the scripts set on them.
using System;

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text { get; set; } = string.Empty;
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite { get; set; }

        public void SetNativeSize() { }
    }

    public class Slider : MonoBehaviour
    {
        float current;

        public float minValue { get; set; }
        public float maxValue { get; set; } = 1f;
        public float value { get => current; set => current = Math.Clamp(value, minValue, maxValue); }
    }

    public class Button : MonoBehaviour
    {
        public void Select() { }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
    }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    /// <summary>
    /// The ads service stand-in: supported, but no ad is ever ready and Show reports Failed, unless a
    /// test's own call to ReadyForTest readies one ad with the result it names.
    /// </summary>
    public static class Advertisement
    {
        static ShowResult? ready;

        public static bool isSupported => true;

        public static bool IsReady() => ready != null;

        public static void Show(string placementId, ShowOptions showOptions)
        {
            var result = ready ?? ShowResult.Failed;
            ready = null;
            showOptions?.resultCallback?.Invoke(result);
        }

        /// <summary>Not Unity's: for tests only.</summary>
        public static void ReadyForTest(ShowResult result) => ready = result;
    }
}
