/*
 * Lets Lua code under XLua create an Elvilor.NetMsg.PARSE_RESULT_SMASHEGG_LOTTERY and get or set
 * its three fields: a boolean, a string and an integer. __Register fills the object metatable with
 * a getter and a setter for each field, then fills the class table with the constructor and
 * UnderlyingSystemType. Each callback resolves the translator for the Lua state and reads the
 * target from stack slot 1. C# exceptions come back to Lua as Lua errors.
 */
using System;
using UnityEngine;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua.CSObjectWrap
{
    public class ElvilorNetMsgPARSE_RESULT_SMASHEGG_LOTTERYWrap
    {
        public static void __Register(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                    // Three getters and three setters are registered below, and these counts must
                    // stay equal to those calls.
                    Utils.BeginObjectRegister(typeof(global::Elvilor.NetMsg.PARSE_RESULT_SMASHEGG_LOTTERY), L, translator, 0, 0, 3, 3, -1);

                    Utils.RegisterFunc(L, Utils.GETTER_IDX, "m_bSucceed", _g_get_m_bSucceed);
            // The key is spelled exactly as the C# field, so Lua code must use this same spelling.
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "m_strRedmeptionCode", _g_get_m_strRedmeptionCode);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "m_iPrizeType", _g_get_m_iPrizeType);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "m_bSucceed", _s_set_m_bSucceed);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "m_strRedmeptionCode", _s_set_m_strRedmeptionCode);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "m_iPrizeType", _s_set_m_iPrizeType);

            Utils.EndObjectRegister(typeof(global::Elvilor.NetMsg.PARSE_RESULT_SMASHEGG_LOTTERY), L, translator, null, null, null,
                    null, null);

            // The single class field is UnderlyingSystemType, which Lua can use to reach the
            // System.Type.
            Utils.BeginClassRegister(typeof(global::Elvilor.NetMsg.PARSE_RESULT_SMASHEGG_LOTTERY), L, __CreateInstance, 1, 0, 0);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(global::Elvilor.NetMsg.PARSE_RESULT_SMASHEGG_LOTTERY));
            
                    
			Utils.EndClassRegister(typeof(global::Elvilor.NetMsg.PARSE_RESULT_SMASHEGG_LOTTERY), L, translator);
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try {
                // Only the argument-free form is accepted, which appears on the stack as one
                // value.
                if(LuaAPI.lua_gettop(L) == 1)
                {
                    
                    translator.Push(L, new global::Elvilor.NetMsg.PARSE_RESULT_SMASHEGG_LOTTERY());
                    return 1;
                }
            }
            catch(System.Exception e) {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            
            // Raised for any other argument count.
            return LuaAPI.luaL_error(L, "invalid arguments to Elvilor.NetMsg.PARSE_RESULT_SMASHEGG_LOTTERY constructor!");
            
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_m_bSucceed(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                    global::Elvilor.NetMsg.PARSE_RESULT_SMASHEGG_LOTTERY gen_to_be_invoked1;translator.Get(L, 1, out gen_to_be_invoked1);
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
                    global::Elvilor.NetMsg.PARSE_RESULT_SMASHEGG_LOTTERY gen_to_be_invoked1;translator.Get(L, 1, out gen_to_be_invoked1);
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
                    global::Elvilor.NetMsg.PARSE_RESULT_SMASHEGG_LOTTERY gen_to_be_invoked1;translator.Get(L, 1, out gen_to_be_invoked1);
                    // The int field widens to a Lua integer with no loss.
                    LuaAPI.xlua_pushinteger(L, gen_to_be_invoked1.m_iPrizeType);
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
                global::Elvilor.NetMsg.PARSE_RESULT_SMASHEGG_LOTTERY gen_to_be_invoked1;translator.Get(L, 1, out gen_to_be_invoked1);
                // Lua truthiness applies here, so a value of 0 sent from Lua is stored as true.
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
                global::Elvilor.NetMsg.PARSE_RESULT_SMASHEGG_LOTTERY gen_to_be_invoked1;translator.Get(L, 1, out gen_to_be_invoked1);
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
                global::Elvilor.NetMsg.PARSE_RESULT_SMASHEGG_LOTTERY gen_to_be_invoked1;translator.Get(L, 1, out gen_to_be_invoked1);
                // The Lua integer arrives as a long and is narrowed with an unchecked cast. For
                // example, 4294967297 (2^32 + 1) keeps only its low 32 bits and is stored as 1.
                gen_to_be_invoked1.m_iPrizeType = (int)LuaAPI.xlua_tointeger(L, 2);
                // Passes the modified object back for slot 1 so the Lua side sees the assignment.
                translator.Update(L, 1, gen_to_be_invoked1);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Zero results go back to Lua.
            return 0;
        }
        
    }
}
