/*
 * Exposes the four fields of Elvilor.NetMsg.PARSE_RESULT_SMASHEGG_QUERY to Lua scripts under XLua,
 * along with a no-argument constructor. __Register installs one getter and one setter per field in
 * the object metatable, and the constructor plus the UnderlyingSystemType entry in the class
 * table. At call time each callback fetches the ObjectTranslator for the Lua state and takes the
 * object from stack slot 1. Setters take the new value from slot 2 and then hand the object back
 * through translator.Update. Every C# exception becomes a Lua error that carries the exception
 * text.
 */
using System;
using UnityEngine;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua.CSObjectWrap
{
    public class ElvilorNetMsgPARSE_RESULT_SMASHEGG_QUERYWrap
    {
        public static void __Register(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                    // These counts of four getters and four setters must match the RegisterFunc
                    // calls that follow, so they have to change whenever a field is added or
                    // dropped.
                    Utils.BeginObjectRegister(typeof(global::Elvilor.NetMsg.PARSE_RESULT_SMASHEGG_QUERY), L, translator, 0, 0, 4, 4, -1);

                    Utils.RegisterFunc(L, Utils.GETTER_IDX, "m_bSucceed", _g_get_m_bSucceed);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "m_strRedmeptionCode", _g_get_m_strRedmeptionCode);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "m_iPrizeType", _g_get_m_iPrizeType);
            // The key keeps the field's own spelling, so Lua code must write m_bRecieve exactly
            // like this.
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "m_bRecieve", _g_get_m_bRecieve);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "m_bSucceed", _s_set_m_bSucceed);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "m_strRedmeptionCode", _s_set_m_strRedmeptionCode);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "m_iPrizeType", _s_set_m_iPrizeType);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "m_bRecieve", _s_set_m_bRecieve);

            Utils.EndObjectRegister(typeof(global::Elvilor.NetMsg.PARSE_RESULT_SMASHEGG_QUERY), L, translator, null, null, null,
                    null, null);

            // One class field, the UnderlyingSystemType entry, and no static accessors.
            Utils.BeginClassRegister(typeof(global::Elvilor.NetMsg.PARSE_RESULT_SMASHEGG_QUERY), L, __CreateInstance, 1, 0, 0);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(global::Elvilor.NetMsg.PARSE_RESULT_SMASHEGG_QUERY));
            
                    
			Utils.EndClassRegister(typeof(global::Elvilor.NetMsg.PARSE_RESULT_SMASHEGG_QUERY), L, translator);
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try {
                // When Lua calls with no arguments, only one value sits on the stack. Every other
                // call shape skips the construction and reaches the error after the try block.
                if(LuaAPI.lua_gettop(L) == 1)
                {
                    
                    translator.Push(L, new global::Elvilor.NetMsg.PARSE_RESULT_SMASHEGG_QUERY());
                    return 1;
                }
            }
            catch(System.Exception e) {
                // Converts any exception from construction into a Lua error rather than letting it
                // cross the native call boundary.
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            
            // Reached when the argument count is not the one accepted form, for example when a
            // table or number is passed to the constructor.
            return LuaAPI.luaL_error(L, "invalid arguments to Elvilor.NetMsg.PARSE_RESULT_SMASHEGG_QUERY constructor!");
            
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_m_bSucceed(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                    global::Elvilor.NetMsg.PARSE_RESULT_SMASHEGG_QUERY gen_to_be_invoked1;translator.Get(L, 1, out gen_to_be_invoked1);
                    LuaAPI.lua_pushboolean(L, gen_to_be_invoked1.m_bSucceed);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_m_strRedmeptionCode(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                    global::Elvilor.NetMsg.PARSE_RESULT_SMASHEGG_QUERY gen_to_be_invoked1;translator.Get(L, 1, out gen_to_be_invoked1);
                    LuaAPI.lua_pushstring(L, gen_to_be_invoked1.m_strRedmeptionCode);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_m_iPrizeType(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                    global::Elvilor.NetMsg.PARSE_RESULT_SMASHEGG_QUERY gen_to_be_invoked1;translator.Get(L, 1, out gen_to_be_invoked1);
                    // The int field goes to Lua as an integer rather than a float, so Lua's
                    // integer operations apply to it.
                    LuaAPI.xlua_pushinteger(L, gen_to_be_invoked1.m_iPrizeType);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_m_bRecieve(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                    global::Elvilor.NetMsg.PARSE_RESULT_SMASHEGG_QUERY gen_to_be_invoked1;translator.Get(L, 1, out gen_to_be_invoked1);
                    // Pushes the C# bool as a Lua boolean, so Lua reads true or false.
                    LuaAPI.lua_pushboolean(L, gen_to_be_invoked1.m_bRecieve);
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
                global::Elvilor.NetMsg.PARSE_RESULT_SMASHEGG_QUERY gen_to_be_invoked1;translator.Get(L, 1, out gen_to_be_invoked1);
                gen_to_be_invoked1.m_bSucceed = LuaAPI.lua_toboolean(L, 2);
                translator.Update(L, 1, gen_to_be_invoked1);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_m_strRedmeptionCode(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                global::Elvilor.NetMsg.PARSE_RESULT_SMASHEGG_QUERY gen_to_be_invoked1;translator.Get(L, 1, out gen_to_be_invoked1);
                gen_to_be_invoked1.m_strRedmeptionCode = LuaAPI.lua_tostring(L, 2);
                translator.Update(L, 1, gen_to_be_invoked1);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_m_iPrizeType(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                global::Elvilor.NetMsg.PARSE_RESULT_SMASHEGG_QUERY gen_to_be_invoked1;translator.Get(L, 1, out gen_to_be_invoked1);
                // The Lua integer is a 64-bit value narrowed to int. A value above int.MaxValue
                // wraps, so 2147483648 is stored as -2147483648.
                gen_to_be_invoked1.m_iPrizeType = (int)LuaAPI.xlua_tointeger(L, 2);
                translator.Update(L, 1, gen_to_be_invoked1);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_m_bRecieve(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                global::Elvilor.NetMsg.PARSE_RESULT_SMASHEGG_QUERY gen_to_be_invoked1;translator.Get(L, 1, out gen_to_be_invoked1);
                // Any Lua value other than nil or false stores true, including 0.
                gen_to_be_invoked1.m_bRecieve = LuaAPI.lua_toboolean(L, 2);
                // Sends the changed object back to the translator for slot 1, so the Lua side sees
                // the new field value even when it holds the object by value.
                translator.Update(L, 1, gen_to_be_invoked1);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Setters push nothing and report zero results to Lua.
            return 0;
        }
        
    }
}
