/*
 * Keeps timed, coloured lines of debug text and draws them all into one child UI Text, with each
 * line fading out over its last s_fDurationFade seconds. It also defines a log handler that takes
 * over Unity's logger and forwards each message to the previous handler, a log file and/or the
 * DebugOutputView console. The static Print methods reach the view through the instance set in
 * Awake, and are dropped while there is none. AppendLine drops the oldest lines when a character
 * budget is exceeded. Update counts timers down, removes expired lines and rebuilds the Text only
 * when something changed.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Elvilor.DebugHelper
{
    [XLua.LuaCallCSharp(XLua.GenFlag.No)]
    public class DebugInfoTextDisplayer : MonoBehaviour
    {
        /// <summary>
        /// Set by each Awake, so the last displayer to wake receives every static Print call.
        /// </summary>
        public static DebugInfoTextDisplayer instance;

        /// <summary>
        /// Length of the fade window in seconds. It is also the shortest lifetime a line can have,
        /// because AppendLine raises any shorter duration to it.
        /// </summary>
        public static float s_fDurationFade = 1.0f;

        /// <summary>
        /// Budget for the sum of GetCharacterCount over all lines, which includes 25 per rich line
        /// for the colour tag.
        /// </summary>
        public static int s_iMaxCharacterExist = 2048;

        /// <summary>
        /// Update rebuilds the Text only while this is set. Adding a line sets it, and so does any
        /// line inside its fade window.
        /// </summary>
        bool m_bIsDirty;
        /// <summary>
        /// Running total of GetCharacterCount over m_listLines. Every add and remove must adjust
        /// it, or the trimming in AppendLine drifts.
        /// </summary>
        int m_iCurrentCharacterCount = 0;
        /// <summary>
        /// Oldest line first. It is created lazily by the first AppendLine, so Update returns early
        /// until then.
        /// </summary>
        List<LINE_ENTRY> m_listLines;
        /// <summary>
        /// Reads false when no child Text was found. Lines are drawn wrapped in colour tags, so
        /// with rich text off those tags appear as literal text.
        /// </summary>
        public bool support_rich_txt {
            get {
                return m_txtOutput != null ? m_txtOutput.supportRichText : false;
            }
            set {
                if(m_txtOutput != null)
                {
                    m_txtOutput.supportRichText = value;
                }
            }
        }

        Text m_txtOutput;
        private SCustomLogHandler m_LogHandler;
        void Awake()
        {
            instance = this;
            // May be null, in which case lines are still tracked and timed but nothing is drawn.
            m_txtOutput = GetComponentInChildren<Text>();
            m_bIsDirty = true;
        }
        private void OnDestroy()
        {
            if (m_LogHandler != null)
            {
                m_LogHandler.Destroy();
            }
        }
        public void InitLogHandler(bool bLogDefault, bool bLogConsole, bool bLogFile)
        {
            // Constructing the handler installs it as Unity's log handler at once, and OnDestroy
            // tears down whichever handler this field holds.
            m_LogHandler = new SCustomLogHandler(bLogDefault, bLogConsole, bLogFile);
        }
        public void SetTextAlignment(TextAnchor anchor)
        {
            if (m_txtOutput != null)
            {
                m_txtOutput.alignment = anchor;
            }
        }
        public static void PrintLog(string strContent)
        {
            if (instance != null)
            {
                instance.AppendLine(strContent);
            }
        }
        public static void PrintLog(string strContent, float fTime)
        {
            if (instance != null)
            {
                // Passes a start transparency of 1, so this behaves like the one-argument overload
                // apart from the lifetime.
                instance.AppendLine(strContent, Color.white, fTime, 1);
            }
        }
        public static void PrintWarning(string strContent)
        {
            if (instance != null)
            {
                instance.AppendWarning(strContent);
            }

        }
        public static void PrintWarning(string strContent, float fTime)
        {
            if (instance != null)
            {
                instance.AppendLine(strContent, Color.yellow, fTime, 1);
            }

        }
        public static void PrintError(string strContent)
        {
            if (instance != null)
            {
                instance.AppendError(strContent);
            }
        }
        public void AppendLine(string strContent)
        {
            AppendLine(strContent, Color.white, 10.0f);
        }
        public void AppendWarning(string strContent)
        {
            AppendLine(strContent, Color.yellow, 10.0f);
        }
        public void AppendError(string strContent)
        {
            AppendLine(strContent, Color.red, 10.0f);
        }
        /// <summary>
        /// The new line is counted before trimming but is not in the list yet, so only older lines
        /// are evicted. For example, with 2000 counted and a 100-character line (125 with tag), the
        /// total is 2125 and the oldest lines go until it is 2048 or less. A single line over the
        /// whole budget empties the list and is still added. Durations below the fade window are
        /// raised to it: 0.5 becomes 1.0.
        /// </summary>
        public void AppendLine(string strContent, Color color, float fDuration = 10.0f, float fTransparency = 1.0f)
        {
            LINE_ENTRY entry = new LINE_ENTRY();
            entry.m_strTxt = strContent;
            entry.m_fTimer = fDuration < s_fDurationFade ? s_fDurationFade : fDuration;
            entry.m_bRichText = true;
            entry.m_clr = color;
            entry.m_fStartTransp = fTransparency;
            m_iCurrentCharacterCount += entry.GetCharacterCount();
            while (m_iCurrentCharacterCount > s_iMaxCharacterExist)
            {
                if (m_listLines == null || m_listLines.Count == 0)
                    break;

                m_iCurrentCharacterCount -= m_listLines[0].GetCharacterCount();
                m_listLines.RemoveAt(0);
            }
            // Builds the tagged string now. m_fCurrTransp still has its default of 1, so the line
            // shows at full alpha, and fTransparency only takes effect once fading begins.
            entry.UpdateText(entry.m_bRichText);

            if (m_listLines == null)
            {
                m_listLines = new List<LINE_ENTRY>();
            }
            m_listLines.Add(entry);
            m_bIsDirty = true;
        }

        void Update()
        {
            if (m_listLines == null)
            {
                return;
            }
            int iCnt = m_listLines.Count;
            // Walks backwards so that RemoveAt does not shift lines that have not been visited
            // yet.
            for (int i = iCnt - 1; i >= 0; i--)
            {
                m_listLines[i].UpdateEntry();
                // A line that reaches zero this frame also matches here, so its removal below
                // still triggers a rebuild.
                if (m_listLines[i].m_fTimer < s_fDurationFade && m_listLines[i].m_fTimer >= 0.0f)
                {
                    m_bIsDirty = true;
                }
                if (m_listLines[i].m_fTimer <= 0.0f)
                {
                    m_iCurrentCharacterCount -= m_listLines[i].GetCharacterCount();
                    m_listLines.RemoveAt(i);
                }
            }
            if (m_bIsDirty)
            {
                if (m_txtOutput != null)
                {
                    System.Text.StringBuilder sbText = new System.Text.StringBuilder(1024);
                    foreach (LINE_ENTRY line in m_listLines)
                    {
                        // Lines at zero were removed by the loop above, so this only guards the
                        // rebuild.
                        if (line.m_fTimer <= 0.0f)
                        {
                            continue;
                        }
                        if (line.m_bRichText)
                        {
                            // Refreshes the cached tag with the alpha computed in UpdateEntry this
                            // frame.
                            if (line.IsFading())
                            {
                                line.UpdateText(false);
                            }
                            // AppendLine adds a newline after every line, so the text ends with
                            // one.
                            sbText.AppendLine(line.m_strCached);
                        }
                        else
                        {
                            sbText.AppendLine(line.m_strTxt);
                        }
                    }
                    m_txtOutput.text = sbText.ToString();
                }
                m_bIsDirty = false;
            }
        }
        /// <summary>
        /// A class, not a struct, so the list holds references and UpdateEntry calls through
        /// m_listLines[i] change the stored line.
        /// </summary>
        class LINE_ENTRY
        {
            public string m_strTxt;
            public string m_strCached;
            public float m_fTimer;
            public float m_fStartTransp = 1.0f;
            public float m_fCurrTransp = 1.0f;
            public Color m_clr = Color.white;
            public bool m_bRichText;
            /// <summary>
            /// Alpha falls linearly with the remaining time. With a fade of 1, a start transparency
            /// of 1 and 0.4 s left, the alpha is 0.4. A step past zero clamps both the timer and
            /// the alpha to 0.
            /// </summary>
            public void UpdateEntry()
            {
                if (m_fTimer <= 0.0f)
                    return;

                m_fTimer -= Time.deltaTime;
                if (m_fTimer < 0)
                {
                    m_fTimer = 0.0f;
                    m_fCurrTransp = 0.0f;
                }
                else if (m_bRichText && m_fTimer < s_fDurationFade)
                {
                    m_fCurrTransp = (m_fTimer / s_fDurationFade) * m_fStartTransp;
                }
            }
            /// <summary>
            /// Produces &lt;color=#RRGGBBAA&gt;text&lt;/color&gt;, scaling each channel to 0–255
            /// and truncating. An alpha of 0.4 gives 102, which is 6 and 6 in base 16, so "66". The
            /// wrapper is 8 + 8 + 1 + 8 = 25 characters, which is the overhead GetCharacterCount
            /// adds.
            /// </summary>
            void InternalUpdateText()
            {
                int iColorR = (int)(m_clr.r * 255.0f);
                int iColorG = (int)(m_clr.g * 255.0f);
                int iColorB = (int)(m_clr.b * 255.0f);
                int iColorA = (int)(m_fCurrTransp * 255.0f);
                m_strCached = @"<color=#" + NumericStringFormat.DecToHexSingleByte(iColorR)
                     + NumericStringFormat.DecToHexSingleByte(iColorG)
                     + NumericStringFormat.DecToHexSingleByte(iColorB)
                     + NumericStringFormat.DecToHexSingleByte(iColorA) + ">" + m_strTxt +
                     "</color>";

            }
            /// <summary>
            /// Forced calls always rebuild. Otherwise the string is rebuilt only for rich lines
            /// whose alpha lies strictly between 0 and the start transparency, so a line at zero
            /// keeps its last string until it is removed.
            /// </summary>
            public void UpdateText(bool bForcedUpdate = false)
            {
                if (bForcedUpdate)
                {
                    InternalUpdateText();
                    return;
                }
                if (m_bRichText && m_fCurrTransp > 0 && m_fCurrTransp < m_fStartTransp)
                {
                    InternalUpdateText();
                    return;
                }
            }
            public bool IsFading()
            {
                if (m_bRichText)
                {
                    // True only inside the last s_fDurationFade seconds, excluding exactly zero.
                    return m_fTimer < s_fDurationFade && m_fTimer > 0.0f;
                }
                return false;
            }
            public void Reset()
            {
                m_strTxt = null;
                m_strCached = null;
                m_fTimer = 0.0f;
                m_fStartTransp = 1.0f;
                m_fCurrTransp = 1.0f;
                m_clr = Color.white;
                m_bRichText = false;
            }
            public int GetCharacterCount()
            {
                if (m_strTxt != null)
                {
                    // The 25 matches the length of the colour wrapper added by InternalUpdateText.
                    // Null text counts as 0.
                    return m_strTxt.Length + (m_bRichText ? 25 : 0);
                }
                return 0;
            }
        }
    }

    /// <summary>
    /// Replaces Unity's log handler from construction until Destroy. Each message is sent to the
    /// handler that was active before, to a file and to the DebugOutputView console, as the three
    /// flags select.
    /// </summary>
    public class SCustomLogHandler : UnityEngine.ILogHandler
    {

        private bool m_bLogDefault = true;
        private bool m_bLogFile;
        private bool m_bLogConsole;

        private System.IO.FileStream m_FileStream;
        private System.IO.StreamWriter m_StreamWriter;
        /// <summary>
        /// Field initialisers run before the constructor body, so this captures whatever handler
        /// was installed before this one replaces it. Forwarding and Destroy both use that captured
        /// handler.
        /// </summary>
        private UnityEngine.ILogHandler m_DefaultLogHandler = Debug.unityLogger.logHandler;

        public SCustomLogHandler(bool bLogDefault = true, bool bLogConsole = false, bool bLogFile = false)
        {
            m_bLogDefault = bLogDefault;
            m_bLogConsole = bLogConsole;
            m_bLogFile = bLogFile;
            if (m_bLogFile)
            {
                // The file name is fixed, and it sits under the platform's persistent data folder.
                string strFile = Application.persistentDataPath + "/ARExplorerLogs.txt";
                // Create truncates an existing file, so each run starts with an empty log.
                m_FileStream = new System.IO.FileStream(strFile, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite);
                m_StreamWriter = new System.IO.StreamWriter(m_FileStream);
            }
            Debug.unityLogger.logHandler = this;
        }
        public void Destroy()
        {
            // Restores the handler first, so later messages no longer reach this writer once it is
            // closed.
            Debug.unityLogger.logHandler = m_DefaultLogHandler;
            if(m_StreamWriter != null)
            {
                m_StreamWriter.Close();
            }
            if(m_FileStream != null)
            {
                m_FileStream.Close();
            }
        }
        public void LogFormat(LogType logType, UnityEngine.Object context, string format, params object[] args)
        {
            if (m_bLogDefault && m_DefaultLogHandler != null)
            {
                m_DefaultLogHandler.LogFormat(logType, context, format, args);
            }
            // The formatted text is built at most once and then shared by the file and console
            // outputs.
            string strMsg = null;
            if (m_bLogFile)
            {
                if(strMsg == null)
                {
                    strMsg = string.Format(format, args);
                }
                // Written as one line per message. The flush after each message keeps the file
                // current if the app is killed.
                m_StreamWriter.WriteLine(strMsg);
                m_StreamWriter.Flush();
            }
            if (m_bLogConsole)
            {
                if (strMsg == null)
                {
                    strMsg = string.Format(format, args);
                }
                // Exception is shown like Error. Other log types are not sent to the console.
                switch (logType)
                {
                    case LogType.Log:
                        // The DebugOutputView methods only queue the line, and it appears at that
                        // view's next Update.
                        Elvilor.UI.DebugOutputView.PrintLog(strMsg);
                        break;
                    case LogType.Warning:
                        Elvilor.UI.DebugOutputView.PrintWarning(strMsg);
                        break;
                    case LogType.Assert:
                        Elvilor.UI.DebugOutputView.PrintAssert(strMsg);
                        break;
                    case LogType.Error:
                    case LogType.Exception:
                        Elvilor.UI.DebugOutputView.PrintError(strMsg);
                        break;
                }
            }
        }
        /// <summary>
        /// Only the exception message reaches the console and the file, without a stack trace.
        /// </summary>
        public void LogException(System.Exception exception, UnityEngine.Object context)
        {
            if (m_bLogDefault)
            {
                m_DefaultLogHandler.LogException(exception, context);
            }
            if (m_bLogConsole)
            {
                Elvilor.UI.DebugOutputView.PrintError(exception.Message);
            }
            if (m_bLogFile)
            {
                m_StreamWriter.WriteLine(exception.Message);
                m_StreamWriter.Flush();
            }
        }
    }
}
