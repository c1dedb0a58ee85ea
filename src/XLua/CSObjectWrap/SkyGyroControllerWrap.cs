/*
 * Binds SkyGyroController for Lua through xLua: instances get EnableGyro plus read and write
 * access to m_transform and gyroEnabled, and the class table gets a constructor,
 * UnderlyingSystemType and a readable, writable static instance. __Register must run against a Lua
 * state before scripts can reach these callbacks. Each callback then finds the ObjectTranslator
 * for that state, moves values between the Lua stack and the C# object, and turns thrown C#
 * exceptions into Lua errors. Getters return one pushed value, while setters and EnableGyro return
 * none.
 */
using System;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    public class SkyGyroControllerWrap 
    {
        public SkyGyroControllerWrap()
		{
		}
		
		public static void __Register(System.IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
			// The counts agree with the registrations below: one method, two getters and two
			// setters. The same names serve as both getter and setter, so the fields read and
			// write as ordinary Lua properties.
			Utils.BeginObjectRegister(typeof(SkyGyroController), L, translator, 0, 1, 2, 2, -1);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "EnableGyro", _m_EnableGyro);
			
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "m_transform", _g_get_m_transform);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "gyroEnabled", _g_get_gyroEnabled);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "m_transform", _s_set_m_transform);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "gyroEnabled", _s_set_gyroEnabled);

			Utils.EndObjectRegister(typeof(SkyGyroController), L, translator, null, null,
			    null, null, null);

		    // The trailing 1, 1, 1 line up with one CLS_IDX entry, one class getter and one class
		    // setter, and the getter and setter both handle the static instance.
		    Utils.BeginClassRegister(typeof(SkyGyroController), L, __CreateInstance, 1, 1, 1);
			
			
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(SkyGyroController));
			Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "instance", _g_get_instance);
            
			Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "instance", _s_set_instance);
            
			Utils.EndClassRegister(typeof(SkyGyroController), L, translator);
		}
		
		[MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(System.IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try {
                // A stack of exactly one value builds a controller; any other count falls through
                // to the invalid-arguments error.
                if(XLua.LuaDLL.Lua.lua_gettop(L) == 1)
                {
                    SkyGyroController gen_ret = new SkyGyroController();
                    translator.Push(L, gen_ret);
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return XLua.LuaDLL.Lua.luaL_error(L, "invalid arguments to SkyGyroController constructor!");
            
        }
        
		[MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_EnableGyro(System.IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkyGyroController gen_to_be_invoked = (SkyGyroController)translator.FastGetCSObj(L, 1);
            try {
            
            
                {
                    // This uses Lua truthiness, so only nil and false disable. For example,
                    // passing 0 or an empty string still yields true, and a missing argument reads
                    // as none and so as false.
                    bool enable = LuaAPI.lua_toboolean(L, 2);
                    
                    gen_to_be_invoked.EnableGyro( enable );
                    
                    
                    
                    return 0;
                }
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_instance(System.IntPtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			try {
                // The field is static, so no receiver is read from the stack, and the value is
                // read fresh on each access from Lua.
                translator.Push(L, SkyGyroController.instance);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_m_transform(System.IntPtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			try {
                // Unlike in the method wrappers, the receiver is fetched inside the try, so a
                // failure to obtain it also surfaces as a Lua error.
                SkyGyroController gen_to_be_invoked = (SkyGyroController)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.m_transform);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_gyroEnabled(System.IntPtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			try {
                SkyGyroController gen_to_be_invoked = (SkyGyroController)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.gyroEnabled);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_instance(System.IntPtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			try {
                // A static setter has no receiver, so the new value is at index 1, and GetObject
                // converts it to SkyGyroController before the assignment.
                SkyGyroController.instance = (SkyGyroController)translator.GetObject(L, 1, typeof(SkyGyroController));
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_m_transform(System.IntPtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			try {
                SkyGyroController gen_to_be_invoked = (SkyGyroController)translator.FastGetCSObj(L, 1);
                // For instance setters the receiver is at index 1 and the assigned value is at
                // index 2.
                gen_to_be_invoked.m_transform = (UnityEngine.Transform)translator.GetObject(L, 2, typeof(UnityEngine.Transform));
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_gyroEnabled(System.IntPtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			try {
                SkyGyroController gen_to_be_invoked = (SkyGyroController)translator.FastGetCSObj(L, 1);
                // The same truthiness rule as in EnableGyro applies, so assigning 0 from Lua
                // stores true.
                gen_to_be_invoked.gyroEnabled = LuaAPI.lua_toboolean(L, 2);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
    }
}
