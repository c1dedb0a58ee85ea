/*
 * Exposes AnimCtrl_CubeProjector to Lua. __Register fills the object-side tables with fourteen
 * instance methods and fifteen field getters and setters. It fills the class table with a
 * constructor and UnderlyingSystemType. Each callback looks up the translator for the calling Lua
 * state, reads self from stack slot 1 and any argument from slot 2 onward, then forwards the call
 * to the C# object. Each callback catches exceptions and raises them again as Lua errors that
 * carry the exception text, so a C# failure reaches the Lua caller as an ordinary error.
 */
using System;
using UnityEngine;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;


namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    /// <summary>
    /// Bridges Drasavo.Animation.AnimCtrl_CubeProjector to Lua. Every entry point below is a raw
    /// Lua C function, so it reads its arguments from the Lua stack and returns the number of
    /// values it left there for the caller.
    /// </summary>
    public class DrasavoAnimationAnimCtrl_CubeProjectorWrap 
    {
		
        /// <summary>
        /// Builds two tables for the given Lua state. The object-side table holds methods, getters
        /// and setters, each keyed by its Lua-visible name. The class table is what Lua reaches
        /// through the type's full name.
        /// </summary>
        public static void __Register(RealStatePtr L)
        {
			// The translator is looked up for this state rather than stored, and every callback
			// below repeats the same lookup for whichever state called it.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(Drasavo.Animation.AnimCtrl_CubeProjector);
			// The trailing 0, 14, 15, 15 are the counts of metamethods, methods, getters and
			// setters registered before EndObjectRegister. They match the lists below, so adding
			// or removing a registration means changing the matching number.
			Utils.BeginObjectRegister(type, L, translator, 0, 14, 15, 15);
			
			
			// Each name is the key Lua uses after a colon, e.g. obj:Reset(). The colon call places
			// obj in stack slot 1, which is where every method callback reads self.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Reset", _m_Reset);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Spawn", _m_Spawn);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnUpdate_Spawn", _m_OnUpdate_Spawn);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "UpdateAllProgressGauge", _m_UpdateAllProgressGauge);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "UpdateAllIntensityGauge", _m_UpdateAllIntensityGauge);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "UpdateAllPulseGauge", _m_UpdateAllPulseGauge);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnUpdate_Loading", _m_OnUpdate_Loading);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "UpdateLoadingProgress", _m_UpdateLoadingProgress);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "UpdatePercentageText", _m_UpdatePercentageText);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "UpdateText", _m_UpdateText);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnUpdate_LoadComplete", _m_OnUpdate_LoadComplete);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnUpdate_Expand", _m_OnUpdate_Expand);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnUpdate_Projecting", _m_OnUpdate_Projecting);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnUpdate_Banish", _m_OnUpdate_Banish);
			
			// Getters and setters use the same fifteen names, so each field is both readable and
			// writable from Lua, e.g. local t = obj.timer and obj.timer = 0.
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "period_spawn", _g_get_period_spawn);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "period_expand", _g_get_period_expand);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "period_load_finish", _g_get_period_load_finish);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "period_projecting", _g_get_period_projecting);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "project_spin_speed", _g_get_project_spin_speed);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "scan_plane_intensity", _g_get_scan_plane_intensity);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "scan_plane_speed", _g_get_scan_plane_speed);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "period_banish", _g_get_period_banish);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "timer", _g_get_timer);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "state", _g_get_state);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "on_spawn_end", _g_get_on_spawn_end);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "on_load_completed", _g_get_on_load_completed);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "on_expand_end", _g_get_on_expand_end);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "on_proj_end", _g_get_on_proj_end);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "on_banish_end", _g_get_on_banish_end);
			
			// A setter receives the object in slot 1 and the assigned value in slot 2. None of
			// them checks the value beyond what its conversion does.
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "period_spawn", _s_set_period_spawn);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "period_expand", _s_set_period_expand);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "period_load_finish", _s_set_period_load_finish);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "period_projecting", _s_set_period_projecting);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "project_spin_speed", _s_set_project_spin_speed);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "scan_plane_intensity", _s_set_scan_plane_intensity);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "scan_plane_speed", _s_set_scan_plane_speed);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "period_banish", _s_set_period_banish);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "timer", _s_set_timer);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "state", _s_set_state);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "on_spawn_end", _s_set_on_spawn_end);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "on_load_completed", _s_set_on_load_completed);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "on_expand_end", _s_set_on_expand_end);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "on_proj_end", _s_set_on_proj_end);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "on_banish_end", _s_set_on_banish_end);
			
			// Null is passed for every optional handler after the translator, so no indexer or
			// array handlers are attached by this wrapper.
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

			// __CreateInstance becomes the handler Lua runs when the class table is called. The 1,
			// 0, 0 reserve one class-level entry (UnderlyingSystemType, registered next) and no
			// static getters or setters.
			Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			
			
            // Lets Lua code fetch the System.Type of the wrapped class from the class table.
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", type);
			
			
			// Closes the class table; from here on the constructor and UnderlyingSystemType are
			// reachable from Lua.
			Utils.EndClassRegister(type, L, translator);
        }
		
		/// <summary>
		/// The attribute marks the method as a native Lua callback, which AOT builds such as IL2CPP
		/// need before a static method can be handed to native code.
		/// </summary>
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				// When Lua calls the class table, the table itself sits in slot 1. A top of 1
				// therefore means no constructor arguments, e.g.
				// CS.Drasavo.Animation.AnimCtrl_CubeProjector(). Any argument raises the top to 2
				// or more and falls through to the error below.
				if(LuaDLL.Lua.lua_gettop(L) == 1)
				{
					
					Drasavo.Animation.AnimCtrl_CubeProjector gen_ret = new Drasavo.Animation.AnimCtrl_CubeProjector();
					// Push hands the new object to Lua, and returning 1 tells Lua that one value
					// is on the stack.
					translator.Push(L, gen_ret);
                    
					return 1;
				}
				
            } catch(System.Exception gen_e) {
                // The exception's ToString text, which includes its type, message and stack trace,
                // follows the "c# exception:" prefix in the Lua error message.
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached only when the argument count is not 1, since the single branch above returns
            // on success.
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to Drasavo.Animation.AnimCtrl_CubeProjector constructor!");
            
        }
        
		
        
		
        
        
        
        
        
        
        /// <summary>
        /// No-argument methods share one shape: resolve self from slot 1, make the call, and return
        /// 0 because a void call pushes nothing.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Reset(RealStatePtr L)
        {
		    try {
            
			
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Only slot 1 is read here, so any extra Lua arguments passed to obj:Reset(...)
                // are silently ignored.
                Drasavo.Animation.AnimCtrl_CubeProjector gen_to_be_invoked = (Drasavo.Animation.AnimCtrl_CubeProjector)translator.FastGetCSObj(L, 1);
            
			    
                    gen_to_be_invoked.Reset(  );
                    
                    
                    
                    return 0;
            
        } catch(System.Exception gen_e) {
            // Any exception from resolving self or from Reset itself becomes a Lua error, so a
            // failed call never returns normally to Lua.
            return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
        }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Spawn(RealStatePtr L)
        {
		    try {
            
			
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Drasavo.Animation.AnimCtrl_CubeProjector gen_to_be_invoked = (Drasavo.Animation.AnimCtrl_CubeProjector)translator.FastGetCSObj(L, 1);
            
			    
                    // Called from Lua as obj:Spawn(); nothing is pushed back, so the Lua
                    // expression yields no value.
                    gen_to_be_invoked.Spawn(  );
                    
                    
                    
                    return 0;
            
        } catch(System.Exception gen_e) {
            return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
        }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_OnUpdate_Spawn(RealStatePtr L)
        {
		    try {
            
			
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Drasavo.Animation.AnimCtrl_CubeProjector gen_to_be_invoked = (Drasavo.Animation.AnimCtrl_CubeProjector)translator.FastGetCSObj(L, 1);
            
			    
                    // The wrapper calls OnUpdate_Spawn once per Lua call and adds no timing of its
                    // own; how often it runs depends entirely on the Lua caller.
                    gen_to_be_invoked.OnUpdate_Spawn(  );
                    
                    
                    
                    return 0;
            
        } catch(System.Exception gen_e) {
            return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
        }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_UpdateAllProgressGauge(RealStatePtr L)
        {
		    try {
            
			
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Drasavo.Animation.AnimCtrl_CubeProjector gen_to_be_invoked = (Drasavo.Animation.AnimCtrl_CubeProjector)translator.FastGetCSObj(L, 1);
            // lua_tonumber does no type check. A numeric string such as "0.5" converts, while nil,
            // a table or a non-numeric string gives 0. The double is then narrowed to float, so
            // 0.1 arrives as 0.1f.
            float _value = (float)LuaAPI.lua_tonumber(L, 2);
            
                // Unlike UpdateAllPulseGauge, this callback never checks the argument count, so
                // obj:UpdateAllProgressGauge() passes 0 instead of raising an error.
                gen_to_be_invoked.UpdateAllProgressGauge( _value );
                
                
                
                return 0;
            
        } catch(System.Exception gen_e) {
            return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
        }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_UpdateAllIntensityGauge(RealStatePtr L)
        {
		    try {
            
			
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Drasavo.Animation.AnimCtrl_CubeProjector gen_to_be_invoked = (Drasavo.Animation.AnimCtrl_CubeProjector)translator.FastGetCSObj(L, 1);
            // Same conversion as the progress gauge: a missing or non-numeric value becomes 0
            // rather than an error.
            float _value = (float)LuaAPI.lua_tonumber(L, 2);
            
                gen_to_be_invoked.UpdateAllIntensityGauge( _value );
                
                
                
                return 0;
            
        } catch(System.Exception gen_e) {
            return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
        }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_UpdateAllPulseGauge(RealStatePtr L)
        {
		    try {
            
			
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Drasavo.Animation.AnimCtrl_CubeProjector gen_to_be_invoked = (Drasavo.Animation.AnimCtrl_CubeProjector)translator.FastGetCSObj(L, 1);
            
            
			
			
				// The count includes self, so two Lua arguments give 3 and one gives 2.
				int gen_param_count = LuaAPI.lua_gettop(L);
				
				// Both arguments must really be numbers here, because lua_type is checked rather
				// than relying on lua_tonumber. A numeric string like "2" does not match and the
				// call ends in the invalid-arguments error. Example: obj:UpdateAllPulseGauge(0.5,
				// 2) has top 3 and calls the two-parameter overload with offset 0.5 and frequency
				// 2.
				if(gen_param_count == 3 && (LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER) && (LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TNUMBER))
				{
				    float _offset = (float)LuaAPI.lua_tonumber(L, 2);
				    float _frequency = (float)LuaAPI.lua_tonumber(L, 3);
				    
				    gen_to_be_invoked.UpdateAllPulseGauge( _offset, _frequency );
				    
				    
				    
				    return 0;
				}
				// Example: obj:UpdateAllPulseGauge(0.5) has top 2 and calls the one-parameter
				// overload. Which frequency that overload uses is decided on the C# side, not
				// here.
				if(gen_param_count == 2 && (LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER))
				{
				    float _offset = (float)LuaAPI.lua_tonumber(L, 2);
				    
				    gen_to_be_invoked.UpdateAllPulseGauge( _offset );
				    
				    
				    
				    return 0;
				}
				
			} catch(System.Exception gen_e) {
				return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
			}
			// Reached for any other shape, e.g. no argument, three arguments, or a non-number
			// argument. Exceptions thrown inside either branch were already turned into errors by
			// the catch above.
			return LuaDLL.Lua.luaL_error(L, "invalid arguments to Drasavo.Animation.AnimCtrl_CubeProjector.UpdateAllPulseGauge!");
            
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_OnUpdate_Loading(RealStatePtr L)
        {
		    try {
            
			
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Drasavo.Animation.AnimCtrl_CubeProjector gen_to_be_invoked = (Drasavo.Animation.AnimCtrl_CubeProjector)translator.FastGetCSObj(L, 1);
            
			    
                    // Same no-argument shape as OnUpdate_Spawn; the wrapper makes exactly one call
                    // per Lua invocation.
                    gen_to_be_invoked.OnUpdate_Loading(  );
                    
                    
                    
                    return 0;
            
        } catch(System.Exception gen_e) {
            return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
        }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_UpdateLoadingProgress(RealStatePtr L)
        {
		    try {
            
			
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Drasavo.Animation.AnimCtrl_CubeProjector gen_to_be_invoked = (Drasavo.Animation.AnimCtrl_CubeProjector)translator.FastGetCSObj(L, 1);
            // Read without a type check, so a missing value passes 0 and a value like 0.75 arrives
            // narrowed to float.
            float _value = (float)LuaAPI.lua_tonumber(L, 2);
            
                gen_to_be_invoked.UpdateLoadingProgress( _value );
                
                
                
                return 0;
            
        } catch(System.Exception gen_e) {
            return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
        }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_UpdatePercentageText(RealStatePtr L)
        {
		    try {
            
			
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Drasavo.Animation.AnimCtrl_CubeProjector gen_to_be_invoked = (Drasavo.Animation.AnimCtrl_CubeProjector)translator.FastGetCSObj(L, 1);
            // The argument is read as a number even though the method name mentions text, so Lua
            // must pass a number or a numeric string; anything else arrives as 0.
            float _value = (float)LuaAPI.lua_tonumber(L, 2);
            
                gen_to_be_invoked.UpdatePercentageText( _value );
                
                
                
                return 0;
            
        } catch(System.Exception gen_e) {
            return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
        }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_UpdateText(RealStatePtr L)
        {
		    try {
            
			
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Drasavo.Animation.AnimCtrl_CubeProjector gen_to_be_invoked = (Drasavo.Animation.AnimCtrl_CubeProjector)translator.FastGetCSObj(L, 1);
            // lua_tostring converts a number argument to its string form, and standard Lua also
            // turns that stack slot into a string. A value that is neither string nor number
            // yields no string, and no error is raised here.
            string _value = LuaAPI.lua_tostring(L, 2);
            
                gen_to_be_invoked.UpdateText( _value );
                
                
                
                return 0;
            
        } catch(System.Exception gen_e) {
            return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
        }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_OnUpdate_LoadComplete(RealStatePtr L)
        {
		    try {
            
			
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Drasavo.Animation.AnimCtrl_CubeProjector gen_to_be_invoked = (Drasavo.Animation.AnimCtrl_CubeProjector)translator.FastGetCSObj(L, 1);
            
			    
                    // Invoked as obj:OnUpdate_LoadComplete(); like the other OnUpdate_ calls it
                    // takes no arguments and returns nothing to Lua.
                    gen_to_be_invoked.OnUpdate_LoadComplete(  );
                    
                    
                    
                    return 0;
            
        } catch(System.Exception gen_e) {
            return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
        }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_OnUpdate_Expand(RealStatePtr L)
        {
		    try {
            
			
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Drasavo.Animation.AnimCtrl_CubeProjector gen_to_be_invoked = (Drasavo.Animation.AnimCtrl_CubeProjector)translator.FastGetCSObj(L, 1);
            
			    
                    // Forwards a single call; any extra arguments after self are not read.
                    gen_to_be_invoked.OnUpdate_Expand(  );
                    
                    
                    
                    return 0;
            
        } catch(System.Exception gen_e) {
            return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
        }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_OnUpdate_Projecting(RealStatePtr L)
        {
		    try {
            
			
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Drasavo.Animation.AnimCtrl_CubeProjector gen_to_be_invoked = (Drasavo.Animation.AnimCtrl_CubeProjector)translator.FastGetCSObj(L, 1);
            
			    
                    // Same forwarding shape; an exception thrown inside OnUpdate_Projecting
                    // reaches Lua as an error with the C# text.
                    gen_to_be_invoked.OnUpdate_Projecting(  );
                    
                    
                    
                    return 0;
            
        } catch(System.Exception gen_e) {
            return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
        }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_OnUpdate_Banish(RealStatePtr L)
        {
		    try {
            
			
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Drasavo.Animation.AnimCtrl_CubeProjector gen_to_be_invoked = (Drasavo.Animation.AnimCtrl_CubeProjector)translator.FastGetCSObj(L, 1);
            
			    
                    // Same forwarding shape as the other OnUpdate_ methods; the result count is 0.
                    gen_to_be_invoked.OnUpdate_Banish(  );
                    
                    
                    
                    return 0;
            
        } catch(System.Exception gen_e) {
            return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
        }
        }
        
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_period_spawn(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Drasavo.Animation.AnimCtrl_CubeProjector gen_to_be_invoked = (Drasavo.Animation.AnimCtrl_CubeProjector)translator.FastGetCSObj(L, 1);
                // lua_pushnumber widens the float field to a Lua double. The Lua side therefore
                // sees the float's exact value, e.g. 0.1f reads back as about 0.100000001.
                LuaAPI.lua_pushnumber(L, gen_to_be_invoked.period_spawn);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            // Getters return 1 because exactly one value, the field, was pushed.
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_period_expand(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Drasavo.Animation.AnimCtrl_CubeProjector gen_to_be_invoked = (Drasavo.Animation.AnimCtrl_CubeProjector)translator.FastGetCSObj(L, 1);
                // Read-only snapshot of the field; a Lua variable holding it is not linked to the
                // object afterwards.
                LuaAPI.lua_pushnumber(L, gen_to_be_invoked.period_expand);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_period_load_finish(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Drasavo.Animation.AnimCtrl_CubeProjector gen_to_be_invoked = (Drasavo.Animation.AnimCtrl_CubeProjector)translator.FastGetCSObj(L, 1);
                // Same numeric getter shape as period_spawn.
                LuaAPI.lua_pushnumber(L, gen_to_be_invoked.period_load_finish);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_period_projecting(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Drasavo.Animation.AnimCtrl_CubeProjector gen_to_be_invoked = (Drasavo.Animation.AnimCtrl_CubeProjector)translator.FastGetCSObj(L, 1);
                // Same numeric getter shape; the value is read fresh on every Lua access.
                LuaAPI.lua_pushnumber(L, gen_to_be_invoked.period_projecting);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_project_spin_speed(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Drasavo.Animation.AnimCtrl_CubeProjector gen_to_be_invoked = (Drasavo.Animation.AnimCtrl_CubeProjector)translator.FastGetCSObj(L, 1);
                // Pushed as a plain Lua number, so Lua arithmetic on it does not change the object
                // until the setter is used.
                LuaAPI.lua_pushnumber(L, gen_to_be_invoked.project_spin_speed);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_scan_plane_intensity(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Drasavo.Animation.AnimCtrl_CubeProjector gen_to_be_invoked = (Drasavo.Animation.AnimCtrl_CubeProjector)translator.FastGetCSObj(L, 1);
                // Same numeric getter shape as the other float fields.
                LuaAPI.lua_pushnumber(L, gen_to_be_invoked.scan_plane_intensity);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_scan_plane_speed(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Drasavo.Animation.AnimCtrl_CubeProjector gen_to_be_invoked = (Drasavo.Animation.AnimCtrl_CubeProjector)translator.FastGetCSObj(L, 1);
                // Same numeric getter shape as the other float fields.
                LuaAPI.lua_pushnumber(L, gen_to_be_invoked.scan_plane_speed);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_period_banish(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Drasavo.Animation.AnimCtrl_CubeProjector gen_to_be_invoked = (Drasavo.Animation.AnimCtrl_CubeProjector)translator.FastGetCSObj(L, 1);
                // Same numeric getter shape as the other float fields.
                LuaAPI.lua_pushnumber(L, gen_to_be_invoked.period_banish);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_timer(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Drasavo.Animation.AnimCtrl_CubeProjector gen_to_be_invoked = (Drasavo.Animation.AnimCtrl_CubeProjector)translator.FastGetCSObj(L, 1);
                // Returns timer as it is at the moment of the call. Reading it in two different
                // frames can give different numbers if C# code changes it in between.
                LuaAPI.lua_pushnumber(L, gen_to_be_invoked.timer);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_state(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Drasavo.Animation.AnimCtrl_CubeProjector gen_to_be_invoked = (Drasavo.Animation.AnimCtrl_CubeProjector)translator.FastGetCSObj(L, 1);
                // state has the nested ANIM_STATE enum type, so it goes through the translator's
                // general Push instead of lua_pushnumber. Its Lua form is whatever the translator
                // produces for that enum.
                translator.Push(L, gen_to_be_invoked.state);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_on_spawn_end(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Drasavo.Animation.AnimCtrl_CubeProjector gen_to_be_invoked = (Drasavo.Animation.AnimCtrl_CubeProjector)translator.FastGetCSObj(L, 1);
                // Pushes the System.Action the field holds right now (the setter below shows the
                // type). Later reassignments are not reflected in the value Lua already received.
                translator.Push(L, gen_to_be_invoked.on_spawn_end);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_on_load_completed(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Drasavo.Animation.AnimCtrl_CubeProjector gen_to_be_invoked = (Drasavo.Animation.AnimCtrl_CubeProjector)translator.FastGetCSObj(L, 1);
                // Same delegate getter shape as on_spawn_end.
                translator.Push(L, gen_to_be_invoked.on_load_completed);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_on_expand_end(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Drasavo.Animation.AnimCtrl_CubeProjector gen_to_be_invoked = (Drasavo.Animation.AnimCtrl_CubeProjector)translator.FastGetCSObj(L, 1);
                // Same delegate getter shape as on_spawn_end.
                translator.Push(L, gen_to_be_invoked.on_expand_end);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_on_proj_end(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Drasavo.Animation.AnimCtrl_CubeProjector gen_to_be_invoked = (Drasavo.Animation.AnimCtrl_CubeProjector)translator.FastGetCSObj(L, 1);
                // Same delegate getter shape as on_spawn_end.
                translator.Push(L, gen_to_be_invoked.on_proj_end);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_on_banish_end(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Drasavo.Animation.AnimCtrl_CubeProjector gen_to_be_invoked = (Drasavo.Animation.AnimCtrl_CubeProjector)translator.FastGetCSObj(L, 1);
                // Same delegate getter shape as on_spawn_end.
                translator.Push(L, gen_to_be_invoked.on_banish_end);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_period_spawn(RealStatePtr L)
        {
		    try {
    			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Drasavo.Animation.AnimCtrl_CubeProjector gen_to_be_invoked = (Drasavo.Animation.AnimCtrl_CubeProjector)translator.FastGetCSObj(L, 1);
                // Same narrowing as the method arguments: a missing or non-numeric value stores 0.
                // For example, obj.period_spawn = "abc" sets 0 without an error.
                gen_to_be_invoked.period_spawn = (float)LuaAPI.lua_tonumber(L, 2);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            // Setters push nothing, hence 0.
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_period_expand(RealStatePtr L)
        {
		    try {
    			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Drasavo.Animation.AnimCtrl_CubeProjector gen_to_be_invoked = (Drasavo.Animation.AnimCtrl_CubeProjector)translator.FastGetCSObj(L, 1);
                // Same unchecked float conversion as period_spawn.
                gen_to_be_invoked.period_expand = (float)LuaAPI.lua_tonumber(L, 2);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_period_load_finish(RealStatePtr L)
        {
		    try {
    			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Drasavo.Animation.AnimCtrl_CubeProjector gen_to_be_invoked = (Drasavo.Animation.AnimCtrl_CubeProjector)translator.FastGetCSObj(L, 1);
                // Same unchecked float conversion; 1.5 from Lua stores 1.5f.
                gen_to_be_invoked.period_load_finish = (float)LuaAPI.lua_tonumber(L, 2);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_period_projecting(RealStatePtr L)
        {
		    try {
    			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Drasavo.Animation.AnimCtrl_CubeProjector gen_to_be_invoked = (Drasavo.Animation.AnimCtrl_CubeProjector)translator.FastGetCSObj(L, 1);
                // Same unchecked float conversion as period_spawn.
                gen_to_be_invoked.period_projecting = (float)LuaAPI.lua_tonumber(L, 2);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_project_spin_speed(RealStatePtr L)
        {
		    try {
    			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Drasavo.Animation.AnimCtrl_CubeProjector gen_to_be_invoked = (Drasavo.Animation.AnimCtrl_CubeProjector)translator.FastGetCSObj(L, 1);
                // Same unchecked float conversion; a negative number is stored as given, since
                // nothing here limits the range.
                gen_to_be_invoked.project_spin_speed = (float)LuaAPI.lua_tonumber(L, 2);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_scan_plane_intensity(RealStatePtr L)
        {
		    try {
    			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Drasavo.Animation.AnimCtrl_CubeProjector gen_to_be_invoked = (Drasavo.Animation.AnimCtrl_CubeProjector)translator.FastGetCSObj(L, 1);
                // Same unchecked float conversion as period_spawn.
                gen_to_be_invoked.scan_plane_intensity = (float)LuaAPI.lua_tonumber(L, 2);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_scan_plane_speed(RealStatePtr L)
        {
		    try {
    			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Drasavo.Animation.AnimCtrl_CubeProjector gen_to_be_invoked = (Drasavo.Animation.AnimCtrl_CubeProjector)translator.FastGetCSObj(L, 1);
                // Same unchecked float conversion as period_spawn.
                gen_to_be_invoked.scan_plane_speed = (float)LuaAPI.lua_tonumber(L, 2);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_period_banish(RealStatePtr L)
        {
		    try {
    			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Drasavo.Animation.AnimCtrl_CubeProjector gen_to_be_invoked = (Drasavo.Animation.AnimCtrl_CubeProjector)translator.FastGetCSObj(L, 1);
                // Same unchecked float conversion as period_spawn.
                gen_to_be_invoked.period_banish = (float)LuaAPI.lua_tonumber(L, 2);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_timer(RealStatePtr L)
        {
		    try {
    			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Drasavo.Animation.AnimCtrl_CubeProjector gen_to_be_invoked = (Drasavo.Animation.AnimCtrl_CubeProjector)translator.FastGetCSObj(L, 1);
                // Lets Lua overwrite timer directly; no range check is applied, so e.g. obj.timer
                // = -1 stores -1.
                gen_to_be_invoked.timer = (float)LuaAPI.lua_tonumber(L, 2);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_state(RealStatePtr L)
        {
		    try {
    			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Drasavo.Animation.AnimCtrl_CubeProjector gen_to_be_invoked = (Drasavo.Animation.AnimCtrl_CubeProjector)translator.FastGetCSObj(L, 1);
                // translator.Get converts slot 2 into ANIM_STATE before the assignment. If that
                // conversion throws, the catch reports a Lua error and state keeps its previous
                // value.
                Drasavo.Animation.AnimCtrl_CubeProjector.ANIM_STATE gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.state = gen_value;
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_on_spawn_end(RealStatePtr L)
        {
		    try {
    			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Drasavo.Animation.AnimCtrl_CubeProjector gen_to_be_invoked = (Drasavo.Animation.AnimCtrl_CubeProjector)translator.FastGetCSObj(L, 1);
                // GetDelegate wraps the Lua value in slot 2 as a System.Action. Plain assignment
                // replaces whatever handler the field held, including handlers attached from C#,
                // rather than adding to it.
                gen_to_be_invoked.on_spawn_end = translator.GetDelegate<System.Action>(L, 2);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_on_load_completed(RealStatePtr L)
        {
		    try {
    			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Drasavo.Animation.AnimCtrl_CubeProjector gen_to_be_invoked = (Drasavo.Animation.AnimCtrl_CubeProjector)translator.FastGetCSObj(L, 1);
                // Same replacing assignment as on_spawn_end; attaching a second Lua function
                // discards the first.
                gen_to_be_invoked.on_load_completed = translator.GetDelegate<System.Action>(L, 2);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_on_expand_end(RealStatePtr L)
        {
		    try {
    			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Drasavo.Animation.AnimCtrl_CubeProjector gen_to_be_invoked = (Drasavo.Animation.AnimCtrl_CubeProjector)translator.FastGetCSObj(L, 1);
                // Same replacing assignment as on_spawn_end.
                gen_to_be_invoked.on_expand_end = translator.GetDelegate<System.Action>(L, 2);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_on_proj_end(RealStatePtr L)
        {
		    try {
    			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Drasavo.Animation.AnimCtrl_CubeProjector gen_to_be_invoked = (Drasavo.Animation.AnimCtrl_CubeProjector)translator.FastGetCSObj(L, 1);
                // Same replacing assignment as on_spawn_end.
                gen_to_be_invoked.on_proj_end = translator.GetDelegate<System.Action>(L, 2);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_on_banish_end(RealStatePtr L)
        {
		    try {
    			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Drasavo.Animation.AnimCtrl_CubeProjector gen_to_be_invoked = (Drasavo.Animation.AnimCtrl_CubeProjector)translator.FastGetCSObj(L, 1);
                // Same replacing assignment as on_spawn_end; a failed conversion leaves the
                // previous handler in place, because the exception is thrown before the field is
                // written.
                gen_to_be_invoked.on_banish_end = translator.GetDelegate<System.Action>(L, 2);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		
		
		
		
    }
}
