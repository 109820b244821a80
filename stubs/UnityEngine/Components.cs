// Stand-in for the Unity engine, written from the game's calls (shared/spec/engine-api.md):
// the built-in components and assets. Nothing is rendered or played; each keeps the state the
// scripts set and read.
using System;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }
        public string text { get; private set; }
    }

    public class AudioClip : Object { }
    public class Sprite : Object { }
    public class Font : Object { }
    public class RuntimeAnimatorController : Object { }
    public class Texture : Object { }

    public class Material : Object
    {
        public Color color { get; set; } = Color.white;
        public Vector2 mainTextureOffset { get; set; }
    }

    public class Mesh : Object
    {
        /// <summary>
        /// Every mesh reports a fixed unit cube here, unlike Unity, whose bounds come from the
        /// mesh's vertices.
        /// </summary>
        public Bounds bounds { get; internal set; } = new Bounds { extents = new Vector3(0.5f, 0.5f, 0.5f) };
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height, TextureFormat format, bool mipmap) { }
        /// <summary>
        /// ReadPixels copies nothing in this stub, unlike Unity, which reads screen pixels into the
        /// texture.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps) { }
        public void Apply() { }
    }

    [RequireComponent(typeof(MeshRenderer))]
    public class TextMesh : Component
    {
        public string text { get; set; } = "";
        public Color color { get; set; } = Color.white;
        public int fontSize { get; set; }
    }

    public class MeshFilter : Component
    {
        private Mesh shared;
        public Mesh mesh { get { return shared ?? (shared = new Mesh()); } }
    }

    public class Renderer : Component
    {
        private Material own;
        public bool enabled { get; set; } = true;
        public Material material { get { return own ?? (own = new Material()); } set { own = value; } }

        // A text's bounds grow with its longest line and its line count.
        public Bounds bounds
        {
            get
            {
                Vector3 scale = transform.localScale;
                TextMesh text = GetComponent<TextMesh>();
                if (text == null) return new Bounds { extents = new Vector3(0.5f * scale.x, 0.5f * scale.y, 0.5f * scale.z) };
                string[] lines = text.text.Split('\n');
                int longest = 0;
                foreach (string line in lines) longest = Math.Max(longest, line.Length);
                // Example: text "ab\ncde" at scale one gives extents (0.15, 0.2, 0); Unity instead
                // measures the rendered glyphs in world space.
                return new Bounds { extents = new Vector3(0.05f * longest * scale.x, 0.1f * lines.Length * scale.y, 0) };
            }
        }
    }

    public class MeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        public Color color { get; set; } = Color.white;
        public Sprite sprite { get; set; }
    }

    public class AudioSource : Behaviour
    {
        public bool mute { get; set; }
        public float volume { get; set; } = 1;
        public float pitch { get; set; } = 1;
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        // Set by Play and cleared by Stop; one-shots leave it alone, and nothing ends on its own.
        public bool isPlaying { get; private set; }
        public void PlayOneShot(AudioClip clip) { }
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    // An orthographic camera: screen pixels map to world units around its position.
    public class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60;
        public float orthographicSize { get; set; } = 5;
        public Rect rect { get; set; } = new Rect { width = 1, height = 1 };

        public static Camera main
        {
            get
            {
                // Only the GameObject's activeInHierarchy is checked here, not whether the Camera
                // component is enabled, which Unity also requires.
                foreach (GameObject go in Engine.Objects)
                    if (go.tag == "MainCamera" && go.activeInHierarchy && go.GetComponent<Camera>() != null) return go.GetComponent<Camera>();
                return null;
            }
        }

        public static Camera mainCamera { get { return main; } }

        float UnitsPerPixel { get { return 2 * orthographicSize / Screen.height; } }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x - Screen.width / 2f) * UnitsPerPixel, c.y + (p.y - Screen.height / 2f) * UnitsPerPixel, c.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3((p.x - c.x) / UnitsPerPixel + Screen.width / 2f, (p.y - c.y) / UnitsPerPixel + Screen.height / 2f, p.z - c.z);
        }
    }

    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public void SetBool(string name, bool value) { }
        public void Play(string stateName) { }
    }

    public class Animation : Behaviour
    {
        public bool Play() { return true; }
    }

    public class GUITexture : Behaviour
    {
        public Texture texture { get; set; }
    }

    public class Collider2D : Behaviour { }
}
