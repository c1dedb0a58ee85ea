using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Elvilor.UI
{
    /// <summary>
    /// A carousel over the ScrollRect on the same object. The items stand side by side in the
    /// ScrollRect's content, ShowNumber of them in view; the arrows (ScrollRectMove), the page dots
    /// and the end of a drag move the view to one item, and a caption shows the text of the first
    /// item in view. The dots are made from basePrefab on a bar ("base") that can show its own
    /// graphic.
    /// </summary>
    public class SRollingAds : MonoBehaviour, IBeginDragHandler, IEndDragHandler
    {
        /// <summary>
        /// How fast the content slides to the chosen item, as a share of the way per second.
        /// </summary>
        private const float MOVE_SPEED = 10f;

        // viewport //
        public Vector2 ScrollRectSizeDelta;
        public int ShowNumber = 1;
        public float spacingX = 0;

        // mask //
        public bool isShowMaskGraphic = false;
        public Sprite MasSprite;
        public Color MasColor = Color.white;

        // page dots //
        public GameObject basePrefab;
        public bool ShowbaseGraphic = false;
        public Sprite baseSprite;
        public Color baseColor = Color.white;
        public float PageImageHeight = 40;
        public Vector2 baseCellSize = new Vector2(20, 20);
        public float basecingX = 10;
        public Vector3 basepos = Vector3.zero;

        // caption //
        public bool isActiveText = true;
        public int TextfontSize = 28;
        public Vector3 Textpos = new Vector3(0, 40, 0);
        public TextAnchor textAnchor = TextAnchor.MiddleCenter;

        private ScrollRect m_scrollRect;
        private RectTransform m_viewport;
        private RectTransform m_content;
        private Image m_maskImage;
        private Mask m_mask;
        private RectTransform m_base;
        private Image m_baseImage;
        private ToggleGroup m_dotGroup;
        private Text m_text;

        private List<string> m_texts = new List<string>();
        private List<RectTransform> m_items = new List<RectTransform>();
        private List<GameObject> m_dots = new List<GameObject>();

        private int m_current = 0;
        private float m_step = 0;
        private bool m_isMoving = false;
        private bool m_isDragging = false;

        protected virtual void Awake()
        {
            m_scrollRect = GetComponent<ScrollRect>();
            if (m_scrollRect == null)
            {
                m_scrollRect = gameObject.AddComponent<ScrollRect>();
            }
            m_content = m_scrollRect.content;
            if (m_content == null)
            {
                m_viewport = CreateRect("Viewport", transform);
                m_viewport.anchorMin = Vector2.zero;
                m_viewport.anchorMax = Vector2.one;
                m_viewport.offsetMin = Vector2.zero;
                m_viewport.offsetMax = Vector2.zero;
                // Behind the arrow buttons and everything else on the carousel.
                m_viewport.SetAsFirstSibling();
                m_content = CreateRect("Content", m_viewport);
                m_content.anchorMin = Vector2.zero;
                m_content.anchorMax = new Vector2(0, 1);
                m_content.pivot = new Vector2(0, 0.5f);
                m_content.sizeDelta = Vector2.zero;
                m_content.anchoredPosition = Vector2.zero;
                m_scrollRect.viewport = m_viewport;
                m_scrollRect.content = m_content;
            }
            else
            {
                m_viewport = m_scrollRect.viewport != null ? m_scrollRect.viewport : m_content.parent as RectTransform;
            }
            if (m_viewport != null)
            {
                m_maskImage = m_viewport.GetComponent<Image>();
                if (m_maskImage == null)
                {
                    m_maskImage = m_viewport.gameObject.AddComponent<Image>();
                }
                m_mask = m_viewport.GetComponent<Mask>();
                if (m_mask == null)
                {
                    m_mask = m_viewport.gameObject.AddComponent<Mask>();
                }
            }

            // the bar of page dots, at the bottom centre //
            m_base = CreateRect("Base", transform);
            m_base.anchorMin = new Vector2(0.5f, 0);
            m_base.anchorMax = new Vector2(0.5f, 0);
            m_base.pivot = new Vector2(0.5f, 0);
            m_baseImage = m_base.gameObject.AddComponent<Image>();
            m_dotGroup = m_base.gameObject.AddComponent<ToggleGroup>();

            // the caption, across the bottom //
            RectTransform textRect = CreateRect("Text", transform);
            textRect.anchorMin = Vector2.zero;
            textRect.anchorMax = new Vector2(1, 0);
            textRect.pivot = new Vector2(0.5f, 0);
            m_text = textRect.gameObject.AddComponent<Text>();
            m_text.font = Resources.GetBuiltinResource<Font>("Arial.ttf");

            m_scrollRect.onValueChanged.AddListener(OnScrollValueChanged);
        }

        /// <summary>
        /// Adds an item after the others; it is laid out by the next Refresh.
        /// </summary>
        public void AddItem(string text, GameObject item)
        {
            RectTransform rect = item.GetComponent<RectTransform>();
            if (rect == null)
            {
                rect = item.AddComponent<RectTransform>();
            }
            rect.SetParent(m_content, false);
            m_items.Add(rect);
            m_texts.Add(text);
        }

        /// <summary>
        /// Applies the settings, lays the items out side by side, remakes the dots and shows the
        /// current item (the first one after the first Refresh).
        /// </summary>
        public void Refresh()
        {
            // mask //
            if (m_mask != null)
            {
                m_mask.showMaskGraphic = isShowMaskGraphic;
            }
            if (m_maskImage != null)
            {
                m_maskImage.sprite = MasSprite;
                m_maskImage.color = MasColor;
            }

            // caption //
            m_text.fontSize = TextfontSize;
            m_text.alignment = textAnchor;
            RectTransform textRect = m_text.rectTransform;
            textRect.sizeDelta = new Vector2(0, TextfontSize * 1.5f);
            textRect.anchoredPosition3D = Textpos;
            m_text.gameObject.SetActive(isActiveText);

            // items //
            Vector2 size = ScrollRectSizeDelta;
            if (size.x <= 0 && m_viewport != null)
            {
                size.x = m_viewport.rect.width;
            }
            if (size.y <= 0 && m_viewport != null)
            {
                size.y = m_viewport.rect.height;
            }
            int show = Mathf.Max(1, ShowNumber);
            float width = (size.x - spacingX * (show - 1)) / show;
            m_step = width + spacingX;
            for (int i = 0; i < m_items.Count; i++)
            {
                RectTransform rect = m_items[i];
                rect.anchorMin = new Vector2(0, 0.5f);
                rect.anchorMax = new Vector2(0, 0.5f);
                rect.pivot = new Vector2(0, 0.5f);
                rect.sizeDelta = new Vector2(width, size.y);
                rect.anchoredPosition = new Vector2(i * m_step, 0);
                rect.localScale = Vector3.one;
            }
            m_content.sizeDelta = new Vector2(Mathf.Max(0, m_items.Count * m_step - spacingX), 0);

            if (basePrefab != null)
            {
                CreateToggleDots();
            }
            else
            {
                SetupBase();
            }
            MoveTo(m_current, true);
        }

        /// <summary>
        /// Remakes the page dots from basePrefab, one for each place the view can stop at, in a row
        /// on the base bar; a dot's Toggle, if it has one, moves the view to its place.
        /// </summary>
        public void CreateToggleDots()
        {
            foreach (GameObject dot in m_dots)
            {
                Destroy(dot);
            }
            m_dots.Clear();
            SetupBase();
            if (basePrefab == null)
            {
                return;
            }
            int count = PageCount();
            float rowWidth = count * baseCellSize.x + (count - 1) * basecingX;
            for (int i = 0; i < count; i++)
            {
                GameObject dot = Instantiate(basePrefab);
                dot.name = "dot" + i;
                RectTransform rect = dot.GetComponent<RectTransform>();
                if (rect == null)
                {
                    rect = dot.AddComponent<RectTransform>();
                }
                rect.SetParent(m_base, false);
                rect.anchorMin = new Vector2(0.5f, 0.5f);
                rect.anchorMax = new Vector2(0.5f, 0.5f);
                rect.pivot = new Vector2(0.5f, 0.5f);
                rect.sizeDelta = baseCellSize;
                rect.anchoredPosition = new Vector2(-rowWidth / 2 + baseCellSize.x / 2 + i * (baseCellSize.x + basecingX), 0);
                Toggle toggle = dot.GetComponent<Toggle>();
                if (toggle != null)
                {
                    toggle.group = m_dotGroup;
                    int index = i;
                    toggle.onValueChanged.AddListener(delegate (bool isOn) {
                        if (isOn && index != m_current)
                        {
                            MoveTo(index, false);
                        }
                    });
                }
                m_dots.Add(dot);
            }
            ShowCurrent();
        }

        /// <summary>
        /// true moves the view one item to the left (the one before), false one to the right; past
        /// either end it wraps round.
        /// </summary>
        public void ScrollRectMove(bool left)
        {
            int count = PageCount();
            int index = m_current + (left ? -1 : 1);
            if (index < 0)
            {
                index = count - 1;
            }
            else if (index >= count)
            {
                index = 0;
            }
            MoveTo(index, false);
        }

        public void OnBeginDrag(PointerEventData eventData)
        {
            m_isDragging = true;
            m_isMoving = false;
        }

        /// <summary>
        /// Snaps to the item nearest to where the drag left the content.
        /// </summary>
        public void OnEndDrag(PointerEventData eventData)
        {
            m_isDragging = false;
            MoveTo(NearestIndex(), false);
        }

        protected virtual void Update()
        {
            if (!m_isMoving || m_isDragging)
            {
                return;
            }
            Vector2 target = TargetPosition(m_current);
            Vector2 pos = Vector2.Lerp(m_content.anchoredPosition, target, Time.deltaTime * MOVE_SPEED);
            if (Mathf.Abs(pos.x - target.x) < 0.5f)
            {
                pos = target;
                m_isMoving = false;
            }
            m_content.anchoredPosition = pos;
        }

        private void MoveTo(int index, bool instant)
        {
            m_current = Mathf.Clamp(index, 0, PageCount() - 1);
            if (m_scrollRect != null)
            {
                m_scrollRect.StopMovement();
            }
            if (instant)
            {
                m_content.anchoredPosition = TargetPosition(m_current);
                m_isMoving = false;
            }
            else
            {
                m_isMoving = true;
            }
            ShowCurrent();
        }

        /// <summary>
        /// While the user drags, the dots and caption follow the item nearest the view.
        /// </summary>
        private void OnScrollValueChanged(Vector2 pos)
        {
            if (m_isDragging)
            {
                m_current = NearestIndex();
                ShowCurrent();
            }
        }

        private void ShowCurrent()
        {
            for (int i = 0; i < m_dots.Count; i++)
            {
                Toggle toggle = m_dots[i].GetComponent<Toggle>();
                if (toggle != null)
                {
                    toggle.SetIsOnWithoutNotify(i == m_current);
                }
            }
            if (m_text != null)
            {
                m_text.text = m_current < m_texts.Count ? m_texts[m_current] : string.Empty;
            }
        }

        private void SetupBase()
        {
            m_base.sizeDelta = new Vector2(ScrollRectSizeDelta.x > 0 ? ScrollRectSizeDelta.x : m_viewport.rect.width, PageImageHeight);
            m_base.anchoredPosition3D = basepos;
            m_baseImage.sprite = baseSprite;
            m_baseImage.color = baseColor;
            m_baseImage.enabled = ShowbaseGraphic;
        }

        /// <summary>
        /// The places the view can stop at: the first item in view can be any but the last
        /// ShowNumber - 1.
        /// </summary>
        private int PageCount()
        {
            return Mathf.Max(1, m_items.Count - Mathf.Max(1, ShowNumber) + 1);
        }

        private int NearestIndex()
        {
            if (m_step <= 0)
            {
                return m_current;
            }
            return Mathf.Clamp(Mathf.RoundToInt(-m_content.anchoredPosition.x / m_step), 0, PageCount() - 1);
        }

        private Vector2 TargetPosition(int index)
        {
            return new Vector2(-index * m_step, m_content.anchoredPosition.y);
        }

        private static RectTransform CreateRect(string name, Transform parent)
        {
            GameObject go = new GameObject(name);
            RectTransform rect = go.AddComponent<RectTransform>();
            rect.SetParent(parent, false);
            return rect;
        }
    }
}
