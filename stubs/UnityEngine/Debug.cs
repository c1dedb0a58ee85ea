// Stand-in for UnityEngine (Unity engine): Debug, ILogger/ILogHandler/Logger, LogType, UnityException — logging to the console and Application.logMessageReceived.
using System;
using System.Collections.Concurrent;
using System.Threading;

namespace UnityEngine
{
    public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }
    public interface ILogHandler
    {
        void LogFormat(LogType logType, Object context, string format, params object[] args);
        void LogException(Exception exception, Object context);
    }

    public interface ILogger : ILogHandler
    {
        ILogHandler logHandler { get; set; }
        void Log(LogType logType, object message);
        void LogException(Exception exception);
    }

    public partial class Logger : ILogger
    {
        public Logger(ILogHandler logHandler) { this.logHandler = logHandler; logEnabled = true; filterLogType = LogType.Log; }
        public ILogHandler logHandler { get; set; }
        public bool logEnabled { get; set; }
        public LogType filterLogType { get; set; }

        public bool IsLogTypeAllowed(LogType logType)
        {
            if (!logEnabled) return false;
            if (logType == LogType.Exception || filterLogType == LogType.Exception) return true;
            return logType <= filterLogType;
        }
        static string GetString(object message) { return message == null ? "Null" : message.ToString(); }

        public void Log(LogType logType, object message) { if (IsLogTypeAllowed(logType)) logHandler.LogFormat(logType, null, "{0}", GetString(message)); }
        public void LogFormat(LogType logType, Object context, string format, params object[] args) { if (IsLogTypeAllowed(logType)) logHandler.LogFormat(logType, context, format, args); }
        public void LogException(Exception exception) { if (logEnabled) logHandler.LogException(exception, null); }
        public void LogException(Exception exception, Object context) { if (logEnabled) logHandler.LogException(exception, context); }
    }

    /// <summary>The default handler: writes to Console.Out and raises Application.logMessageReceived(Threaded).</summary>
    internal sealed class DebugLogHandler : ILogHandler
    {
        internal static int s_MainThread = Thread.CurrentThread.ManagedThreadId;
        static readonly ConcurrentQueue<Tuple<string, string, LogType>> s_Pending = new ConcurrentQueue<Tuple<string, string, LogType>>();
        static readonly object s_Lock = new object();

        public void LogFormat(LogType logType, Object context, string format, params object[] args)
        {
            // When there are no args this stub prints the format text as it stands, while Unity's
            // handler always passes the format through string.Format, so a format holding a lone
            // brace prints here but throws a FormatException in Unity.
            string msg = args == null || args.Length == 0 ? format : string.Format(format, args);
            Emit(msg, "", logType);
        }

        public void LogException(Exception exception, Object context)
        {
            if (exception == null) return;
            Emit(exception.GetType().FullName + ": " + exception.Message, exception.StackTrace ?? "", LogType.Exception, exception.ToString());
        }

        static void Emit(string condition, string stack, LogType type, string text = null)
        {
            string prefix = type == LogType.Log ? "" : type == LogType.Warning ? "Warning: " : type == LogType.Exception ? "Exception: " : type == LogType.Assert ? "Assert: " : "Error: ";
            lock (s_Lock) Console.Out.WriteLine(prefix + (text ?? condition));
            Application.RaiseLogThreaded(condition, stack, type);
            if (Thread.CurrentThread.ManagedThreadId == s_MainThread) Application.RaiseLog(condition, stack, type);
            else s_Pending.Enqueue(Tuple.Create(condition, stack, type));
        }

        /// <summary>Delivers messages logged on other threads to logMessageReceived (main thread, called by the loop).</summary>
        internal static void FlushPending()
        {
            while (s_Pending.TryDequeue(out var m)) Application.RaiseLog(m.Item1, m.Item2, m.Item3);
        }
    }

    public static partial class Debug
    {
        static readonly ILogger s_Logger = new Logger(new DebugLogHandler());
        public static ILogger unityLogger { get { return s_Logger; } }

        public static void Log(object message) { s_Logger.Log(LogType.Log, message); }
        public static void LogWarning(object message) { s_Logger.Log(LogType.Warning, message); }
        public static void LogError(object message) { s_Logger.Log(LogType.Error, message); }
        public static void LogException(Exception exception) { s_Logger.LogException(exception); }
        public static void LogException(Exception exception, Object context) { ((Logger)s_Logger).LogException(exception, context); }
    }

    public partial class UnityException : Exception
    {
        public UnityException(string message) : base(message) { }
    }
}
