/*
 * Gives Lua scripts running under XLua read and write access to the four fields of
 * Elvilor.NetMsg.PARSE_RESULT_QRCODE, and lets them construct the type. __Register runs once for a
 * Lua state. It places the instance getter and setter callbacks in the object's metatable and the
 * constructor and the UnderlyingSystemType entry in the class table. Every callback first looks up
 * the ObjectTranslator for the state, then reads the target object from stack slot 1. Any C#
 * exception is turned into a Lua error so that it does not unwind through the native Lua call.
 */
using System;
using UnityEngine;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua.CSObjectWrap
{
    public class ElvilorNetMsgPARSE_RESULT_QRCODEWrap
    {
        public static void __Register(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                    // The arguments 0, 0, 4, 4 are the counts of metamethods, methods, getters and
                    // setters registered below, so a field added or removed must also change these
                    // numbers. The -1 leaves the type id unset.
                    Utils.BeginObjectRegister(typeof(global::Elvilor.NetMsg.PARSE_RESULT_QRCODE), L, translator, 0, 0, 4, 4, -1);

                    // Each name is the key Lua code uses, as in obj.m_strURL. Getters and setters
                    // share a name but go into separate tables through GETTER_IDX and SETTER_IDX.
                    Utils.RegisterFunc(L, Utils.GETTER_IDX, "m_bSucceed", _g_get_m_bSucceed);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "m_strURL", _g_get_m_strURL);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "m_strApp", _g_get_m_strApp);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "m_strPassword", _g_get_m_strPassword);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "m_bSucceed", _s_set_m_bSucceed);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "m_strURL", _s_set_m_strURL);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "m_strApp", _s_set_m_strApp);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "m_strPassword", _s_set_m_strPassword);

            // All five nulls leave the default metamethods and the default handling of unknown
            // keys in place, since this type has no methods of its own to expose.
            Utils.EndObjectRegister(typeof(global::Elvilor.NetMsg.PARSE_RESULT_QRCODE), L, translator, null, null, null,
                    null, null);

            // The 1 is the count of class fields, matching the single RegisterObject call below.
            // The two zeros mean there are no static getters or setters.
            Utils.BeginClassRegister(typeof(global::Elvilor.NetMsg.PARSE_RESULT_QRCODE), L, __CreateInstance, 1, 0, 0);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(global::Elvilor.NetMsg.PARSE_RESULT_QRCODE));
            
                    
			Utils.EndClassRegister(typeof(global::Elvilor.NetMsg.PARSE_RESULT_QRCODE), L, translator);
        }

        /// <summary>
        /// Lets native Lua code call this method back under ahead-of-time compilation, which the
        /// wrapper needs on platforms that cannot generate code at runtime.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try {
                // A call from Lua with no arguments reaches this method with one stack value, so
                // any call that passes constructor arguments falls through to the error below.
                if(LuaAPI.lua_gettop(L) == 1)
                {
                    
                    translator.Push(L, new global::Elvilor.NetMsg.PARSE_RESULT_QRCODE());
                    return 1;
                }
            }
            catch(System.Exception e) {
                // luaL_error raises a Lua error that carries the full exception text. The return
                // statement exists only to satisfy the int signature.
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            
            // Reached only when the argument count is wrong, for example when Lua calls the class
            // with one argument and the stack therefore holds 2 values.
            return LuaAPI.luaL_error(L, "invalid arguments to Elvilor.NetMsg.PARSE_RESULT_QRCODE constructor!");
            
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_m_bSucceed(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                    // Slot 1 holds the object whose field is being read. Slot 2 is unused by
                    // getters.
                    global::Elvilor.NetMsg.PARSE_RESULT_QRCODE gen_to_be_invoked1;translator.Get(L, 1, out gen_to_be_invoked1);
                    LuaAPI.lua_pushboolean(L, gen_to_be_invoked1.m_bSucceed);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Returns the count of values pushed, which is the single field value.
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_m_strURL(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                    global::Elvilor.NetMsg.PARSE_RESULT_QRCODE gen_to_be_invoked1;translator.Get(L, 1, out gen_to_be_invoked1);
                    LuaAPI.lua_pushstring(L, gen_to_be_invoked1.m_strURL);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_m_strApp(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                    global::Elvilor.NetMsg.PARSE_RESULT_QRCODE gen_to_be_invoked1;translator.Get(L, 1, out gen_to_be_invoked1);
                    LuaAPI.lua_pushstring(L, gen_to_be_invoked1.m_strApp);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_m_strPassword(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                    global::Elvilor.NetMsg.PARSE_RESULT_QRCODE gen_to_be_invoked1;translator.Get(L, 1, out gen_to_be_invoked1);
                    LuaAPI.lua_pushstring(L, gen_to_be_invoked1.m_strPassword);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_m_bSucceed(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                global::Elvilor.NetMsg.PARSE_RESULT_QRCODE gen_to_be_invoked1;translator.Get(L, 1, out gen_to_be_invoked1);
                // Follows Lua truthiness, so only nil and false store false. Assigning 0 or an
                // empty string from Lua stores true.
                gen_to_be_invoked1.m_bSucceed = LuaAPI.lua_toboolean(L, 2);
                // Hands the changed object back to the translator for slot 1, which keeps the
                // Lua-side value in step if that value is held as a copy.
                translator.Update(L, 1, gen_to_be_invoked1);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // A setter leaves nothing for Lua, so it reports zero results.
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_m_strURL(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                global::Elvilor.NetMsg.PARSE_RESULT_QRCODE gen_to_be_invoked1;translator.Get(L, 1, out gen_to_be_invoked1);
                // A Lua number is converted to its string form, so assigning 42 stores "42".
                gen_to_be_invoked1.m_strURL = LuaAPI.lua_tostring(L, 2);
                translator.Update(L, 1, gen_to_be_invoked1);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_m_strApp(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                global::Elvilor.NetMsg.PARSE_RESULT_QRCODE gen_to_be_invoked1;translator.Get(L, 1, out gen_to_be_invoked1);
                gen_to_be_invoked1.m_strApp = LuaAPI.lua_tostring(L, 2);
                translator.Update(L, 1, gen_to_be_invoked1);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_m_strPassword(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                global::Elvilor.NetMsg.PARSE_RESULT_QRCODE gen_to_be_invoked1;translator.Get(L, 1, out gen_to_be_invoked1);
                gen_to_be_invoked1.m_strPassword = LuaAPI.lua_tostring(L, 2);
                translator.Update(L, 1, gen_to_be_invoked1);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
    }
}
