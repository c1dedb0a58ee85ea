/*
 * Exposes the LUA_Behaviour class to xLua scripts. __Register fills the instance metatable with
 * ten methods, three getters and one setter. It then fills the class table with a constructor, a
 * static getCount function, an UnderlyingSystemType entry and a getter/setter pair for the static
 * _count. Each callback gets the raw Lua state, reads its arguments by stack position, calls the
 * C# member and returns how many values it pushed. Instance callbacks first look up the
 * ObjectTranslator bound to that state and take the target object from stack slot 1. A C#
 * exception inside a callback's try block is reported back to Lua through luaL_error with the
 * exception text.
 */
using LuaAPI = XLua.LuaDLL.Lua;
using System;
using XLua;
namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    public class LUA_BehaviourWrap 
    {
        public static void __Register(System.IntPtr L)
        {
			// The translator is looked up per Lua state, so the same wrapper works for any state
			// that has its own translator in the pool.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(LUA_Behaviour);
			// The 0, 10, 3, 1 arguments line up with the entries registered below: no metamethods,
			// ten METHOD_IDX functions, three GETTER_IDX and one SETTER_IDX entry. Adding or
			// removing an entry means changing the matching count.
			Utils.BeginObjectRegister(type, L, translator, 0, 10, 3, 1, -1);
			
			
			// METHOD_IDX entries are called on instances with colon syntax, so every _m_ callback
			// below finds the instance at stack index 1 and its real arguments from index 2.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetLuaFun", _m_SetLuaFun);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Init", _m_Init);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnLoadBundle", _m_OnLoadBundle);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnClick", _m_OnClick);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnDoubleClick", _m_OnDoubleClick);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnLongClick", _m_OnLongClick);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnDrag", _m_OnDrag);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnTriggerEnter", _m_OnTriggerEnter);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnTriggerExit", _m_OnTriggerExit);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnTriggerStay", _m_OnTriggerStay);
			
			
			// Only runCount gets a setter, so lua_start and is_initialized can be read but not
			// assigned from Lua through this wrapper.
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "lua_start", _g_get_lua_start);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "is_initialized", _g_get_is_initialized);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "runCount", _g_get_runCount);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "runCount", _s_set_runCount);
            
			
			Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

			// __CreateInstance becomes the function run when Lua calls the class table. The 2, 1,
			// 1 counts match getCount plus UnderlyingSystemType, the single _count getter and the
			// single _count setter registered next.
			Utils.BeginClassRegister(type, L, __CreateInstance, 2, 1, 1);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "getCount", _m_getCount_xlua_st_);
            
			
			
			
			// Puts the System.Type object itself on the class table, so Lua code can hand the type
			// to C# APIs that expect a Type.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(LUA_Behaviour));
			
			// _count is static, so it is reachable through the class table rather than through
			// instances, and its accessors never touch stack slot 1 as an object.
			Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "_count", _g_get__count);
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "_count", _s_set__count);
            
			Utils.EndClassRegister(type, L, translator);
        }
        
        
        
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                // When the class table is called, the table itself arrives as argument 1, so a top
                // of 1 means the script passed no constructor arguments. Anything more, for
                // example LUA_Behaviour(5), skips this branch and ends in the invalid-arguments
                // error.
                if(LuaDLL.Lua.lua_gettop(L) == 1)
                {
                    
                    LUA_Behaviour gen_ret = new LUA_Behaviour();
                    translator.Push(L, gen_ret);
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                // Both the constructor and the push run inside the try, so a failure in either
                // surfaces in Lua as an error string rather than a return value.
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to LUA_Behaviour constructor!");
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SetLuaFun(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            var gen_to_be_invoked = (LUA_Behaviour)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                {
                    // Argument count is not checked: slot 2 is read as the name whatever was
                    // passed. The delegate SetLuaFun hands back through its out parameter is
                    // pushed as the single Lua return value.
                    string _name = LuaAPI.lua_tostring(L, 2);
                    System.Action _luaFun;
                    
                        gen_to_be_invoked.SetLuaFun( _name, out _luaFun );
                        translator.Push(L, _luaFun);
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_getCount_xlua_st_(System.IntPtr L)
        {
            try {
            
                {
                    
                        // getCount is static and returns only an int, so no translator or instance
                        // lookup is needed.
                        int gen_ret = LUA_Behaviour.getCount(  );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Init(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            var gen_to_be_invoked = (LUA_Behaviour)translator.FastGetCSObj(L, 1);
            
            
            // The count includes the instance in slot 1. Three means path plus callback; two means
            // path only.
            int gen_param_count = LuaAPI.lua_gettop(L);
            
            try {
                // Example: obj:Init("a", fn) gives top 3 with a string in slot 2 and a
                // function-convertible value in slot 3, so this branch runs. obj:Init(5) fails the
                // type test because a number is not LUA_TSTRING, and falls through to the error at
                // the end.
                if(gen_param_count == 3&& (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING)&& translator.Assignable<System.Action>(L, 3)) 
                {
                    string path = LuaAPI.lua_tostring(L, 2);
                    // GetDelegate wraps the Lua value in slot 3 as a System.Action that C# can
                    // invoke later.
                    System.Action _callback = translator.GetDelegate<System.Action>(L, 3);
                    gen_to_be_invoked.Init( path, _callback );
                    
                    
                    
                    return 0;
                }
                // The single-argument form still accepts nil or a string path and passes a null
                // callback to Init.
                if(gen_param_count == 2&& (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING)) 
                {
                    string path = LuaAPI.lua_tostring(L, 2);
                    gen_to_be_invoked.Init( path, null );
                    
                    
                    
                    return 0;
                }
            }
            catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
            // Reached when neither branch matches, such as four or more arguments, a missing path,
            // or a non-string, non-nil path.
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to LUA_Behaviour.Init!");
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_OnLoadBundle(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            var gen_to_be_invoked = (LUA_Behaviour)translator.FastGetCSObj(L, 1);
            
            
            try {
                {
                    
                    // Takes no arguments from the stack, so any extra Lua arguments are ignored
                    // rather than rejected; the other parameterless On* wrappers behave the same
                    // way.
                    gen_to_be_invoked.OnLoadBundle(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_OnClick(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            var gen_to_be_invoked = (LUA_Behaviour)translator.FastGetCSObj(L, 1);
            
            
            try {
                {
                    
                    gen_to_be_invoked.OnClick(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_OnDoubleClick(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            var gen_to_be_invoked = (LUA_Behaviour)translator.FastGetCSObj(L, 1);
            
            
            try {
                {
                    
                    gen_to_be_invoked.OnDoubleClick(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_OnLongClick(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            var gen_to_be_invoked = (LUA_Behaviour)translator.FastGetCSObj(L, 1);
            
            
            try {
                {
                    
                    gen_to_be_invoked.OnLongClick(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_OnDrag(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            var gen_to_be_invoked = (LUA_Behaviour)translator.FastGetCSObj(L, 1);
            
            
            try {
                {
                    // Arguments are taken by fixed position with no count or type guard: slot 2 is
                    // the image name, slots 3 and 4 are read as Vector2 and slot 5 as Vector3
                    // through the translator's struct converters. A conversion failure inside the
                    // try becomes a Lua error.
                    string _imageName = LuaAPI.lua_tostring(L, 2);
                    UnityEngine.Vector2 _down;
                    translator.Get(L, 3, out _down);
                    UnityEngine.Vector2 _new;
                    translator.Get(L, 4, out _new);
                    UnityEngine.Vector3 _offset;translator.Get(L, 5, out _offset);
                    
                    gen_to_be_invoked.OnDrag( _imageName, _down, _new, _offset );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_OnTriggerEnter(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            var gen_to_be_invoked = (LUA_Behaviour)translator.FastGetCSObj(L, 1);
            
            
            try {
                {
                    // The Collider is fetched from slot 2 by the translator and cast.
                    // OnTriggerExit and OnTriggerStay read their argument the same way.
                    UnityEngine.Collider _other = (UnityEngine.Collider)translator.GetObject(L, 2, typeof(UnityEngine.Collider));
                    
                    gen_to_be_invoked.OnTriggerEnter( _other );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_OnTriggerExit(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            var gen_to_be_invoked = (LUA_Behaviour)translator.FastGetCSObj(L, 1);
            
            
            try {
                {
                    UnityEngine.Collider _other = (UnityEngine.Collider)translator.GetObject(L, 2, typeof(UnityEngine.Collider));
                    
                    gen_to_be_invoked.OnTriggerExit( _other );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_OnTriggerStay(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            var gen_to_be_invoked = (LUA_Behaviour)translator.FastGetCSObj(L, 1);
            
            
            try {
                {
                    UnityEngine.Collider _other = (UnityEngine.Collider)translator.GetObject(L, 2, typeof(UnityEngine.Collider));
                    
                    gen_to_be_invoked.OnTriggerStay( _other );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_lua_start(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			    LUA_Behaviour gen_to_be_invoked = (LUA_Behaviour)translator.FastGetCSObj(L, 1);
                // lua_start goes through the general Push, which picks the Lua representation from
                // the value's runtime type.
                translator.Push(L, gen_to_be_invoked.lua_start);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_is_initialized(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			    LUA_Behaviour gen_to_be_invoked = (LUA_Behaviour)translator.FastGetCSObj(L, 1);
                // Pushed as a native Lua boolean, so scripts can test it directly in conditions.
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.is_initialized);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }

        
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get__count(System.IntPtr L)
        {
            try {
                // Reads the static field with no instance, so this getter ignores any object on
                // the stack.
                LuaAPI.xlua_pushinteger(L, LUA_Behaviour._count);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_runCount(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			    LUA_Behaviour gen_to_be_invoked = (LUA_Behaviour)translator.FastGetCSObj(L, 1);
                // runCount travels as a string in both directions: lua_pushstring here and
                // lua_tostring in its setter.
                LuaAPI.lua_pushstring(L, gen_to_be_invoked.runCount);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set__count(System.IntPtr L)
        {
            try {
                // This static setter reads the new value from slot 1, while the instance setter
                // below reads slot 2 because slot 1 holds the object. xlua_tointeger converts the
                // Lua number to the int field.
                LUA_Behaviour._count = LuaAPI.xlua_tointeger(L, 1);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_runCount(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			    LUA_Behaviour gen_to_be_invoked = (LUA_Behaviour)translator.FastGetCSObj(L, 1);
                // Slot 1 is the instance and slot 2 the assigned value. A non-string value is
                // converted by lua_tostring before it is stored.
                gen_to_be_invoked.runCount = LuaAPI.lua_tostring(L, 2);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		
		
		
		
    }
}
