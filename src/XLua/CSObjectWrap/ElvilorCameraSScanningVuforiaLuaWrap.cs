/*
 * Binds Elvilor.Camera.SScanningVuforiaLua for Lua scripts via xLua. __Register attaches four
 * instance methods to the object metatable and gives the class table a constructor plus one field.
 * Every _m_ callback reads the receiver from slot 1, turns the remaining Lua argument into a C#
 * value, invokes the method and converts an exception into a Lua error. Lua can reach these
 * callbacks only after __Register has built those tables.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

namespace XLua.CSObjectWrap
{
    public class ElvilorCameraSScanningVuforiaLuaWrap
    {
        public ElvilorCameraSScanningVuforiaLuaWrap() { }
        public static void __Register(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // The counts are 0 metamethods, 4 methods, 0 getters and 0 setters, matching the four
            // methods registered below.
            Utils.BeginObjectRegister(typeof(Elvilor.Camera.SScanningVuforiaLua), L, translator, 0, 4, 0, 0, -1);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Initialize", _m_Initialize);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Show", _m_Show);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "ParsingJson", _m_ParsingJson);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnLoadBundle", _m_OnLoadBundle);
            Utils.EndObjectRegister(typeof(Elvilor.Camera.SScanningVuforiaLua), L, translator, null, null, null, null, null);
            Utils.BeginClassRegister(typeof(Elvilor.Camera.SScanningVuforiaLua), L, __CreateInstance, 1, 0, 0);
            // UnderlyingSystemType is the one class field counted above, letting Lua get at the
            // wrapped System.Type.
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(Elvilor.Camera.SScanningVuforiaLua));
            Utils.EndClassRegister(typeof(Elvilor.Camera.SScanningVuforiaLua), L, translator);
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CreateInstance(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                // Only the class table sits on the stack when Lua calls the class with no
                // arguments, so any argument raises the count above one and leads to the error at
                // the end.
                if (LuaAPI.lua_gettop(L) == 1)
                {
                    Elvilor.Camera.SScanningVuforiaLua target = new Elvilor.Camera.SScanningVuforiaLua();
                    translator.Push(L, target);
                    return 1;
                }
            }
            catch (Exception e)
            {
                // The whole exception, stack trace included, goes into the Lua error message.
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to Elvilor.Camera.SScanningVuforiaLua constructor!");
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_Initialize(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // The receiver comes from slot 1, so Lua must use obj:Method() rather than
            // obj.Method().
            Elvilor.Camera.SScanningVuforiaLua target = (Elvilor.Camera.SScanningVuforiaLua)translator.FastGetCSObj(L, 1);
            try
            {
                target.Initialize();
                return 0;
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_Show(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Elvilor.Camera.SScanningVuforiaLua target = (Elvilor.Camera.SScanningVuforiaLua)translator.FastGetCSObj(L, 1);
            try
            {
                // Slot 2 follows Lua truthiness: only nil or false, including an absent argument,
                // become false; 0 or a table become true.
                bool visible = LuaAPI.lua_toboolean(L, 2);
                target.Show(visible);
                return 0;
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_ParsingJson(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Elvilor.Camera.SScanningVuforiaLua target = (Elvilor.Camera.SScanningVuforiaLua)translator.FastGetCSObj(L, 1);
            try
            {
                // The translator converts slot 2 and the result is cast to JsonData within the
                // try, so a bad argument surfaces as a Lua error.
                Elvilor.LitJson.JsonData json = (Elvilor.LitJson.JsonData)translator.GetObject(L, 2, typeof(Elvilor.LitJson.JsonData));
                target.ParsingJson(json);
                return 0;
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_OnLoadBundle(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Elvilor.Camera.SScanningVuforiaLua target = (Elvilor.Camera.SScanningVuforiaLua)translator.FastGetCSObj(L, 1);
            try
            {
                target.OnLoadBundle();
                // No values are returned to Lua, and arguments after the receiver are ignored.
                return 0;
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
    }
}
