/*
 * Exposes Elvilor.Camera.SScanning instances to Lua through xLua. __Register fills the instance
 * metatable with twenty methods plus a getter and a setter for key, and fills a class table whose
 * only entry is UnderlyingSystemType. Every callback follows one path: it finds the
 * ObjectTranslator for the calling Lua state, reads the C# instance from stack slot 1 (the
 * receiver of a colon call), converts any argument from slot 2, invokes the matching member, and
 * returns the number of values it pushed. Lua functions given to the AddListener_/RemoveListener_
 * methods become C# delegates of the exact type each member expects. Exceptions caught inside a
 * try come back to Lua as error strings, and no callback keeps state between calls.
 */
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;

namespace XLua.CSObjectWrap
{
using System;
	using UnityEngine;
	using Utils = XLua.Utils;
    /// <summary>
    /// Has no fields and only static members, so one set of callbacks serves every Lua state; each
    /// call resolves its own translator from the state pointer.
    /// </summary>
    public class ElvilorCameraSScanningWrap
    {
        /// <summary>
        /// Builds the instance metatable first (BeginObjectRegister to EndObjectRegister) and then
        /// the class table (BeginClassRegister to EndClassRegister). Each Begin is paired with its
        /// End on the same type, and the registrations between them go into that table.
        /// </summary>
        public static void __Register(RealStatePtr L)
        {
        	ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(Elvilor.Camera.SScanning);
			// The 0, 20, 1, 1 match what follows: no metamethods, 20 METHOD_IDX registrations, one
			// key getter and one key setter. Keep these counts in step when a registration is
			// added or removed.
			Utils.BeginObjectRegister(type, L, translator, 0, 20, 1, 1, -1);
			
			// The string is the name Lua code uses, as in obj:Initialize(). Renaming it here
			// changes the Lua-facing API without touching the C# member.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Initialize", _m_Initialize);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetVerifySetID", _m_GetVerifySetID);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ParsingJson", _m_ParsingJson);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Show", _m_Show);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddListener_TargetFound", _m_AddListener_TargetFound);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "RemoveListener_TargetFound", _m_RemoveListener_TargetFound);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "TargetFound", _m_TargetFound);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddListener_TargetLost", _m_AddListener_TargetLost);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "RemoveListener_TargetLost", _m_RemoveListener_TargetLost);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "TargetLost", _m_TargetLost);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddListener_OnStartScanning", _m_AddListener_OnStartScanning);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "RemoveListener_OnStartScanning", _m_RemoveListener_OnStartScanning);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddListener_OnEndScanning", _m_AddListener_OnEndScanning);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "RemoveListener_OnEndScanning", _m_RemoveListener_OnEndScanning);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddListener_OnStartLoad", _m_AddListener_OnStartLoad);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "RemoveListener_OnStartLoad", _m_RemoveListener_OnStartLoad);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddListener_OnEndLoad", _m_AddListener_OnEndLoad);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "RemoveListener_OnEndLoad", _m_RemoveListener_OnEndLoad);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddListener_OnProgress", _m_AddListener_OnProgress);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "RemoveListener_OnProgress", _m_RemoveListener_OnProgress);
            
			// Reading obj.key from Lua runs _g_get_key, and assigning obj.key = v runs _s_set_key.
			// The same name is used in the getter and setter tables.
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "key", _g_get_key);
            
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "key", _s_set_key);
            
			
			// All five optional hooks are null, so only the functions registered above serve this
			// type's instances.
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

