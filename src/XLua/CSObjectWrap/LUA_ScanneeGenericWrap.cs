#if USE_UNI_LUA
using LuaAPI = UniLua.Lua;
using RealStatePtr = UniLua.ILuaState;
using LuaCSFunction = UniLua.CSharpFunctionDelegate;
#else
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;
#endif

using System;
using XLua;


namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    public class LUA_ScanneeGenericWrap
    {
        public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(LUA_ScanneeGeneric);
			Utils.BeginObjectRegister(type, L, translator, 0, 1, 7, 0, -1);
			
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Init", _m_Init);
			
			
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "on_targetfound", _g_get_on_targetfound);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "on_targetlost", _g_get_on_targetlost);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "load_start", _g_get_load_start);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "load_end", _g_get_load_end);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "on_progress", _g_get_on_progress);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "on_show", _g_get_on_show);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "on_hide", _g_get_on_hide);
            
			
			Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

			Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			
			
			
			
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(LUA_ScanneeGeneric));
			
			
            
			Utils.EndClassRegister(type, L, translator);
        }
        
        
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                if(LuaAPI.lua_gettop(L) == 1)
                {
                    
                    LUA_ScanneeGeneric gen_ret = new LUA_ScanneeGeneric();
                    translator.Push(L, gen_ret);
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to LUA_ScanneeGeneric constructor!");
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_Init(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            var gen_to_be_invoked = (LUA_ScanneeGeneric)translator.FastGetCSObj(L, 1);
            
            
            int gen_param_count = LuaAPI.lua_gettop(L);
            
            try {
                if(gen_param_count == 3&& (LuaTypes.LUA_TNIL == LuaAPI.lua_type(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING)&& translator.Assignable<System.Action>(L, 3)) 
                {
                    string path = LuaAPI.lua_tostring(L, 2);
                    System.Action _callback = translator.GetDelegate<System.Action>(L, 3);
                    gen_to_be_invoked.Init( path, _callback );
                    
                    return 0;
                }
                if(gen_param_count == 2&& (LuaTypes.LUA_TNIL == LuaAPI.lua_type(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING)) 
                {
                    string path = LuaAPI.lua_tostring(L, 2);
                    gen_to_be_invoked.Init( path, null );
                    
                    return 0;
                }
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return LuaAPI.luaL_error(L, "invalid arguments to LUA_ScanneeGeneric.Init!");
        }
        
        
        
        
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_on_targetfound(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			    LUA_ScanneeGeneric gen_to_be_invoked = (LUA_ScanneeGeneric)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.on_targetfound);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_on_targetlost(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			    LUA_ScanneeGeneric gen_to_be_invoked = (LUA_ScanneeGeneric)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.on_targetlost);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_load_start(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			    LUA_ScanneeGeneric gen_to_be_invoked = (LUA_ScanneeGeneric)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.load_start);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_load_end(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			    LUA_ScanneeGeneric gen_to_be_invoked = (LUA_ScanneeGeneric)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.load_end);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_on_progress(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			    LUA_ScanneeGeneric gen_to_be_invoked = (LUA_ScanneeGeneric)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.on_progress);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_on_show(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			    LUA_ScanneeGeneric gen_to_be_invoked = (LUA_ScanneeGeneric)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.on_show);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_on_hide(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			    LUA_ScanneeGeneric gen_to_be_invoked = (LUA_ScanneeGeneric)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.on_hide);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
		
		
		
		
    }
}
