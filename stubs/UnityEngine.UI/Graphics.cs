// Stand-in for Unity UI's drawable components (UnityEngine.UI): Graphic, MaskableGraphic, Image,
// RawImage, Text, Mask, RectMask2D. They hold their settings; nothing is drawn.
using System;
using System.Text;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    [RequireComponent(typeof(CanvasRenderer))]
    public abstract class Graphic : UIBehaviour
    {
        protected Material m_Material;
        private Color m_Color = Color.white;
        private bool m_RaycastTarget = true;

        public virtual Color color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }

        public virtual bool raycastTarget
        {
            get { return m_RaycastTarget; }
            set { m_RaycastTarget = value; }
        }

        public virtual Material material
        {
            get { return m_Material; }
            set { m_Material = value; }
        }

        public virtual Material materialForRendering { get { return material; } }
        public virtual Material defaultMaterial { get { return null; } }
        public virtual Texture mainTexture { get { return null; } }

        public RectTransform rectTransform
        {
            get
            {
                RectTransform rt = transform as RectTransform;
                RectTransform other; return rt != null ? rt : (TryGetComponent(out other) ? other : null);
            }
        }

        public Canvas canvas { get { return GetComponentInParent<Canvas>(); } }
        public CanvasRenderer canvasRenderer
        {
            get { CanvasRenderer r; return TryGetComponent(out r) ? r : null; }
        }
        public int depth { get { return -1; } }

        public virtual void SetAllDirty() { }
        public virtual void SetLayoutDirty() { }
        public virtual void SetVerticesDirty() { }
        public virtual void SetMaterialDirty() { }
        public virtual void Rebuild(CanvasUpdate update) { }
        public virtual void SetNativeSize() { }
        public virtual bool Raycast(Vector2 sp, Camera eventCamera) { return isActiveAndEnabled && raycastTarget; }

        /// <summary>Fades are not animated by the stand-in; the colour stays as it is.</summary>
        public virtual void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha) { }
        public virtual void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha, bool useRGB) { }
        public virtual void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) { }
    }

    public enum CanvasUpdate
    {
        Prelayout = 0,
        Layout = 1,
        PostLayout = 2,
        PreRender = 3,
        LatePreRender = 4,
        MaxUpdateValue = 5,
    }

    public abstract class MaskableGraphic : Graphic
    {
        public bool maskable { get; set; } = true;
        public bool isMaskingGraphic { get; set; }
        public virtual void RecalculateClipping() { }
        public virtual void RecalculateMasking() { }
    }

    public class Image : MaskableGraphic
    {
        public enum Type
        {
            Simple = 0,
            Sliced = 1,
            Tiled = 2,
            Filled = 3,
        }

        public enum FillMethod
        {
            Horizontal = 0,
            Vertical = 1,
            Radial90 = 2,
            Radial180 = 3,
            Radial360 = 4,
        }

        public enum OriginHorizontal { Left = 0, Right = 1 }
        public enum OriginVertical { Bottom = 0, Top = 1 }

        private Sprite m_Sprite;
        private Sprite m_OverrideSprite;
        private float m_FillAmount = 1f;

        public Sprite sprite
        {
            get { return m_Sprite; }
            set { m_Sprite = value; }
        }

        /// <summary>Shown instead of sprite while set; reads back sprite when none is set.</summary>
        public Sprite overrideSprite
        {
            get { return m_OverrideSprite != null ? m_OverrideSprite : m_Sprite; }
            set { m_OverrideSprite = value; }
        }

        public Type type { get; set; } = Type.Simple;
        public bool preserveAspect { get; set; }
        public bool fillCenter { get; set; } = true;
        public FillMethod fillMethod { get; set; } = FillMethod.Radial360;
        public bool fillClockwise { get; set; } = true;
        public int fillOrigin { get; set; }
        public float alphaHitTestMinimumThreshold { get; set; }
        public bool useSpriteMesh { get; set; }

        public float fillAmount
        {
            get { return m_FillAmount; }
            set { m_FillAmount = value < 0f ? 0f : (value > 1f ? 1f : value); }
        }

        public override Texture mainTexture
        {
            get { Sprite s = overrideSprite; return s != null ? s.texture : null; }
        }

        public bool hasBorder { get { return false; } }

        /// <summary>Sizes the rect to the pixel size of the shown sprite's texture.</summary>
        public override void SetNativeSize()
        {
            Sprite s = overrideSprite;
            RectTransform rt = rectTransform;
            if (s == null || s.texture == null || rt == null)
                return;
            rt.sizeDelta = new Vector2(s.texture.width, s.texture.height);
        }
    }

    public class RawImage : MaskableGraphic
    {
        private Rect m_UVRect = new Rect(0f, 0f, 1f, 1f);

        public Texture texture { get; set; }

        public Rect uvRect
        {
            get { return m_UVRect; }
            set { m_UVRect = value; }
        }

        public override Texture mainTexture { get { return texture; } }

        public override void SetNativeSize()
        {
            RectTransform rt = rectTransform;
            if (texture == null || rt == null)
                return;
            rt.sizeDelta = new Vector2(texture.width * m_UVRect.width, texture.height * m_UVRect.height);
        }
    }

    public class Text : MaskableGraphic
    {
        private string m_Text = string.Empty;
        private int m_FontSize = 14;

        public virtual string text
        {
            get { return m_Text; }
            set { m_Text = value ?? string.Empty; }
        }

        public Font font { get; set; }

        public int fontSize
        {
            get { return m_FontSize; }
            set { m_FontSize = value; }
        }

        public FontStyle fontStyle { get; set; } = FontStyle.Normal;
        public float lineSpacing { get; set; } = 1f;
        public bool supportRichText { get; set; } = true;
        public TextAnchor alignment { get; set; } = TextAnchor.UpperLeft;
        public bool alignByGeometry { get; set; }
        public HorizontalWrapMode horizontalOverflow { get; set; } = HorizontalWrapMode.Wrap;
        public VerticalWrapMode verticalOverflow { get; set; } = VerticalWrapMode.Truncate;
        public bool resizeTextForBestFit { get; set; }
        public int resizeTextMinSize { get; set; } = 10;
        public int resizeTextMaxSize { get; set; } = 40;
        public float pixelsPerUnit { get { return 1f; } }

        public override Texture mainTexture { get { return null; } }

        /// <summary>Rough width of the text on one line per source line, from its length and fontSize.</summary>
        public virtual float preferredWidth
        {
            get
            {
                float widest = 0f;
                foreach (string line in VisibleText().Split('\n'))
                    widest = Math.Max(widest, LineWidth(line));
                return widest;
            }
        }

        /// <summary>
        /// Rough height: the number of lines (source lines, wrapped at the rect width when the text
        /// wraps) times fontSize times lineSpacing.
        /// </summary>
        public virtual float preferredHeight
        {
            get
            {
                float width = 0f;
                RectTransform rt = rectTransform;
                if (rt != null && horizontalOverflow == HorizontalWrapMode.Wrap)
                    width = rt.rect.width;
                int lines = 0;
                foreach (string line in VisibleText().Split('\n'))
                {
                    float w = LineWidth(line);
                    int n = width > 0f ? (int)Math.Ceiling(w / width) : 1;
                    lines += Math.Max(1, n);
                }
                return lines * m_FontSize * 1.15f * lineSpacing;
            }
        }

        public virtual float minWidth { get { return 0f; } }
        public virtual float minHeight { get { return 0f; } }
        public virtual float flexibleWidth { get { return -1f; } }
        public virtual float flexibleHeight { get { return -1f; } }

        /// <summary>The text without rich-text tags when rich text is on.</summary>
        private string VisibleText()
        {
            string s = m_Text ?? string.Empty;
            if (!supportRichText || s.IndexOf('<') < 0)
                return s;
            var sb = new StringBuilder(s.Length);
            int i = 0;
            while (i < s.Length)
            {
                if (s[i] == '<')
                {
                    int close = s.IndexOf('>', i + 1);
                    if (close > i && IsTag(s.Substring(i + 1, close - i - 1)))
                    {
                        i = close + 1;
                        continue;
                    }
                }
                sb.Append(s[i]);
                i++;
            }
            return sb.ToString();
        }

        private static bool IsTag(string inner)
        {
            string t = inner.TrimStart('/').ToLowerInvariant();
            int end = t.IndexOfAny(new[] { '=', ' ' });
            string name = end >= 0 ? t.Substring(0, end) : t;
            return name == "b" || name == "i" || name == "color" || name == "size" || name == "material" || name == "quad";
        }

        /// <summary>Wide (CJK and similar) characters count a full fontSize, others about half.</summary>
        private float LineWidth(string line)
        {
            float w = 0f;
            foreach (char c in line)
            {
                if (c == '\r')
                    continue;
                w += c >= 0x2E80 ? m_FontSize : m_FontSize * 0.55f;
            }
            return w;
        }
    }

    public class Mask : UIBehaviour
    {
        public bool showMaskGraphic { get; set; } = true;

        public RectTransform rectTransform
        {
            get { RectTransform rt = transform as RectTransform; RectTransform other; return rt != null ? rt : (TryGetComponent(out other) ? other : null); }
        }

        public Graphic graphic { get { return GetComponent<Graphic>(); } }
        public virtual bool MaskEnabled() { return IsActive() && graphic != null; }
    }

    public class RectMask2D : UIBehaviour
    {
        public RectTransform rectTransform
        {
            get { RectTransform rt = transform as RectTransform; RectTransform other; return rt != null ? rt : (TryGetComponent(out other) ? other : null); }
        }
    }
}
