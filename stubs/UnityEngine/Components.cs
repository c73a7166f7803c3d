// Stand-in for the Unity engine: assets, renderers, camera, audio, debug log and plain 2D physics.
// Renderers keep what is set on them and draw nothing; audio plays nothing.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
        /// <summary>
        /// Width and height are ignored here. Unity allocates a texture of that size.
        /// </summary>
        public Texture2D(int width, int height) { }
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }

        public string text { get; }
    }

    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

        public Material(string name) { this.name = name; }

        public int renderQueue { get; set; }

        /// <summary>
        /// Always reports success. Unity returns false when the pass cannot be set.
        /// </summary>
        public bool SetPass(int pass) => true;

        public void SetColor(string propertyName, Color color) => colors[propertyName] = color;

        public Color GetColor(string propertyName) => colors.TryGetValue(propertyName, out var c) ? c : default;
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public Material material { get; set; }
        public string sortingLayerName { get; set; } = "Default";
    }

    public class MeshRenderer : Renderer
    {
    }

    public class TrailRenderer : Renderer
    {
    }

    public class ParticleRenderer : Renderer
    {
    }

    public class SpriteRenderer : Renderer
    {
        public Color color { get; set; } = Color.white;
    }

    public class LineRenderer : Renderer
    {
        Vector3[] positions = new Vector3[0];

        public Color startColor { get; private set; }
        public Color endColor { get; private set; }
        public int positionCount => positions.Length;

        /// <summary>
        /// The widths are dropped here. Unity stores them as the line's start and end width.
        /// </summary>
        public void SetWidth(float start, float end) { }

        public void SetColors(Color start, Color end) { startColor = start; endColor = end; }

        public void SetVertexCount(int count) => Array.Resize(ref positions, count);

        public void SetPosition(int index, Vector3 position) => positions[index] = position;

        public Vector3 GetPosition(int index) => positions[index];
    }

    public class ParticleSystem : Component
    {
    }

    public class Camera : Behaviour
    {
        public static Camera main =>
            GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool isPlaying { get; private set; }

        /// <summary>
        /// isPlaying stays true from then on. In Unity it turns false when the clip ends.
        /// </summary>
        public void Play() => isPlaying = true;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);

        public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }

        // Mass 1: a force changes the velocity by force * deltaTime.
        public void AddForce(Vector2 force) => velocity += force * Time.deltaTime;
    }

    /// <summary>A box of <c>size</c> around the object's position, scaled by its localScale.</summary>
    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
        /// <summary>
        /// In Unity, Collider2D is abstract and has no size, which lives on BoxCollider2D instead.
        /// </summary>
        public Vector2 size { get; set; } = Vector2.one;

        internal bool HasBody
        {
            get
            {
                for (var t = transform; t != null; t = t.parent)
                    if (t.GetComponent<Rigidbody2D>() != null)
                        return true;
                return false;
            }
        }

        internal bool Overlaps(Collider2D other)
        {
            Vector3 a = transform.position, b = other.transform.position;
            return Math.Abs(a.x - b.x) < (Width + other.Width) / 2 && Math.Abs(a.y - b.y) < (Height + other.Height) / 2;
        }

        float Width => size.x * Math.Abs(transform.localScale.x);
        float Height => size.y * Math.Abs(transform.localScale.y);
    }

    public class Collision2D
    {
        internal Collision2D(Collider2D other) { collider = other; }

        public Collider2D collider { get; }
        public GameObject gameObject => collider.gameObject;
    }
}
