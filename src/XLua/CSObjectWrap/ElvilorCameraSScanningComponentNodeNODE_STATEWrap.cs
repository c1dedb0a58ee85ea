/*
 * Makes the NODE_STATE enum usable from Lua. __Register adds no instance members and supplies no
 * constructor callback. Instead it stores the four named members and UnderlyingSystemType as
 * fields of the class table and adds __CastFrom. __CastFrom converts a Lua integer or a
 * member-name string into the enum value and pushes it, raising a Lua error for anything else.
 */
using System;
using UnityEngine;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua.CSObjectWrap
{
    public class ElvilorCameraSScanningComponentNodeNODE_STATEWrap 
    {
        public ElvilorCameraSScanningComponentNodeNODE_STATEWrap()
        {
        }
        
        public static void __Register(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Utils.BeginObjectRegister(typeof(Elvilor.Camera.SScanningComponentNode.NODE_STATE), L, translator, 0, 0, 0, 0, -1);
            
			
			Utils.EndObjectRegister(typeof(Elvilor.Camera.SScanningComponentNode.NODE_STATE), L, translator, null, null, 
			    null, null, null);

            // No creator callback is supplied here, so enum values come from the fields below or
            // from __CastFrom.
            Utils.BeginClassRegister(typeof(Elvilor.Camera.SScanningComponentNode.NODE_STATE), L, null, 6, 0, 0);
			
			// Each member is stored as a ready-made value on the class table, so Lua can read
			// NODE_STATE.LOADING directly.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "INVALID", Elvilor.Camera.SScanningComponentNode.NODE_STATE.INVALID);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "PARSED", Elvilor.Camera.SScanningComponentNode.NODE_STATE.PARSED);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "LOADING", Elvilor.Camera.SScanningComponentNode.NODE_STATE.LOADING);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "PREPARED", Elvilor.Camera.SScanningComponentNode.NODE_STATE.PREPARED);
			
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(Elvilor.Camera.SScanningComponentNode.NODE_STATE));
            
            
            Utils.RegisterFunc(L, Utils.CLS_IDX, "__CastFrom", __CastFrom);
            
			Utils.EndClassRegister(typeof(Elvilor.Camera.SScanningComponentNode.NODE_STATE), L, translator);
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CastFrom(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // Only slot 1 is inspected, and its Lua type decides between numeric and by-name
            // conversion.
            LuaTypes lua_type = LuaAPI.lua_type(L, 1);
            if (lua_type == LuaTypes.LUA_TNUMBER)
            {
                // The integer is cast without being checked against the named members, so
                // __CastFrom(99) yields a NODE_STATE with value 99 whether or not a member carries
                // it.
                translator.PushElvilorCameraSScanningComponentNodeNODE_STATE(L, (Elvilor.Camera.SScanningComponentNode.NODE_STATE)LuaAPI.xlua_tointeger(L, 1));
            }
            else if (lua_type == LuaTypes.LUA_TSTRING)
            {
                // The four names are tried one after another. A string such as "READY" matches
                // none of them and reaches the error below.
                if (LuaAPI.xlua_is_eq_str(L, 1, "INVALID"))
                {
                    translator.PushElvilorCameraSScanningComponentNodeNODE_STATE(L, Elvilor.Camera.SScanningComponentNode.NODE_STATE.INVALID);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "PARSED"))
                {
                    translator.PushElvilorCameraSScanningComponentNodeNODE_STATE(L, Elvilor.Camera.SScanningComponentNode.NODE_STATE.PARSED);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "LOADING"))
                {
                    translator.PushElvilorCameraSScanningComponentNodeNODE_STATE(L, Elvilor.Camera.SScanningComponentNode.NODE_STATE.LOADING);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "PREPARED"))
                {
                    translator.PushElvilorCameraSScanningComponentNodeNODE_STATE(L, Elvilor.Camera.SScanningComponentNode.NODE_STATE.PREPARED);
                }
				
                else
                {
                    return LuaAPI.luaL_error(L, "invalid string for Elvilor.Camera.SScanningComponentNode.NODE_STATE!");
                }
            }
            else
            {
                // Nil, booleans, tables and userdata all end here, with their Lua type included in
                // the message.
                return LuaAPI.luaL_error(L, "invalid lua type for Elvilor.Camera.SScanningComponentNode.NODE_STATE! Expect number or string, got + " + lua_type);
            }

            // Each successful branch pushed exactly one value.
            return 1;
        }
    }
}
