/*
 * A scene component that, from Awake to OnDestroy, replaces Unity's log handler and sends each
 * message to the previous handler, to a file and to the DebugOutputView console. Console and
 * default output are switched by inspector fields that are read on every message. File output is
 * switched on only when a file name is set when Awake runs.
 */
using System.IO;
using UnityEngine;

namespace Elvilor.DebugHelper
{
    public class OverridenLogHandler : MonoBehaviour, ILogHandler
    {
        /// <summary>
        /// Public so it can be set in the inspector. It is checked per message, so changing it at
        /// runtime takes effect on the next log.
        /// </summary>
        public bool m_bLogDefault = true;

        public bool m_bLogConsole = false;

        /// <summary>
        /// Derived once in InitLogFile from whether m_strLogFilename is empty; later changes to the
        /// name have no effect.
        /// </summary>
        private bool m_bLogFile;
        public string m_strLogFilename;
        private FileStream m_FileStream;
        private StreamWriter m_StreamWriter;

        /// <summary>
        /// Captured by the field initialiser before Awake installs this component, so this is the
        /// handler that gets forwarded to and restored.
        /// </summary>
        private ILogHandler m_DefaultLogHandler = Debug.unityLogger.logHandler;
        void Awake()
        {
            InitLogFile(m_strLogFilename);
            Debug.unityLogger.logHandler = this;
        }
        void InitLogFile(string strFilename)
        {
            // Decides from the m_strLogFilename field. Awake passes that same value as the
            // argument.
            m_bLogFile = !string.IsNullOrEmpty(m_strLogFilename);
            if (m_bLogFile)
            {
                // The name is joined under the persistent data folder, so it may contain
                // subfolders only if they already exist.
                string strFile = Application.persistentDataPath + "/" + m_strLogFilename;
                // Create empties an existing file, so each run starts with a clean log.
                m_FileStream = new System.IO.FileStream(strFile, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite);
                m_StreamWriter = new System.IO.StreamWriter(m_FileStream);
            }
        }
        private void OnDestroy()
        {
            // m_bLogFile is true only when both the stream and the writer were opened in
            // InitLogFile.
            if (m_bLogFile)
            {
                if (m_StreamWriter != null)
                {
                    m_StreamWriter.Close();
                }
                if (m_FileStream != null)
                {
                    m_FileStream.Close();
                }
            }
            Debug.unityLogger.logHandler = m_DefaultLogHandler;    
        }
        public void LogFormat(LogType logType, UnityEngine.Object context, string format, params object[] args)
        {
            if(m_bLogDefault)
            {
                m_DefaultLogHandler.LogFormat(logType, context, format, args);
            }
            string strMsg = null;
            if(m_bLogFile)
            {
                if(strMsg == null)
                {
                    strMsg = string.Format(format, args);
                }
                m_StreamWriter.WriteLine(strMsg);
                m_StreamWriter.Flush();
            }
            if(m_bLogConsole)
            {
                if (strMsg == null)
                {
                    strMsg = string.Format(format, args);
                }
                // Exception is shown like Error. Other log types are not sent to the console.
                switch(logType)
                {
                    case LogType.Log:
                        UI.DebugOutputView.PrintLog(strMsg);
                        break;
                    case LogType.Warning:
                        UI.DebugOutputView.PrintWarning(strMsg);
                        break;
                    case LogType.Assert:
                        UI.DebugOutputView.PrintAssert(strMsg);
                        break;
                    case LogType.Error:
                    case LogType.Exception:
                        UI.DebugOutputView.PrintError(strMsg);
                        break;
                }
            }
        }
        /// <summary>
        /// Only the exception message reaches the file and the console, without a stack trace.
        /// </summary>
        public void LogException(System.Exception exception, UnityEngine.Object context)
        {
            if (m_bLogDefault)
            {
                m_DefaultLogHandler.LogException(exception, context);
            }
            if (m_bLogFile)
            {
                m_StreamWriter.WriteLine(exception.Message);
                m_StreamWriter.Flush();
            }
            if(m_bLogConsole)
            {
                UI.DebugOutputView.PrintError(exception.Message);
            }
        }
    }
}
