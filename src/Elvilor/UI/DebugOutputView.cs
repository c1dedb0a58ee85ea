/*
 * An on-screen console in which each message becomes its own pooled UI Text line under a layout
 * group. The static Print methods only add a request to a queue, under a lock on that queue.
 * Update drains the queue into Append, then ticks every active line so that timed lines fade and
 * go back to the pool. TextEntryGroup moves entries between the layout root and a suspended folder
 * as they become active or inactive. Append caps the number of active lines at m_iMaxEntryCount.
 * The Print methods default to a duration of -1, which keeps a line until it is cleared or pushed
 * out.
 */
using Elvilor.Collections;
using Elvilor.Collections.Generic;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Elvilor.UI
{
    /// <summary>
    /// One pooled console line. Base colour and alpha are stored apart from the Text, so fading can
    /// scale the alpha without losing the colour.
    /// </summary>
    class TextEntry : IReusable
    {

        /// <summary>
        /// Giving the same object again does nothing. Any other object gets, or is given, a Text
        /// and a ContentSizeFitter. A newly added fitter uses the preferred height, so each line
        /// grows to its wrapped text and the layout group can stack the lines. An existing fitter
        /// keeps its settings.
        /// </summary>
        public GameObject game_obj
        {
            set
            {
                if (m_txt != null)
                {
                    if (m_txt.gameObject != value)
                    {
                        OnDestroy();
                    }
                    else
                    {
                        return;
                    }
                }
                m_txt = value != null ? value.GetComponent<Text>() : null;
                if (m_txt == null)
                {
                    m_txt = value.AddComponent<Text>();
                }
                if (m_txt != null)
                {
                    m_txt.color = new Color(m_color.r, m_color.g, m_color.b, m_fAlpha);
                    // Rich text starts off, and Append sets it for each line.
                    m_txt.supportRichText = false;
                    m_txt.verticalOverflow = VerticalWrapMode.Overflow;
                    m_txt.font = Resources.GetBuiltinResource<Font>("Arial.ttf");
                    m_txt.fontStyle = FontStyle.Normal;
                    m_txt.fontSize = 32;
                    m_txt.alignment = TextAnchor.UpperLeft;
                }
                ContentSizeFitter sizeFitter = value.GetComponent<ContentSizeFitter>();
                if (sizeFitter == null)
                {
                    sizeFitter = value.AddComponent<ContentSizeFitter>();
                    sizeFitter.horizontalFit = ContentSizeFitter.FitMode.Unconstrained;
                    sizeFitter.verticalFit = ContentSizeFitter.FitMode.PreferredSize;
                }
            }
            get
            {
                if (m_txt != null)
                {
                    return m_txt.gameObject;
                }
                return null;
            }
        }
        /// <summary>
        /// Any negative value is stored as -1, meaning the line never expires. Other values are
        /// raised to the fade window, so 0 and 0.3 both become 1.0.
        /// </summary>
        public float timer
        {
            set
            {
                if (value < 0f)
                {
                    m_fTimer = -1f;
                }
                else
                {
                    m_fTimer = value < s_fDurationFade ? s_fDurationFade : value;
                }
            }
            get
            {
                return m_fTimer;
            }
        }
        public string text
        {
            set
            {
                if (m_txt != null)
                {
                    m_txt.text = value;
                }
            }
            get
            {
                if (m_txt != null)
                {
                    return m_txt.text;
                }
                return null;
            }
        }
        public Font font
        {
            set
            {
                if (m_txt != null)
                {
                    m_txt.font = value;
                }
            }
            get
            {
                if (m_txt != null)
                {
                    return m_txt.font;
                }
                return null;
            }

        }
        public int font_size
        {
            set
            {
                if (m_txt != null)
                {
                    m_txt.fontSize = value;
                }
            }
            get
            {
                if (m_txt != null)
                {
                    return m_txt.fontSize;
                }
                return 0;
            }
        }
        public Color color
        {
            set
            {
                m_color = value;
                if (m_txt != null)
                {
                    m_txt.color = new Color(m_color.r, m_color.g, m_color.b, m_fAlpha);
                }
            }
            get
            {
                return m_color;
            }
        }
        public float alpha
        {
            set
            {
                m_fAlpha = value;
                if (m_txt != null)
                {
                    m_txt.color = new Color(m_color.r, m_color.g, m_color.b, m_fAlpha);
                }
            }
            get
            {
                return m_fAlpha;
            }
        }
        public bool is_rich
        {
            set
            {
                if (m_txt != null)
                {
                    m_txt.supportRichText = value;
                }
            }
            get
            {
                if (m_txt != null)
                {
                    return m_txt.supportRichText;
                }
                return false;
            }
        }
        static float s_fDurationFade = 1.0f;
        Text m_txt;
        float m_fTimer;
        Color m_color = Color.white;
        float m_fAlpha = 1.0f;
        /// <summary>
        /// Does nothing for -1. Above the fade window it only counts down. Inside the window the
        /// alpha is the remaining fraction times m_fAlpha: 0.25 s left with m_fAlpha 1 gives 0.25.
        /// It clamps to exactly 0, which TextEntryGroup.Update treats as expired.
        /// </summary>
        public void Update()
        {
            if (m_fTimer < 0)
            {
                return;
            }
            m_fTimer -= Time.deltaTime;
            if(m_fTimer > s_fDurationFade)
            {
                return;
            }
            if (m_fTimer < 0)
            {
                m_fTimer = 0;
            }
            float fAlpha = m_fTimer / s_fDurationFade;
            if (m_txt != null)
            {
                m_txt.color = new Color(m_color.r, m_color.g, m_color.b, fAlpha * m_fAlpha);
            }
        }
        /// <summary>
        /// Assumes game_obj was set, as CreateInstance does before any entry is handed out.
        /// </summary>
        public void OnRequest()
        {
            m_txt.gameObject.SetActive(true);
        }
        public void OnRecycle()
        {
            m_txt.gameObject.SetActive(false);
        }
        public void OnDestroy()
        {

        }
    }
    /// <summary>
    /// Adds reparenting to the pool's operations: requested entries go under active_root, and
    /// recycled ones go under inactive_root.
    /// </summary>
    class TextEntryGroup : ObjectPool<TextEntry>
    {
        public Transform active_root { set { m_transActiveRoot = value; } }
        public Transform inactive_root { set { m_transInactiveRoot = value; } }
        Transform m_transActiveRoot;
        Transform m_transInactiveRoot;

        protected override TextEntry CreateInstance()
        {
            TextEntry entry = new TextEntry();
            // Starts at the scene root until Request moves it under the active root.
            GameObject obj_line = new GameObject("ln");
            entry.game_obj = obj_line;
            return entry;
        }
        public override TextEntry Request()
        {
            TextEntry entry = base.Request();
            if (entry != null)
            {
                // If active_root was never set, because Awake found no VerticalLayoutGroup, this
                // passes null and the line goes to the scene root.
                entry.game_obj.transform.SetParent(m_transActiveRoot);
            }
            return entry;
        }
        public override void Recycle(TextEntry instance)
        {
            if (instance != null)
            {
                instance.game_obj.transform.SetParent(m_transInactiveRoot);
                base.Recycle(instance);
            }
        }
        /// <summary>
        /// Does the work of the base pool itself: it moves the entry from the active list to the
        /// inactive list and calls OnRecycle. An index past the end is ignored.
        /// </summary>
        public override void Recycle(int index)
        {
            if (index < m_listActive.Count)
            {
                TextEntry instance = m_listActive[index];
                instance.game_obj.transform.SetParent(m_transInactiveRoot);
                instance.OnRecycle();
                m_listActive.RemoveAt(index);
                m_listInactive.Add(instance);
            }
        }
        /// <summary>
        /// Reparents and deactivates every active entry, then empties the active list in one step.
        /// </summary>
        public override void RecycleAll()
        {
            int iCnt = m_listActive.Count;
            for (int i = iCnt - 1; i >= 0; i--)
            {
                TextEntry instance = m_listActive[i];
                instance.game_obj.transform.SetParent(m_transInactiveRoot);
                instance.OnRecycle();
                m_listInactive.Add(instance);
            }
            m_listActive.Clear();
        }
        /// <summary>
        /// Walks backwards so that Recycle(i) removing an entry does not skip others. The exact
        /// comparison with 0 works because TextEntry.Update clamps to 0, and entries at -1 never
        /// match.
        /// </summary>
        public void Update()
        {
            int iCnt = m_listActive.Count;
            for(int i = iCnt - 1; i >= 0; i--)
            {
                TextEntry entry = m_listActive[i];
                entry.Update();
                if(entry.timer == 0)
                {
                    this.Recycle(i);
                }
            }
        }
    }
    [XLua.LuaCallCSharp(XLua.GenFlag.No)]
    public class DebugOutputView : MonoBehaviour
    {
        public static DebugOutputView instance;
        /// <summary>
        /// Serialized so the cap can be set per scene. Append recycles active lines while the count
        /// is at or above this value.
        /// </summary>
        [SerializeField]
        int m_iMaxEntryCount = 256;
        TextEntryGroup m_EntryGrp = new TextEntryGroup();
        ScrollRect m_ScrollRect;
        RectTransform m_rcTransScrollRect;
        LayoutGroup m_LayoutGrp;
        RectTransform m_rcTransLayoutGrp;
        LayoutElement m_LayoutElem;
        Scrollbar m_Scrollbar;
        private DebugHelper.SCustomLogHandler m_LogHandler;
        /// <summary>
        /// A queued print request, copied into the queue by value.
        /// </summary>
        struct LINE_ENTRY
        {
            public string m_strContent;
            public Color m_color;
            public bool m_bRichText;
            public float m_fDuration;
            public LINE_ENTRY(string strContent, Color clr, bool bRich, float fDuration)
            {
                this.m_strContent = strContent;
                this.m_color = clr;
                this.m_bRichText = bRich;
                this.m_fDuration = fDuration;
            }
        }
        /// <summary>
        /// Both the queue and the lock object. It is shared between Print callers and Update.
        /// </summary>
        List<LINE_ENTRY> m_listReqQueue = new List<LINE_ENTRY>(); 
        void Awake()
        {
            instance = this;
            VerticalLayoutGroup groupVLayout = this.GetComponentInChildren<VerticalLayoutGroup>();
            if(groupVLayout != null)
            {
                m_EntryGrp.active_root = groupVLayout.transform;
                // Recycled lines are parked under this transform while they are inactive.
                m_EntryGrp.inactive_root = ReusableHelper.GetSuspendedDir("ui\\console");     
            }
            m_ScrollRect = this.GetComponentInChildren<ScrollRect>();
            if(m_ScrollRect != null)
            {
                m_rcTransScrollRect = m_ScrollRect.GetComponent<RectTransform>();
            }
            // Used only by OnUpdateLayout, which needs this group's RectTransform and
            // LayoutElement.
            m_LayoutGrp = this.GetComponentInChildren<LayoutGroup>();
            if(m_LayoutGrp != null)
            {
                m_rcTransLayoutGrp = m_LayoutGrp.GetComponent<RectTransform>();
                m_LayoutElem = m_LayoutGrp.GetComponent<LayoutElement>();
            }
            m_Scrollbar = this.GetComponentInChildren<Scrollbar>();
        }
        private void OnDestroy()
        {
            if (m_LogHandler != null)
            {
                m_LogHandler.Destroy();
            }
        }
        void Update()
        {
            // Append runs while the lock is held, so Print calls made during the drain wait until
            // it finishes.
            lock(m_listReqQueue)
            {
                if (m_listReqQueue != null && m_listReqQueue.Count > 0)
                {
                    foreach (LINE_ENTRY ln in m_listReqQueue)
                    {
                        LINE_ENTRY entry = ln;
                        Append(entry.m_strContent, entry.m_color, entry.m_bRichText, entry.m_fDuration);
                    }
                    m_listReqQueue.Clear();
                }
            }
            // Ticked after the drain, so lines appended this frame already count down once.
            m_EntryGrp.Update();
        }
        public void InitLogHandler(bool bLogDefault, bool bLogConsole, bool bLogFile)
        {
            // With bLogConsole true, every Unity log message comes back into this view's Print
            // methods.
            m_LogHandler = new DebugHelper.SCustomLogHandler(bLogDefault, bLogConsole, bLogFile);
        }
        public void Show()
        {
            this.gameObject.SetActive(true);
        }
        public void Hide()
        {
            this.gameObject.SetActive(false);
        }
        public void Clear()
        {
            m_EntryGrp.RecycleAll();
        }
        /// <summary>
        /// Recycles index 0, the first entry in the active list, until there is room. For example,
        /// with a cap of 256 and 256 lines active, one is recycled before the new one is requested.
        /// The color setter keeps the stored alpha and ignores clr.a, which also restores full
        /// opacity to an entry that faded out in an earlier use. default(Color) therefore shows as
        /// black.
        /// </summary>
        public void Append(string strContent, Color clr = default(Color), bool bRichText = false, float fDuration = 10)
        {
            while (m_EntryGrp.GetActiveCount() >= m_iMaxEntryCount)
            {
                m_EntryGrp.Recycle(0);
            }
            var instance = m_EntryGrp.Request();
            instance.color = clr;
            instance.is_rich = bRichText;
            instance.timer = fDuration;
            instance.text = strContent;
            // Re-centres the layout and scrolls to the end after each line.
            OnUpdateLayout();
        }
        /// <summary>
        /// Before Awake has set instance, the message is dropped. Otherwise it shows at the next
        /// Update, in white.
        /// </summary>
        public static void PrintLog(string strContent, bool bRich = false, float fDuration = -1)
        {
            if(instance != null)
            {
                lock (instance.m_listReqQueue)
                {
                    instance.m_listReqQueue.Add(new LINE_ENTRY(strContent, Color.white, bRich, fDuration));
                }
            }
        }
        public static void PrintError(string strContent, bool bRich = false, float fDuration = -1)
        {
            if (instance != null)
            {
                lock (instance.m_listReqQueue)
                {
                    instance.m_listReqQueue.Add(new LINE_ENTRY(strContent, Color.red, bRich, fDuration));
                }
            }
        }
        public static void PrintWarning(string strContent, bool bRich = false, float fDuration = -1)
        {
            if (instance != null)
            {
                lock (instance.m_listReqQueue)
                {
                    instance.m_listReqQueue.Add(new LINE_ENTRY(strContent, Color.yellow, bRich, fDuration));
                }
            }
        }
        /// <summary>
        /// Assert messages are shown in magenta so they stand apart from errors.
        /// </summary>
        public static void PrintAssert(string strContent, bool bRich = false, float fDuration = -1)
        {
            if (instance != null)
            {
                lock (instance.m_listReqQueue)
                {
                    instance.m_listReqQueue.Add(new LINE_ENTRY(strContent, Color.magenta, bRich, fDuration));
                }
            }
        }
        void OnUpdateLayout()
        {
            if (m_rcTransLayoutGrp != null && m_rcTransScrollRect != null)
            {
                // Uses the larger of the content height and the layout element's minimum height.
                float fHeightOur = m_rcTransLayoutGrp.rect.height > m_LayoutElem.minHeight ? m_rcTransLayoutGrp.rect.height : m_LayoutElem.minHeight;
                // Half the overflow past the viewport: content 800 high in a 600 viewport gives
                // 100, which moves the group up by 100.
                float fGap = (fHeightOur - m_rcTransScrollRect.rect.height) * 0.5f;
                m_LayoutGrp.transform.localPosition = new Vector3(0, fGap, 0);
            }

            if (m_Scrollbar != null)
            {
                // 0 is the bottom end of a bottom-to-top scrollbar, where the newest lines are.
                m_Scrollbar.value = 0.0f;   
            }
        }
    }

}
