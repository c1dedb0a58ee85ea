/*
 * Exposes Elvilor.Camera.SScanningVuforiaLuaVideo to Lua through xLua. __Register fills the object
 * metatable with four instance methods and the class table with a constructor and one field. Each
 * _m_ callback takes the receiver from stack slot 1, converts any further argument, calls the C#
 * method and reports a thrown exception as a Lua error. These callbacks are reached only through
 * the tables __Register builds.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

namespace XLua.CSObjectWrap
{
    public class ElvilorCameraSScanningVuforiaLuaVideoWrap
    {
        public ElvilorCameraSScanningVuforiaLuaVideoWrap() { }
        public static void __Register(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // The counts are 0 metamethods, 4 methods, 0 getters and 0 setters, which matches the
            // four RegisterFunc calls that follow.
            Utils.BeginObjectRegister(typeof(Elvilor.Camera.SScanningVuforiaLuaVideo), L, translator, 0, 4, 0, 0, -1);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Initialize", _m_Initialize);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "ParsingJson", _m_ParsingJson);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Show", _m_Show);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnLoadBundle", _m_OnLoadBundle);
            Utils.EndObjectRegister(typeof(Elvilor.Camera.SScanningVuforiaLuaVideo), L, translator, null, null, null, null, null);
            // __CreateInstance becomes the constructor Lua reaches by calling the class table, and
            // the 1 counts the single class field registered next.
            Utils.BeginClassRegister(typeof(Elvilor.Camera.SScanningVuforiaLuaVideo), L, __CreateInstance, 1, 0, 0);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(Elvilor.Camera.SScanningVuforiaLuaVideo));
            Utils.EndClassRegister(typeof(Elvilor.Camera.SScanningVuforiaLuaVideo), L, translator);
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CreateInstance(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                // The call puts the class table in slot 1, so a stack of exactly one means no
                // arguments; Class(x) leaves two slots and falls through to the invalid-arguments
                // error.
                if (LuaAPI.lua_gettop(L) == 1)
                {
                    Elvilor.Camera.SScanningVuforiaLuaVideo target = new Elvilor.Camera.SScanningVuforiaLuaVideo();
                    translator.Push(L, target);
                    return 1;
                }
            }
            catch (Exception e)
            {
                // Concatenating the exception puts its type, message and stack trace into the Lua
                // error text.
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to Elvilor.Camera.SScanningVuforiaLuaVideo constructor!");
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_Initialize(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // Slot 1 holds the receiver, so Lua calls this with colon syntax, as obj:Initialize().
            Elvilor.Camera.SScanningVuforiaLuaVideo target = (Elvilor.Camera.SScanningVuforiaLuaVideo)translator.FastGetCSObj(L, 1);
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
        static int _m_ParsingJson(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Elvilor.Camera.SScanningVuforiaLuaVideo target = (Elvilor.Camera.SScanningVuforiaLuaVideo)translator.FastGetCSObj(L, 1);
            try
            {
                // Slot 2 is converted through the translator and then cast, inside the try, so a
                // failed cast also comes back as a Lua error.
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
        static int _m_Show(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Elvilor.Camera.SScanningVuforiaLuaVideo target = (Elvilor.Camera.SScanningVuforiaLuaVideo)translator.FastGetCSObj(L, 1);
            try
            {
                // Lua truthiness applies: nil, false or a missing argument give false, and any
                // other value gives true, so obj:Show(0) passes true.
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
        static int _m_OnLoadBundle(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Elvilor.Camera.SScanningVuforiaLuaVideo target = (Elvilor.Camera.SScanningVuforiaLuaVideo)translator.FastGetCSObj(L, 1);
            try
            {
                target.OnLoadBundle();
                // Returning 0 means nothing is pushed back, so the Lua call yields no values;
                // extra arguments are never read.
                return 0;
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
    }
}
