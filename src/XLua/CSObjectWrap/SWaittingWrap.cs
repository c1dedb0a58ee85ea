/*
 * Exposes SWaitting to Lua through xLua: __Register fills the object metatable with three instance
 * methods and gives the class table a constructor and UnderlyingSystemType. Each callback reads
 * its arguments from the Lua stack, calls into the C# object and pushes any result back. Every
 * callback first looks up the ObjectTranslator bound to the given state, and a thrown C# exception
 * becomes a Lua error carrying the exception text.
 */
using System;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    public class SWaittingWrap 
    {
        public SWaittingWrap()
		{
		}
		
		public static void __Register(System.IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
			// The 3 here matches the three METHOD_IDX registrations that follow; no getters or
			// setters are registered, so instances expose only Show, Hide and TestPrefab to Lua.
			Utils.BeginObjectRegister(typeof(SWaitting), L, translator, 0, 3, 0, 0, -1);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Show", _m_Show);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Hide", _m_Hide);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "TestPrefab", _m_TestPrefab);
			
			
			Utils.EndObjectRegister(typeof(SWaitting), L, translator, null, null,
			    null, null, null);

		    // The constructor callback __CreateInstance is attached to the class table, and the 1
		    // matches the single CLS_IDX entry, UnderlyingSystemType.
		    Utils.BeginClassRegister(typeof(SWaitting), L, __CreateInstance, 1, 0, 0);
			
			
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(SWaitting));
			
			
			Utils.EndClassRegister(typeof(SWaitting), L, translator);
		}
		
		[MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(System.IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try {
                // Only a stack of exactly one value is accepted; any other count skips this block
                // and reaches the invalid-arguments error below.
                if(XLua.LuaDLL.Lua.lua_gettop(L) == 1)
                {
                    SWaitting gen_ret = new SWaitting();
                    translator.Push(L, gen_ret);
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return XLua.LuaDLL.Lua.luaL_error(L, "invalid arguments to SWaitting constructor!");
            
        }
        
        
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Show(System.IntPtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // The receiver sits at stack index 1, as with a colon call from Lua, and is fetched
            // before the try, so the catch below only covers the call to Show.
            SWaitting gen_to_be_invoked = (SWaitting)translator.FastGetCSObj(L, 1);
            try {
            
            
                
                {
                    gen_to_be_invoked.Show(  );
                    
                    
                    
                    // Returning 0 tells Lua the call produced no results.
                    return 0;
                }
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Hide(System.IntPtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SWaitting gen_to_be_invoked = (SWaitting)translator.FastGetCSObj(L, 1);
            try {
            
            
                
                {
                    gen_to_be_invoked.Hide(  );
                    
                    
                    
                    return 0;
                }
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_TestPrefab(System.IntPtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SWaitting gen_to_be_invoked = (SWaitting)translator.FastGetCSObj(L, 1);
            try {
            
            
                
                {
                    string _prefabName = gen_to_be_invoked.TestPrefab(  );
                    // The string is pushed as the single result, which matches the return of 1
                    // below.
                    LuaAPI.lua_pushstring(L, _prefabName);
                    
                    
                    
                    return 1;
                }
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        
        
    }
}
