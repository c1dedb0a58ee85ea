// Stand-in for Unity UI's drawable components (UnityEngine.UI): Graphic, MaskableGraphic, Image,
// Text, Mask. They hold their settings; nothing is drawn.
using System;
using System.Text;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    [RequireComponent(typeof(CanvasRenderer))]
    public abstract class Graphic : UIBehaviour
    {
        private Color m_Color = Color.white;

        public virtual Color color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }

        public RectTransform rectTransform
        {
            get
            {
                RectTransform rt = transform as RectTransform;
                RectTransform other; return rt != null ? rt : (TryGetComponent(out other) ? other : null);
            }
        }
    }

    public abstract class MaskableGraphic : Graphic
    {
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

        public float fillAmount
        {
            get { return m_FillAmount; }
            set { m_FillAmount = value < 0f ? 0f : (value > 1f ? 1f : value); }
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
        public HorizontalWrapMode horizontalOverflow { get; set; } = HorizontalWrapMode.Wrap;
        public VerticalWrapMode verticalOverflow { get; set; } = VerticalWrapMode.Truncate;

        /// <summary>
        /// Rough height: the number of lines (source lines, wrapped at the rect width when the text
        /// wraps) times fontSize times lineSpacing.
        /// </summary>
        public virtual float preferredHeight
        {
            // Unity measures this with the font's text generator; this stub never reads font and
            // estimates from character counts instead. For example, with fontSize 10, 20 Latin
            // characters, wrapping on and a rect 50 wide, the width is 20 × 5.5 = 110. Ceiling(110
            // / 50) gives 3 lines, so the height is 3 × 10 × 1.15 × 1 = 34.5.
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
    }
}
