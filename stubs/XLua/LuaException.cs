// Stand-in for XLua built on NLua: the exception thrown when Lua code fails to compile or run.
using System;

namespace XLua
{
    public class LuaException : Exception
    {
        public LuaException(string message) : base(message)
        {
        }

        public LuaException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>Turns an NLua failure into a LuaException whose message carries the Lua error text
        /// (or, for a C# exception raised inside a call from Lua, that exception's text).</summary>
        internal static LuaException From(NLua.Exceptions.LuaException e)
        {
            string message = e.Message;
            if (e.InnerException != null)
            {
                NLua.Exceptions.LuaScriptException script = e as NLua.Exceptions.LuaScriptException;
                string where = script != null ? script.Source : null;
                message = (string.IsNullOrEmpty(where) ? "" : where) + "c# exception: " + e.InnerException.Message;
            }
            return new LuaException(message, e);
        }
    }
}
