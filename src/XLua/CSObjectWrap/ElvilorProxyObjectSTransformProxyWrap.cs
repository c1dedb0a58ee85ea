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
    public class ElvilorProxyObjectSTransformProxyWrap 
    {
        private static LuaCSFunction cachedCreateInstance;
        private static LuaCSFunction cachedGetBoundTransform;
        private static LuaCSFunction cachedBindTarget;
        private static LuaCSFunction cachedSetSyncPerFrame;
        private static LuaCSFunction cachedIsSyncPerFrame;
        public ElvilorProxyObjectSTransformProxyWrap()
        {
        }
        
        
        public static void __Register(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Utils.BeginObjectRegister(typeof(Elvilor.ProxyObject.STransformProxy), L, translator, 0, 4, 0, 0, -1);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetBoundTransform", _m_GetBoundTransform);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "BindTarget", _m_BindTarget);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetSyncPerFrame", _m_SetSyncPerFrame);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "IsSyncPerFrame", _m_IsSyncPerFrame);
            Utils.EndObjectRegister(typeof(Elvilor.ProxyObject.STransformProxy), L, translator, null, null, null, null, null);
            Utils.BeginClassRegister(typeof(Elvilor.ProxyObject.STransformProxy), L, __CreateInstance, 1, 0, 0);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(Elvilor.ProxyObject.STransformProxy));
            
            Utils.EndClassRegister(typeof(Elvilor.ProxyObject.STransformProxy), L, translator);
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                
                if(LuaAPI.lua_gettop(L) == 1)
                {
                    Elvilor.ProxyObject.STransformProxy gen_ret = new Elvilor.ProxyObject.STransformProxy();
                    translator.Push(L, gen_ret);
                        
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to Elvilor.ProxyObject.STransformProxy constructor!");
            
        }
        
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GetBoundTransform(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Elvilor.ProxyObject.STransformProxy gen_to_be_invoked = (Elvilor.ProxyObject.STransformProxy)translator.FastGetCSObj(L, 1);
            try {
                
                    UnityEngine.Transform gen_ret = gen_to_be_invoked.GetBoundTransform(  );
                    translator.Push(L, gen_ret);
                    
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_BindTarget(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Elvilor.ProxyObject.STransformProxy gen_to_be_invoked = (Elvilor.ProxyObject.STransformProxy)translator.FastGetCSObj(L, 1);
            try {
                
    			
    			UnityEngine.Transform _transform = (UnityEngine.Transform)translator.GetObject(L, 2, typeof(UnityEngine.Transform));
                    bool _moveOnBind = LuaAPI.lua_toboolean(L, 3);
                    
                    gen_to_be_invoked.BindTarget( _transform, _moveOnBind );
                    
                    
                    
                    return 0;
                
                
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_SetSyncPerFrame(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Elvilor.ProxyObject.STransformProxy gen_to_be_invoked = (Elvilor.ProxyObject.STransformProxy)translator.FastGetCSObj(L, 1);
            try {
                
                
                
                {
                    bool _sync = LuaAPI.lua_toboolean(L, 2);
                    
                    gen_to_be_invoked.SetSyncPerFrame( _sync );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_IsSyncPerFrame(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Elvilor.ProxyObject.STransformProxy gen_to_be_invoked = (Elvilor.ProxyObject.STransformProxy)translator.FastGetCSObj(L, 1);
            try {
                
                    bool gen_ret = gen_to_be_invoked.IsSyncPerFrame(  );
                    LuaAPI.lua_pushboolean(L, gen_ret);
                    
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		
    }
}
