// Stand-in for the Unity engine: time, screen and input, which the host sets each frame.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1f;
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed size here; Unity reports the real screen or window size.
        /// </summary>
        public static int width => 1024;
        public static int height => 576;
    }

    public enum KeyCode
    {
        Escape = 27,
        Space = 32
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 deltaPosition;
    }

    public static class Input
    {
        internal static readonly Dictionary<KeyCode, int> queued = new Dictionary<KeyCode, int>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly Dictionary<KeyCode, int> held = new Dictionary<KeyCode, int>();
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; internal set; }

        // This stand-in has no touch screen.
        public static int touchCount => 0;

        public static Touch GetTouch(int index) => throw new ArgumentOutOfRangeException(nameof(index));

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);

        public static bool GetKey(KeyCode key) => held.ContainsKey(key);

        /// <summary>
        /// An axis that was never set gives 0 here; Unity throws an ArgumentException for an axis
        /// not set up in its input settings.
        /// </summary>
        public static float GetAxisRaw(string axisName) => axes.TryGetValue(axisName, out var value) ? value : 0f;

        internal static void BeginFrame()
        {
            down.Clear();
            foreach (var key in held.Keys.ToList())
                if (--held[key] <= 0)
                    held.Remove(key);
            foreach (var key in queued.Where(k => k.Value > 0))
            {
                held[key.Key] = key.Value;
                down.Add(key.Key);
            }
            foreach (var key in queued.Where(k => k.Value <= 0))
                held.Remove(key.Key);
            queued.Clear();
        }
    }
}