			// The 1, 0, 0 counts the single class-level object registered below and no static
			// getters or setters. __CreateInstance handles a call on the class table from Lua.
			Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			// Gives Lua code the System.Type object of SScanning under the class table.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(Elvilor.Camera.SScanning));
			
			
			Utils.EndClassRegister(type, L, translator);
        }
        
        /// <summary>
        /// MonoPInvokeCallback marks the static method so native Lua can call it in AOT builds such
        /// as IL2CPP.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            // luaL_error raises a Lua error and does not return normally, so the return only
            // satisfies the C# signature. Lua code therefore cannot construct an SScanning;
            // instances have to reach Lua from C#.
            return LuaAPI.luaL_error(L, "Elvilor.Camera.SScanning does not have a constructor!");
        }
        
		
        
		
		
		
		
        /// <summary>
        /// Takes no arguments besides the receiver; extra Lua arguments are ignored because only
        /// slot 1 is read.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Initialize(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
        
                
                
                // This lookup runs before the try block, so the catch below covers only the member
                // call and any argument conversion.
                Elvilor.Camera.SScanning gen_to_be_invoked = (Elvilor.Camera.SScanning)translator.FastGetCSObj(L, 1);
            
            
            
			try {
				
				    
                    gen_to_be_invoked.Initialize(  );

                    
                    // Returning 0 tells Lua that nothing was pushed, so the call yields no
                    // results.
                    return 0;
                
				
			} catch(System.Exception gen_e) {
				// The concatenation calls the exception's ToString, so the Lua error text carries
				// the exception type, message and stack trace after the prefix.
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
		}
        
        /// <summary>
        /// The only method here that hands a value back to Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetVerifySetID(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
        
                
                
                Elvilor.Camera.SScanning gen_to_be_invoked = (Elvilor.Camera.SScanning)translator.FastGetCSObj(L, 1);
            
            
            
			try {
				
				    
                    // The C# string is pushed as a Lua string, and returning 1 makes it the single
                    // result of obj:GetVerifySetID().
                    string gen_ret = gen_to_be_invoked.GetVerifySetID(  );
                    LuaAPI.lua_pushstring(L, gen_ret);
                    
                    return 1;
                
				
			} catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
		}
        
        /// <summary>
        /// Expects a JsonData object in slot 2, as in obj:ParsingJson(data).
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_ParsingJson(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
        
                
                
                Elvilor.Camera.SScanning gen_to_be_invoked = (Elvilor.Camera.SScanning)translator.FastGetCSObj(L, 1);
            
            
			try {
				
                // GetObject converts slot 2 toward JsonData, and the cast then demands a JsonData
                // or null. An object of another type makes the cast throw InvalidCastException,
                // which the catch turns into a Lua error.
                Elvilor.LitJson.JsonData _data = (Elvilor.LitJson.JsonData)translator.GetObject(L, 2, typeof(Elvilor.LitJson.JsonData));
				    
                    gen_to_be_invoked.ParsingJson( _data );

                    
                    return 0;
                
				
			} catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
		}
        
        /// <summary>
        /// Reads one flag from slot 2 and passes it to Show.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Show(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
        
                
                
                Elvilor.Camera.SScanning gen_to_be_invoked = (Elvilor.Camera.SScanning)translator.FastGetCSObj(L, 1);
            
            
			try {
				
                // Lua truthiness applies: nil and false give false, and every other value gives
                // true, including 0 and the empty string. A missing argument, as in obj:Show(),
                // also reads as false.
                bool _isShow = LuaAPI.lua_toboolean(L, 2);
				    
                    gen_to_be_invoked.Show( _isShow );

                    
                    return 0;
                
				
			} catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
		}
        
        /// <summary>
        /// Expects a Lua function in slot 2, as in obj:AddListener_TargetFound(function(s) ...
        /// end).
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_AddListener_TargetFound(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
        
                
                
                Elvilor.Camera.SScanning gen_to_be_invoked = (Elvilor.Camera.SScanning)translator.FastGetCSObj(L, 1);
            
            
			try {
				
                // GetDelegate wraps the Lua function in slot 2 as an Action<SScanning>, so the
                // listener receives an SScanning argument when invoked.
                System.Action<Elvilor.Camera.SScanning> _callback = translator.GetDelegate<System.Action<Elvilor.Camera.SScanning>>(L, 2);
				    
                    gen_to_be_invoked.AddListener_TargetFound( _callback );

                    
                    return 0;
                
				
			} catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
		}
        
        /// <summary>
        /// Mirrors the add callback with the same delegate type, so the same kind of Lua value is
        /// accepted.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_RemoveListener_TargetFound(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
        
                
                
                Elvilor.Camera.SScanning gen_to_be_invoked = (Elvilor.Camera.SScanning)translator.FastGetCSObj(L, 1);
            
            
			try {
				
                // SScanning receives whatever delegate the translator yields for the Lua value in
                // slot 2. Removing a listener added earlier depends on that conversion giving an
                // equal delegate for the same Lua function.
                System.Action<Elvilor.Camera.SScanning> _callback = translator.GetDelegate<System.Action<Elvilor.Camera.SScanning>>(L, 2);
				    
                    gen_to_be_invoked.RemoveListener_TargetFound( _callback );

                    
                    return 0;
                
				
			} catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
		}
        
        /// <summary>
        /// Lets Lua invoke TargetFound on the instance directly; no argument is read and nothing is
        /// returned.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_TargetFound(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
        
                
                
                Elvilor.Camera.SScanning gen_to_be_invoked = (Elvilor.Camera.SScanning)translator.FastGetCSObj(L, 1);
            
            
            
			try {
				
				    
                    gen_to_be_invoked.TargetFound(  );

                    
                    return 0;
                
				
			} catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
		}
        
        /// <summary>
        /// Same shape as the target-found pair, using Action&lt;SScanning&gt; again.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_AddListener_TargetLost(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
        
                
                
                Elvilor.Camera.SScanning gen_to_be_invoked = (Elvilor.Camera.SScanning)translator.FastGetCSObj(L, 1);
            
            
			try {
				
                // The listener gets the scanning instance as its only parameter, matching the
                // target-found listeners.
                System.Action<Elvilor.Camera.SScanning> _callback = translator.GetDelegate<System.Action<Elvilor.Camera.SScanning>>(L, 2);
				    
                    gen_to_be_invoked.AddListener_TargetLost( _callback );

                    
                    return 0;
                
				
			} catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
		}
        
        /// <summary>
        /// Removal counterpart of AddListener_TargetLost; what it matches is decided inside
        /// SScanning.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_RemoveListener_TargetLost(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
        
                
                
                Elvilor.Camera.SScanning gen_to_be_invoked = (Elvilor.Camera.SScanning)translator.FastGetCSObj(L, 1);
            
            
			try {
				
                System.Action<Elvilor.Camera.SScanning> _callback = translator.GetDelegate<System.Action<Elvilor.Camera.SScanning>>(L, 2);
				    
                    gen_to_be_invoked.RemoveListener_TargetLost( _callback );

                    
                    return 0;
                
				
			} catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
		}
        
        /// <summary>
        /// Lets Lua invoke TargetLost directly; it reads no argument and returns 0 results.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_TargetLost(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
        
                
                
                Elvilor.Camera.SScanning gen_to_be_invoked = (Elvilor.Camera.SScanning)translator.FastGetCSObj(L, 1);
            
            
            
			try {
				
				    
                    gen_to_be_invoked.TargetLost(  );

                    
                    return 0;
                
				
			} catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
		}
        
        /// <summary>
        /// The start and end scanning hooks use SScanningCallBack rather than
        /// Action&lt;SScanning&gt;, so the Lua function must fit that delegate's parameters.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_AddListener_OnStartScanning(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
        
                
                
                Elvilor.Camera.SScanning gen_to_be_invoked = (Elvilor.Camera.SScanning)translator.FastGetCSObj(L, 1);
            
            
			try {
				
                // The conversion targets SScanningCallBack exactly, so the same Lua function
                // passed here and to a target-found listener becomes two different delegate types.
                Elvilor.Camera.SScanningCallBack _callback = translator.GetDelegate<Elvilor.Camera.SScanningCallBack>(L, 2);
				    
                    gen_to_be_invoked.AddListener_OnStartScanning( _callback );

                    
                    return 0;
                
				
			} catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
		}
        
        /// <summary>
        /// Takes the same SScanningCallBack conversion as the add call, so add and remove see
        /// matching delegate types.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_RemoveListener_OnStartScanning(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
        
                
                
                Elvilor.Camera.SScanning gen_to_be_invoked = (Elvilor.Camera.SScanning)translator.FastGetCSObj(L, 1);
            
            
			try {
				
                Elvilor.Camera.SScanningCallBack _callback = translator.GetDelegate<Elvilor.Camera.SScanningCallBack>(L, 2);
				    
                    gen_to_be_invoked.RemoveListener_OnStartScanning( _callback );

                    
                    return 0;
                
				
			} catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
		}
        
        /// <summary>
        /// End-of-scanning registration, with the same delegate type as the start-of-scanning pair.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_AddListener_OnEndScanning(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
        
                
                
                Elvilor.Camera.SScanning gen_to_be_invoked = (Elvilor.Camera.SScanning)translator.FastGetCSObj(L, 1);
            
            
			try {
				
                Elvilor.Camera.SScanningCallBack _callback = translator.GetDelegate<Elvilor.Camera.SScanningCallBack>(L, 2);
				    
                    gen_to_be_invoked.AddListener_OnEndScanning( _callback );

                    
                    return 0;
                
				
			} catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
		}
        
        /// <summary>
        /// Removes an end-of-scanning listener and pushes nothing back to Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_RemoveListener_OnEndScanning(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
        
                
                
                Elvilor.Camera.SScanning gen_to_be_invoked = (Elvilor.Camera.SScanning)translator.FastGetCSObj(L, 1);
            
            
			try {
				
                Elvilor.Camera.SScanningCallBack _callback = translator.GetDelegate<Elvilor.Camera.SScanningCallBack>(L, 2);
				    
                    gen_to_be_invoked.RemoveListener_OnEndScanning( _callback );

                    
                    return 0;
                
				
			} catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
		}
        
        /// <summary>
        /// The load hooks take UnityEngine.Events.UnityAction, a delegate with no parameters.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_AddListener_OnStartLoad(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
        
                
                
                Elvilor.Camera.SScanning gen_to_be_invoked = (Elvilor.Camera.SScanning)translator.FastGetCSObj(L, 1);
            
            
			try {
				
                // Because UnityAction has no parameters, the Lua function is called without
                // arguments when this listener fires.
                UnityEngine.Events.UnityAction _callback = translator.GetDelegate<UnityEngine.Events.UnityAction>(L, 2);
				    
                    gen_to_be_invoked.AddListener_OnStartLoad( _callback );

                    
                    return 0;
                
				
			} catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
		}
        
        /// <summary>
        /// Removes a load-start listener, using the same parameterless UnityAction conversion.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_RemoveListener_OnStartLoad(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
        
                
                
                Elvilor.Camera.SScanning gen_to_be_invoked = (Elvilor.Camera.SScanning)translator.FastGetCSObj(L, 1);
            
            
			try {
				
                UnityEngine.Events.UnityAction _callback = translator.GetDelegate<UnityEngine.Events.UnityAction>(L, 2);
				    
                    gen_to_be_invoked.RemoveListener_OnStartLoad( _callback );

                    
                    return 0;
                
				
			} catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
		}
        
        /// <summary>
        /// Load-end registration, again using the parameterless UnityAction type.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_AddListener_OnEndLoad(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
        
                
                
                Elvilor.Camera.SScanning gen_to_be_invoked = (Elvilor.Camera.SScanning)translator.FastGetCSObj(L, 1);
            
            
			try {
				
                UnityEngine.Events.UnityAction _callback = translator.GetDelegate<UnityEngine.Events.UnityAction>(L, 2);
				    
                    gen_to_be_invoked.AddListener_OnEndLoad( _callback );

                    
                    return 0;
                
				
			} catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
		}
        
        /// <summary>
        /// Removes a load-end listener; like every other remove callback it returns 0.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_RemoveListener_OnEndLoad(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
        
                
                
                Elvilor.Camera.SScanning gen_to_be_invoked = (Elvilor.Camera.SScanning)translator.FastGetCSObj(L, 1);
            
            
			try {
				
                UnityEngine.Events.UnityAction _callback = translator.GetDelegate<UnityEngine.Events.UnityAction>(L, 2);
				    
                    gen_to_be_invoked.RemoveListener_OnEndLoad( _callback );

                    
                    return 0;
                
				
			} catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
		}
        
        /// <summary>
        /// Registers a progress listener typed as Elvilor.Engine.ResLoaderProgress, so the Lua
        /// function's parameters follow that delegate.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_AddListener_OnProgress(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
        
                
                
                Elvilor.Camera.SScanning gen_to_be_invoked = (Elvilor.Camera.SScanning)translator.FastGetCSObj(L, 1);
            
            
			try {
				
                // Unlike the other hooks, this delegate type comes from the Elvilor.Engine
                // namespace rather than Camera or UnityEngine.
                Elvilor.Engine.ResLoaderProgress _callback = translator.GetDelegate<Elvilor.Engine.ResLoaderProgress>(L, 2);
				    
                    gen_to_be_invoked.AddListener_OnProgress( _callback );

                    
                    return 0;
                
				
			} catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
		}
        
        /// <summary>
        /// Removal counterpart of the progress registration, with the same ResLoaderProgress
        /// conversion.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_RemoveListener_OnProgress(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
        
                
                
                Elvilor.Camera.SScanning gen_to_be_invoked = (Elvilor.Camera.SScanning)translator.FastGetCSObj(L, 1);
            
            
			try {
				
                Elvilor.Engine.ResLoaderProgress _callback = translator.GetDelegate<Elvilor.Engine.ResLoaderProgress>(L, 2);
				    
                    gen_to_be_invoked.RemoveListener_OnProgress( _callback );

                    
                    return 0;
                
				
			} catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
		}
        
        
        
        /// <summary>
        /// Runs when Lua reads obj.key. Unlike the method callbacks, the receiver lookup here sits
        /// inside the try.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_key(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			try {
				Elvilor.Camera.SScanning gen_to_be_invoked = (Elvilor.Camera.SScanning)translator.FastGetCSObj(L, 1);
                // Pushes the current C# value of key as a Lua string onto the stack.
                LuaAPI.lua_pushstring(L, gen_to_be_invoked.key);
			} catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            // Returned only after a successful push, giving Lua exactly one value for the read.
            return 1;
        }
        
        /// <summary>
        /// Runs on obj.key = value. Slot 1 is the instance and slot 2 is the assigned value.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_key(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			try {
				Elvilor.Camera.SScanning gen_to_be_invoked = (Elvilor.Camera.SScanning)translator.FastGetCSObj(L, 1);
                // lua_tostring follows Lua's conversion rules, so obj.key = 5 stores the text form
                // of the number.
                gen_to_be_invoked.key = LuaAPI.lua_tostring(L, 2);
            
			} catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            // A setter pushes no results, hence 0.
            return 0;
        }
        
		
		
		
		
    }
}
