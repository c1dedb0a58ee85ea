// Stand-in for UnityEngine (Unity engine): AndroidJavaClass/AndroidJavaObject — not available off Android (the constructor throws, as in Unity's editor) unless the host sets AndroidJavaObject.nativeCall.
using System;

namespace UnityEngine
{
    public partial class AndroidJavaObject : IDisposable
    {
        /// <summary>Stand-in hook: when set, Java calls go here as (className, methodName, args) and return its result
        /// (converted to the type asked for); when null, constructing a Java object throws as off-Android Unity does.</summary>
        public static Func<string, string, object[], object> nativeCall;

        readonly string m_ClassName;

        public AndroidJavaObject(string className, params object[] args)
        {
            if (nativeCall == null) throw new UnityException("AndroidJavaObject is only supported on Android (" + className + ")");
            m_ClassName = className;
        }
        internal AndroidJavaObject(string className, bool noCheck) { m_ClassName = className; }

        object CallHook(string method, object[] args)
        {
            if (nativeCall == null) throw new UnityException("AndroidJavaObject is only supported on Android");
            return nativeCall(m_ClassName, method, args ?? new object[0]);
        }
        static T Convert<T>(object r)
        {
            if (r == null) return default(T);
            if (r is T t) return t;
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(r.ToString(), true);
            if (typeof(T) == typeof(string)) return (T)(object)r.ToString();
            return (T)System.Convert.ChangeType(r, typeof(T), System.Globalization.CultureInfo.InvariantCulture);
        }

        public void Call(string methodName, params object[] args) { CallHook(methodName, args); }
        public T Call<T>(string methodName, params object[] args) { return Convert<T>(CallHook(methodName, args)); }
        public T CallStatic<T>(string methodName, params object[] args) { return Convert<T>(CallHook(methodName, args)); }
        public T GetStatic<T>(string fieldName) { return Convert<T>(CallHook("get:" + fieldName, null)); }
        public void Dispose() { }
    }

    public partial class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }

}
