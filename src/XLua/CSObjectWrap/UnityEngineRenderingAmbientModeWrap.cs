/*
 * Makes Unity's AmbientMode enum usable from Lua in the same shape as the other enum wrappers. It
 * puts four named members and UnderlyingSystemType on the class table and registers no instance
 * members or constructor callback. Its __CastFrom turns an integer or a member name into an
 * AmbientMode and pushes it. Anything that is neither a number nor one of the four names raises a
 * Lua error.
 */
using System;
using UnityEngine;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua.CSObjectWrap
{
    public class UnityEngineRenderingAmbientModeWrap 
    {
        public UnityEngineRenderingAmbientModeWrap()
        {
        }
        
        public static void __Register(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Utils.BeginObjectRegister(typeof(UnityEngine.Rendering.AmbientMode), L, translator, 0, 0, 0, 0, -1);
            
			
			Utils.EndObjectRegister(typeof(UnityEngine.Rendering.AmbientMode), L, translator, null, null, 
			    null, null, null);

            Utils.BeginClassRegister(typeof(UnityEngine.Rendering.AmbientMode), L, null, 6, 0, 0);
			
			// These four members are the only ones Lua can reach by name, as AmbientMode.Skybox
			// and the like.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Skybox", UnityEngine.Rendering.AmbientMode.Skybox);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Trilight", UnityEngine.Rendering.AmbientMode.Trilight);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Flat", UnityEngine.Rendering.AmbientMode.Flat);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Custom", UnityEngine.Rendering.AmbientMode.Custom);
			
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(UnityEngine.Rendering.AmbientMode));
            
            
            Utils.RegisterFunc(L, Utils.CLS_IDX, "__CastFrom", __CastFrom);
            
			Utils.EndClassRegister(typeof(UnityEngine.Rendering.AmbientMode), L, translator);
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CastFrom(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            LuaTypes lua_type = LuaAPI.lua_type(L, 1);
            if (lua_type == LuaTypes.LUA_TNUMBER)
            {
                // Casting the integer does no range check, so a number outside the named members
                // still produces an AmbientMode value.
                translator.PushUnityEngineRenderingAmbientMode(L, (UnityEngine.Rendering.AmbientMode)LuaAPI.xlua_tointeger(L, 1));
            }
            else if (lua_type == LuaTypes.LUA_TSTRING)
            {
                // Strings are matched only against the four registered names. A name outside them,
                // such as "Sky", falls to the error below.
                if (LuaAPI.xlua_is_eq_str(L, 1, "Skybox"))
                {
                    translator.PushUnityEngineRenderingAmbientMode(L, UnityEngine.Rendering.AmbientMode.Skybox);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "Trilight"))
                {
                    translator.PushUnityEngineRenderingAmbientMode(L, UnityEngine.Rendering.AmbientMode.Trilight);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "Flat"))
                {
                    translator.PushUnityEngineRenderingAmbientMode(L, UnityEngine.Rendering.AmbientMode.Flat);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "Custom"))
                {
                    translator.PushUnityEngineRenderingAmbientMode(L, UnityEngine.Rendering.AmbientMode.Custom);
                }
				
                else
                {
                    return LuaAPI.luaL_error(L, "invalid string for UnityEngine.Rendering.AmbientMode!");
                }
            }
            else
            {
                // Values that are neither numbers nor strings end here, with their Lua type in the
                // message.
                return LuaAPI.luaL_error(L, "invalid lua type for UnityEngine.Rendering.AmbientMode! Expect number or string, got + " + lua_type);
            }

            // Every path that reaches here has pushed one value.
            return 1;
        }
    }
}
