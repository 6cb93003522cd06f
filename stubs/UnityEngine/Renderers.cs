// Stand-in for what draws: Renderer, SpriteRenderer, LineRenderer, Camera, Canvas, CanvasGroup,
// the Sprite/Texture assets, Screen and RenderSettings. Plain data holders; nothing is drawn.
using System;

namespace UnityEngine
{
    public class Renderer : Component
    {
        [SerializeField] bool m_Enabled = true;
        [SerializeField] Material m_Material;
        [NonSerialized] bool ownMaterial;

        public bool enabled { get => m_Enabled; set => m_Enabled = value; }

        /// <summary>This renderer's own Material instance (a copy of the one it was given).</summary>
        public Material material
        {
            get
            {
                if (!ownMaterial)
                {
                    // The copy carries only the name, unchanged, and the color; Unity's copy keeps
                    // every material property and gets " (Instance)" appended to its name.
                    m_Material = m_Material == null ? new Material() : new Material { name = m_Material.name, color = m_Material.color };
                    ownMaterial = true;
                }
                return m_Material;
            }
            set
            {
                m_Material = value;
                ownMaterial = false;
            }
        }
    }

    public sealed class SpriteRenderer : Renderer
    {
        [SerializeField] Sprite m_Sprite;

        public Sprite sprite { get => m_Sprite; set => m_Sprite = value; }
    }

    public sealed class LineRenderer : Renderer
    {
        [SerializeField] Vector3[] m_Positions = new Vector3[0];

        public int positionCount
        {
            get => m_Positions.Length;
            set => Array.Resize(ref m_Positions, Math.Max(0, value));
        }

        public void SetPosition(int index, Vector3 position) => m_Positions[index] = position;
        public Vector3 GetPosition(int index) => m_Positions[index];
    }

    public sealed class Sprite : Object { }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public sealed class Texture2D : Texture
    {
        Texture2D() { }

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public enum RenderTextureFormat { ARGB32 = 0 }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth) : this(width, height, depth, RenderTextureFormat.ARGB32) { }

        /// <summary>
        /// Depth and format are dropped; only the size is stored.
        /// </summary>
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
        {
            this.width = width;
            this.height = height;
        }

        public void Release() { }
    }

    public sealed class Camera : Behaviour
    {
        public Color backgroundColor { get; set; }
        public RenderTexture targetTexture { get; set; }
    }

    public sealed class Canvas : Behaviour { }

    public sealed class CanvasGroup : Behaviour
    {
        [SerializeField] float m_Alpha = 1f;

        public float alpha { get => m_Alpha; set => m_Alpha = Mathf.Clamp01(value); }
    }

    public static class Screen
    {
        static Screen() => Engine.Resetting += () => fullScreen = true;

        /// <summary>
        /// Fixed at 1920 by 1080 here, whatever the host's display; Unity reports the actual screen
        /// or window size.
        /// </summary>
        public static int width => 1920;
        public static int height => 1080;
        public static bool fullScreen { get; set; } = true;
    }

    public static class RenderSettings
    {
        static RenderSettings() => Engine.Resetting += () => fog = false;

        public static bool fog { get; set; }
    }
}
