#if USE_UNI_LUA
using LuaAPI = UniLua.Lua;
using RealStatePtr = UniLua.ILuaState;
using LuaCSFunction = UniLua.CsFunction;
#else
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;
#endif

using XLua;


namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    public class ElvilorProxyObjectSCameraProxyWrap 
    {
        private static LuaCSFunction cachedCreateInstance;
        private static LuaCSFunction cachedSetVisualizerEnabled;
        private static LuaCSFunction cachedIsVisualizerEnabled;
        private static LuaCSFunction cachedBindTarget;
        public ElvilorProxyObjectSCameraProxyWrap()
        {
        }
        
        
        public static void __Register(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Utils.BeginObjectRegister(typeof(Elvilor.ProxyObject.SCameraProxy), L, translator, 0, 3, 0, 0, -1);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetVisualizerEnabled", _m_SetVisualizerEnabled);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "IsVisualizerEnabled", _m_IsVisualizerEnabled);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "BindTarget", _m_BindTarget);
            Utils.EndObjectRegister(typeof(Elvilor.ProxyObject.SCameraProxy), L, translator, null, null, null, null, null);
            Utils.BeginClassRegister(typeof(Elvilor.ProxyObject.SCameraProxy), L, __CreateInstance, 1, 0, 0);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(Elvilor.ProxyObject.SCameraProxy));
            
            Utils.EndClassRegister(typeof(Elvilor.ProxyObject.SCameraProxy), L, translator);
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                
                if(LuaAPI.lua_gettop(L) == 1)
                {
                    Elvilor.ProxyObject.SCameraProxy gen_ret = new Elvilor.ProxyObject.SCameraProxy();
                    translator.Push(L, gen_ret);
                        
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to Elvilor.ProxyObject.SCameraProxy constructor!");
            
        }
        
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_SetVisualizerEnabled(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Elvilor.ProxyObject.SCameraProxy gen_to_be_invoked = (Elvilor.ProxyObject.SCameraProxy)translator.FastGetCSObj(L, 1);
            try {
                
                
                
                {
                    bool _enabled = LuaAPI.lua_toboolean(L, 2);
                    
                    gen_to_be_invoked.SetVisualizerEnabled( _enabled );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_IsVisualizerEnabled(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Elvilor.ProxyObject.SCameraProxy gen_to_be_invoked = (Elvilor.ProxyObject.SCameraProxy)translator.FastGetCSObj(L, 1);
            try {
                
                    bool gen_ret = gen_to_be_invoked.IsVisualizerEnabled(  );
                    LuaAPI.lua_pushboolean(L, gen_ret);
                    
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_BindTarget(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Elvilor.ProxyObject.SCameraProxy gen_to_be_invoked = (Elvilor.ProxyObject.SCameraProxy)translator.FastGetCSObj(L, 1);
            try {
                
    			
    			UnityEngine.Transform _transform = (UnityEngine.Transform)translator.GetObject(L, 2, typeof(UnityEngine.Transform));
                    bool _moveOnBind = LuaAPI.lua_toboolean(L, 3);
                    
                    gen_to_be_invoked.BindTarget( _transform, _moveOnBind );
                    
                    
                    
                    return 0;
                
                
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
		
    }
}
