/*
 * Exposes one scanning manager type, SScanningManagerBase, to Lua scripts through xLua. Its
 * members become entries in Lua lookup tables. Each entry is a static callback that reads its
 * arguments from the Lua stack, calls the matching C# member, and pushes any result back.
 * __Register must run against a Lua state before any of these members can be reached from Lua.
 * Instance methods expect the manager object at stack index 1, with arguments after it. Exceptions
 * thrown inside a call are turned into Lua errors whose message starts with "c# exception:".
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;

namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Holds only static members and keeps no state of its own; every callback gets its
    /// ObjectTranslator again from the pool, keyed by the Lua state it is called with.
    /// </summary>
    public class ElvilorCameraSScanningManagerBaseWrap
    {
		/// <summary>
		/// Builds the two sides xLua uses for a type: the per-object tables (methods, getters,
		/// setters) that instances see, and the class table that holds static members. Each Begin
		/// call must be paired with its End call, in the order shown.
		/// </summary>
		public static void __Register(RealStatePtr L)
		{
			// The translator belongs to the Lua state L; it converts values between the Lua stack
			// and C# objects for everything registered here.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			// The four numbers are the metamethod, method, getter and setter counts for instances.
			// They match the entries below: 37 methods (15 plain methods plus 11 Add/Remove
			// listener pairs), 1 getter and 4 setters. Adding or removing an entry means changing
			// the matching count.
			Utils.BeginObjectRegister(typeof(Elvilor.Camera.SScanningManagerBase), L, translator, 0, 37, 1, 4);
			
			// Entries under METHOD_IDX are reached from Lua with colon syntax, for example
			// mgr:ShutDown(), so that the object lands at stack index 1 as every instance callback
			// expects.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ShutDown", _m_ShutDown);
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetScanningRootGameObject",  _m_GetScanningRootGameObject);
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ParseScanning", _m_ParseScanning);
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddLibrary", _m_AddLibrary);
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "DeleteLibrary", _m_DeleteLibrary);
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SelectLibrary", _m_SelectLibrary);
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddImage", _m_AddImage);
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "DeleteImage", _m_DeleteImage);
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "StartTrack", _m_StartTrack);
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "StopTrack", _m_StopTrack);
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "StartQRCode", _m_StartQRCode);
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "StopQRCode", _m_StopQRCode);
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetCurrentScanning", _m_GetCurrentScanning);
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetScanningActivity", _m_GetScanningActivity);
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetScanningEnable", _m_SetScanningEnable);
			
			// Each event has an AddListener_ and a RemoveListener_ entry that take the same
			// delegate type; the pairs run from here to RemoveListener_OnCloudError.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddListener_NewImageRecognized", _m_AddListener_NewImageRecognized);
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "RemoveListener_NewImageRecognized", _m_RemoveListener_NewImageRecognized);
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddListener_TargetFound", _m_AddListener_TargetFound);
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "RemoveListener_TargetFound", _m_RemoveListener_TargetFound);
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddListener_TargetLost", _m_AddListener_TargetLost);
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "RemoveListener_TargetLost", _m_RemoveListener_TargetLost);
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddListener_QRCodeRecognized", _m_AddListener_QRCodeRecognized);
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "RemoveListener_QRCodeRecognized", _m_RemoveListener_QRCodeRecognized);
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddListener_StartScanning", _m_AddListener_StartScanning);
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "RemoveListener_StartScanning", _m_RemoveListener_StartScanning);
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddListener_EndScanning", _m_AddListener_EndScanning);
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "RemoveListener_EndScanning", _m_RemoveListener_EndScanning);
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddListener_StartLoading", _m_AddListener_StartLoading);
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "RemoveListener_StartLoading", _m_RemoveListener_StartLoading);
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddListener_EndLoading", _m_AddListener_EndLoading);
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "RemoveListener_EndLoading", _m_RemoveListener_EndLoading);
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddListener_OnLoadProgress", _m_AddListener_OnLoadProgress);
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "RemoveListener_OnLoadProgress", _m_RemoveListener_OnLoadProgress);
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddListener_InitError", _m_AddListener_InitError);
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "RemoveListener_InitError", _m_RemoveListener_InitError);
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddListener_OnCloudError", _m_AddListener_OnCloudError);
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "RemoveListener_OnCloudError", _m_RemoveListener_OnCloudError);
			
			
			// library is the only field with both a getter and a setter here, so it is the only
			// one Lua can read back.
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "library", _g_get_library);
            
			// The three key fields below get a setter but no getter, so Lua can assign them while
			// reading them from an instance finds no getter entry.
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "cloud_reco_client_sercet_key", _s_set_cloud_reco_client_sercet_key);
            
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "cloud_reco_client_access_key", _s_set_cloud_reco_client_access_key);
            
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "vuforia_app_license_key", _s_set_vuforia_app_license_key);
            
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "library", _s_set_library);
            
			
			// Closes the instance registration; the null arguments add no extra lookup handlers
			// beyond the tables filled above.
			Utils.EndObjectRegister(typeof(Elvilor.Camera.SScanningManagerBase), L, translator, null, null,
			    null, null, null);

		    // The counts 2, 1, 0 match the class-side entries that follow: two class fields
		    // (GetSScanningManager and UnderlyingSystemType), one static getter (instance) and no
		    // static setters. __CreateInstance is what runs if Lua calls the class table itself.
		    Utils.BeginClassRegister(typeof(Elvilor.Camera.SScanningManagerBase), L, __CreateInstance, 2, 1, 0);
			// Static functions are called from Lua with dot syntax on the class table, so no
			// object sits at index 1 and any arguments would start there instead.
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetSScanningManager", _m_GetSScanningManager_xlua_st_);
            
			
            
			
			// Lets Lua code reach the System.Type of the wrapped class through the class table.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(Elvilor.Camera.SScanningManagerBase));
			
			
			
			// With no class setter registered, instance can be read from Lua but not assigned.
			Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "instance", _g_get_instance);
            
			// Finishes the class table; the instance tables built above must already be closed by
			// EndObjectRegister.
			Utils.EndClassRegister(typeof(Elvilor.Camera.SScanningManagerBase), L, translator);
		}

		
		/// <summary>
		/// Called when Lua tries to construct the class; it always raises a Lua error, so Lua
		/// obtains a manager only through GetSScanningManager or the instance getter.
		/// </summary>
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            
            return LuaAPI.luaL_error(L, "Elvilor.Camera.SScanningManagerBase does not have a constructor!");
        }
        
        /// <summary>
        /// Lua call mgr:ShutDown() takes no arguments beyond the object and returns nothing.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_ShutDown(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                // Index 1 holds the object from colon-call syntax. This cast sits before the try,
                // so only failures during the call itself are reported back to Lua with the "c#
                // exception:" prefix.
                Elvilor.Camera.SScanningManagerBase gen_to_be_invoked = (Elvilor.Camera.SScanningManagerBase)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                // If Lua used dot syntax, for example mgr.ShutDown(), index 1 is empty and the
                // object can come back null; the call then throws inside the try and becomes a Lua
                // error rather than silently doing nothing.
                gen_to_be_invoked.ShutDown(  );

                

                // The return value is the number of results left on the Lua stack; 0 means the Lua
                // call yields no values.
                return 0;
            } catch(System.Exception gen_e) {
                // luaL_error raises the error in Lua, so its return value only satisfies the
                // signature; the message includes the full exception text, stack trace included.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Static wrapper for GetSScanningManager; it reads nothing from the stack and never
        /// touches index 1.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetSScanningManager_xlua_st_(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try {
                
                    {
                        
                        Elvilor.Camera.SScanningManagerBase __gen_ret = Elvilor.Camera.SScanningManagerBase.GetSScanningManager(  );
                        // The translator turns the returned manager into a Lua value; a null
                        // result reaches Lua as nil.
                        translator.Push(L, __gen_ret);
                    
                    
                    
                    // One value, the manager, is returned to the Lua caller.
                    return 1;
                    }
                    
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
		
		/// <summary>
		/// Returns the manager's scanning root GameObject to Lua as a single value.
		/// </summary>
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetScanningRootGameObject(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Elvilor.Camera.SScanningManagerBase gen_to_be_invoked = (Elvilor.Camera.SScanningManagerBase)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                    UnityEngine.GameObject gen_ret = gen_to_be_invoked.GetScanningRootGameObject(  );
                    // The GameObject is pushed as an object reference, so Lua can keep calling its
                    // members through the translator.
                    translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Passes a JsonData value from Lua into the manager's ParseScanning; nothing is returned.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_ParseScanning(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Elvilor.Camera.SScanningManagerBase gen_to_be_invoked = (Elvilor.Camera.SScanningManagerBase)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                // Argument 2 is converted to JsonData by the translator, so Lua must pass an
                // object the translator can cast to that type; the conversion runs inside the try,
                // so a failure here also surfaces as a Lua error.
                Elvilor.LitJson.JsonData _data = (Elvilor.LitJson.JsonData)translator.GetObject(L, 2, typeof(Elvilor.LitJson.JsonData));
                
                gen_to_be_invoked.ParseScanning( _data );
                

                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Lua signature is mgr:AddLibrary(name, callback): the name is at index 2 and the callback
        /// at index 3.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_AddLibrary(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Elvilor.Camera.SScanningManagerBase gen_to_be_invoked = (Elvilor.Camera.SScanningManagerBase)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                // lua_tostring also accepts a number and turns it into text, so AddLibrary(42, cb)
                // passes the name "42"; other value types do not convert to text.
                string _name = LuaAPI.lua_tostring(L, 2);
                // The Lua function at index 3 is wrapped as an SScanningSuccessCallback delegate
                // so the manager can call back into Lua later.
                Elvilor.Camera.SScanningSuccessCallback _callback = translator.GetDelegate<Elvilor.Camera.SScanningSuccessCallback>(L, 3);
                
                gen_to_be_invoked.AddLibrary( _name, _callback );
                

                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Same argument layout as AddLibrary, a name at 2 and an SScanningSuccessCallback at 3,
        /// forwarded to DeleteLibrary.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_DeleteLibrary(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Elvilor.Camera.SScanningManagerBase gen_to_be_invoked = (Elvilor.Camera.SScanningManagerBase)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                string _name = LuaAPI.lua_tostring(L, 2);
                Elvilor.Camera.SScanningSuccessCallback _callback = translator.GetDelegate<Elvilor.Camera.SScanningSuccessCallback>(L, 3);
                
                gen_to_be_invoked.DeleteLibrary( _name, _callback );
                

                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Same argument layout again, forwarded to SelectLibrary; the name is read with the same
        /// string conversion as the other library calls.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SelectLibrary(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Elvilor.Camera.SScanningManagerBase gen_to_be_invoked = (Elvilor.Camera.SScanningManagerBase)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                string _name = LuaAPI.lua_tostring(L, 2);
                Elvilor.Camera.SScanningSuccessCallback _callback = translator.GetDelegate<Elvilor.Camera.SScanningSuccessCallback>(L, 3);
                
                gen_to_be_invoked.SelectLibrary( _name, _callback );
                

                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Takes a name at 2 and a callback at 3 like the library calls, but the callback is
        /// wrapped as SScanningAddImageSuccessCallback, so the Lua function must suit that
        /// delegate's parameters.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_AddImage(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Elvilor.Camera.SScanningManagerBase gen_to_be_invoked = (Elvilor.Camera.SScanningManagerBase)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                string _name = LuaAPI.lua_tostring(L, 2);
                Elvilor.Camera.SScanningAddImageSuccessCallback _callback = translator.GetDelegate<Elvilor.Camera.SScanningAddImageSuccessCallback>(L, 3);
                
                gen_to_be_invoked.AddImage( _name, _callback );
                

                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Unlike AddImage, DeleteImage wraps its callback at index 3 as the plain
        /// SScanningSuccessCallback.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_DeleteImage(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Elvilor.Camera.SScanningManagerBase gen_to_be_invoked = (Elvilor.Camera.SScanningManagerBase)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                string _name = LuaAPI.lua_tostring(L, 2);
                Elvilor.Camera.SScanningSuccessCallback _callback = translator.GetDelegate<Elvilor.Camera.SScanningSuccessCallback>(L, 3);
                
                gen_to_be_invoked.DeleteImage( _name, _callback );
                

                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// StartTrack takes only the object and returns no value to Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_StartTrack(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Elvilor.Camera.SScanningManagerBase gen_to_be_invoked = (Elvilor.Camera.SScanningManagerBase)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                gen_to_be_invoked.StartTrack(  );

                

                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// StopTrack mirrors StartTrack: object at index 1, no arguments, no return value.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_StopTrack(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Elvilor.Camera.SScanningManagerBase gen_to_be_invoked = (Elvilor.Camera.SScanningManagerBase)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                gen_to_be_invoked.StopTrack(  );

                

                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// StartQRCode takes no arguments beyond the object and pushes nothing back.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_StartQRCode(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Elvilor.Camera.SScanningManagerBase gen_to_be_invoked = (Elvilor.Camera.SScanningManagerBase)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                gen_to_be_invoked.StartQRCode(  );

                

                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// StopQRCode mirrors StartQRCode with the same empty argument list and no results.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_StopQRCode(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Elvilor.Camera.SScanningManagerBase gen_to_be_invoked = (Elvilor.Camera.SScanningManagerBase)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                gen_to_be_invoked.StopQRCode(  );

                

                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Returns the manager's current SScanning object to Lua as one value.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetCurrentScanning(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Elvilor.Camera.SScanningManagerBase gen_to_be_invoked = (Elvilor.Camera.SScanningManagerBase)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                    Elvilor.Camera.SScanning gen_ret = gen_to_be_invoked.GetCurrentScanning(  );
                    // Pushed through the translator, so a null result arrives in Lua as nil.
                    translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Returns the manager's GetScanningActivity result as a Lua boolean.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetScanningActivity(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Elvilor.Camera.SScanningManagerBase gen_to_be_invoked = (Elvilor.Camera.SScanningManagerBase)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                    bool gen_ret = gen_to_be_invoked.GetScanningActivity(  );
                    // The bool is pushed as a native Lua boolean rather than an object, so Lua can
                    // test it directly in an if.
                    LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    
                    
                    return 1;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Reads the flag at index 2 and forwards it to SetScanningEnable.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SetScanningEnable(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Elvilor.Camera.SScanningManagerBase gen_to_be_invoked = (Elvilor.Camera.SScanningManagerBase)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                // Lua truth rules apply here: only nil and false give false.
                // mgr:SetScanningEnable(0) therefore passes true, and omitting the argument passes
                // false.
                bool _enable = LuaAPI.lua_toboolean(L, 2);
                
                gen_to_be_invoked.SetScanningEnable( _enable );
                

                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Listener callbacks take the delegate at index 2, after the object. This one wraps the
        /// Lua function as SScanningNewImageRecognized and adds it.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_AddListener_NewImageRecognized(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Elvilor.Camera.SScanningManagerBase gen_to_be_invoked = (Elvilor.Camera.SScanningManagerBase)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                Elvilor.Camera.SScanningNewImageRecognized _cb = translator.GetDelegate<Elvilor.Camera.SScanningNewImageRecognized>(L, 2);
                
                gen_to_be_invoked.AddListener_NewImageRecognized( _cb );
                

                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Removes a NewImageRecognized listener; the Lua function at index 2 is wrapped with the
        /// same delegate type used when it was added.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_RemoveListener_NewImageRecognized(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Elvilor.Camera.SScanningManagerBase gen_to_be_invoked = (Elvilor.Camera.SScanningManagerBase)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                Elvilor.Camera.SScanningNewImageRecognized _cb = translator.GetDelegate<Elvilor.Camera.SScanningNewImageRecognized>(L, 2);
                
                gen_to_be_invoked.RemoveListener_NewImageRecognized( _cb );
                

                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Adds a TargetFound listener, wrapping the Lua function at index 2 as
        /// SScanningTargetFound.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_AddListener_TargetFound(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Elvilor.Camera.SScanningManagerBase gen_to_be_invoked = (Elvilor.Camera.SScanningManagerBase)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                Elvilor.Camera.SScanningTargetFound _cb = translator.GetDelegate<Elvilor.Camera.SScanningTargetFound>(L, 2);
                
                gen_to_be_invoked.AddListener_TargetFound( _cb );
                

                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Removes a TargetFound listener using the same SScanningTargetFound conversion as the add
        /// call.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_RemoveListener_TargetFound(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Elvilor.Camera.SScanningManagerBase gen_to_be_invoked = (Elvilor.Camera.SScanningManagerBase)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                Elvilor.Camera.SScanningTargetFound _cb = translator.GetDelegate<Elvilor.Camera.SScanningTargetFound>(L, 2);
                
                gen_to_be_invoked.RemoveListener_TargetFound( _cb );
                

                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Adds a TargetLost listener; the delegate type is SScanningTargetLost, separate from the
        /// TargetFound type.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_AddListener_TargetLost(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Elvilor.Camera.SScanningManagerBase gen_to_be_invoked = (Elvilor.Camera.SScanningManagerBase)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                Elvilor.Camera.SScanningTargetLost _cb = translator.GetDelegate<Elvilor.Camera.SScanningTargetLost>(L, 2);
                
                gen_to_be_invoked.AddListener_TargetLost( _cb );
                

                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Removes a TargetLost listener, converting index 2 to SScanningTargetLost as the add call
        /// does.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_RemoveListener_TargetLost(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Elvilor.Camera.SScanningManagerBase gen_to_be_invoked = (Elvilor.Camera.SScanningManagerBase)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                Elvilor.Camera.SScanningTargetLost _cb = translator.GetDelegate<Elvilor.Camera.SScanningTargetLost>(L, 2);
                
                gen_to_be_invoked.RemoveListener_TargetLost( _cb );
                

                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Adds a QRCodeRecognized listener wrapped as SScanningQRCodeRecognized.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_AddListener_QRCodeRecognized(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Elvilor.Camera.SScanningManagerBase gen_to_be_invoked = (Elvilor.Camera.SScanningManagerBase)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                Elvilor.Camera.SScanningQRCodeRecognized _cb = translator.GetDelegate<Elvilor.Camera.SScanningQRCodeRecognized>(L, 2);
                
                gen_to_be_invoked.AddListener_QRCodeRecognized( _cb );
                

                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Removes a QRCodeRecognized listener with the matching SScanningQRCodeRecognized
        /// conversion.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_RemoveListener_QRCodeRecognized(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Elvilor.Camera.SScanningManagerBase gen_to_be_invoked = (Elvilor.Camera.SScanningManagerBase)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                Elvilor.Camera.SScanningQRCodeRecognized _cb = translator.GetDelegate<Elvilor.Camera.SScanningQRCodeRecognized>(L, 2);
                
                gen_to_be_invoked.RemoveListener_QRCodeRecognized( _cb );
                

                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// StartScanning and EndScanning listeners share the SScanningCallback delegate type, so
        /// one Lua function shape fits both.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_AddListener_StartScanning(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Elvilor.Camera.SScanningManagerBase gen_to_be_invoked = (Elvilor.Camera.SScanningManagerBase)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                Elvilor.Camera.SScanningCallback _cb = translator.GetDelegate<Elvilor.Camera.SScanningCallback>(L, 2);
                
                gen_to_be_invoked.AddListener_StartScanning( _cb );
                

                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Removes a StartScanning listener, converting index 2 to SScanningCallback.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_RemoveListener_StartScanning(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Elvilor.Camera.SScanningManagerBase gen_to_be_invoked = (Elvilor.Camera.SScanningManagerBase)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                Elvilor.Camera.SScanningCallback _cb = translator.GetDelegate<Elvilor.Camera.SScanningCallback>(L, 2);
                
                gen_to_be_invoked.RemoveListener_StartScanning( _cb );
                

                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Adds an EndScanning listener using the same SScanningCallback type as StartScanning.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_AddListener_EndScanning(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Elvilor.Camera.SScanningManagerBase gen_to_be_invoked = (Elvilor.Camera.SScanningManagerBase)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                Elvilor.Camera.SScanningCallback _cb = translator.GetDelegate<Elvilor.Camera.SScanningCallback>(L, 2);
                
                gen_to_be_invoked.AddListener_EndScanning( _cb );
                

                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Removes an EndScanning listener with the same SScanningCallback conversion.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_RemoveListener_EndScanning(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Elvilor.Camera.SScanningManagerBase gen_to_be_invoked = (Elvilor.Camera.SScanningManagerBase)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                Elvilor.Camera.SScanningCallback _cb = translator.GetDelegate<Elvilor.Camera.SScanningCallback>(L, 2);
                
                gen_to_be_invoked.RemoveListener_EndScanning( _cb );
                

                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// StartLoading and EndLoading listeners take a UnityAction, a Unity delegate with no
        /// parameters.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_AddListener_StartLoading(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Elvilor.Camera.SScanningManagerBase gen_to_be_invoked = (Elvilor.Camera.SScanningManagerBase)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                UnityEngine.Events.UnityAction _cb = translator.GetDelegate<UnityEngine.Events.UnityAction>(L, 2);
                
                gen_to_be_invoked.AddListener_StartLoading( _cb );
                

                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Removes a StartLoading listener converted as UnityAction.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_RemoveListener_StartLoading(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Elvilor.Camera.SScanningManagerBase gen_to_be_invoked = (Elvilor.Camera.SScanningManagerBase)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                UnityEngine.Events.UnityAction _cb = translator.GetDelegate<UnityEngine.Events.UnityAction>(L, 2);
                
                gen_to_be_invoked.RemoveListener_StartLoading( _cb );
                

                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Adds an EndLoading listener, also wrapped as a parameterless UnityAction.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_AddListener_EndLoading(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Elvilor.Camera.SScanningManagerBase gen_to_be_invoked = (Elvilor.Camera.SScanningManagerBase)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                UnityEngine.Events.UnityAction _cb = translator.GetDelegate<UnityEngine.Events.UnityAction>(L, 2);
                
                gen_to_be_invoked.AddListener_EndLoading( _cb );
                

                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Removes an EndLoading listener with the same UnityAction conversion.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_RemoveListener_EndLoading(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Elvilor.Camera.SScanningManagerBase gen_to_be_invoked = (Elvilor.Camera.SScanningManagerBase)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                UnityEngine.Events.UnityAction _cb = translator.GetDelegate<UnityEngine.Events.UnityAction>(L, 2);
                
                gen_to_be_invoked.RemoveListener_EndLoading( _cb );
                

                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Load progress listeners use ResLoaderProgress from the engine namespace, not one of the
        /// scanning delegate types.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_AddListener_OnLoadProgress(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Elvilor.Camera.SScanningManagerBase gen_to_be_invoked = (Elvilor.Camera.SScanningManagerBase)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                Elvilor.Engine.ResLoaderProgress _cb = translator.GetDelegate<Elvilor.Engine.ResLoaderProgress>(L, 2);
                
                gen_to_be_invoked.AddListener_OnLoadProgress( _cb );
                

                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Removes an OnLoadProgress listener, converting index 2 to ResLoaderProgress as the add
        /// call does.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_RemoveListener_OnLoadProgress(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Elvilor.Camera.SScanningManagerBase gen_to_be_invoked = (Elvilor.Camera.SScanningManagerBase)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                Elvilor.Engine.ResLoaderProgress _cb = translator.GetDelegate<Elvilor.Engine.ResLoaderProgress>(L, 2);
                
                gen_to_be_invoked.RemoveListener_OnLoadProgress( _cb );
                

                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// InitError listeners are wrapped as SScanningSuccessCallback, the same type the library
        /// and image calls take as their completion callback.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_AddListener_InitError(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Elvilor.Camera.SScanningManagerBase gen_to_be_invoked = (Elvilor.Camera.SScanningManagerBase)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                Elvilor.Camera.SScanningSuccessCallback _cb = translator.GetDelegate<Elvilor.Camera.SScanningSuccessCallback>(L, 2);
                
                gen_to_be_invoked.AddListener_InitError( _cb );
                

                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Removes an InitError listener, again converted as SScanningSuccessCallback.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_RemoveListener_InitError(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Elvilor.Camera.SScanningManagerBase gen_to_be_invoked = (Elvilor.Camera.SScanningManagerBase)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                Elvilor.Camera.SScanningSuccessCallback _cb = translator.GetDelegate<Elvilor.Camera.SScanningSuccessCallback>(L, 2);
                
                gen_to_be_invoked.RemoveListener_InitError( _cb );
                

                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// OnCloudError listeners also use SScanningSuccessCallback.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_AddListener_OnCloudError(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Elvilor.Camera.SScanningManagerBase gen_to_be_invoked = (Elvilor.Camera.SScanningManagerBase)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                Elvilor.Camera.SScanningSuccessCallback _cb = translator.GetDelegate<Elvilor.Camera.SScanningSuccessCallback>(L, 2);
                
                gen_to_be_invoked.AddListener_OnCloudError( _cb );
                

                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Removes an OnCloudError listener using the same SScanningSuccessCallback conversion.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_RemoveListener_OnCloudError(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Elvilor.Camera.SScanningManagerBase gen_to_be_invoked = (Elvilor.Camera.SScanningManagerBase)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                Elvilor.Camera.SScanningSuccessCallback _cb = translator.GetDelegate<Elvilor.Camera.SScanningSuccessCallback>(L, 2);
                
                gen_to_be_invoked.RemoveListener_OnCloudError( _cb );
                

                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Class getter for the static instance field; it reads nothing from the stack because no
        /// object is involved.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_instance(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try {
                // The current value of the static field is pushed each time it is read, so Lua
                // sees any later reassignment made on the C# side.
                translator.Push(L, Elvilor.Camera.SScanningManagerBase.instance);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Exactly one value, the instance, is handed back to the Lua caller.
            return 1;
        }
        
        /// <summary>
        /// Instance getter for library; here the cast of index 1 sits inside the try, so a bad
        /// object is reported as a Lua error.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_library(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try {
                Elvilor.Camera.SScanningManagerBase gen_to_be_invoked = (Elvilor.Camera.SScanningManagerBase)translator.FastGetCSObj(L, 1);
                // library is pushed as a Lua string.
                LuaAPI.lua_pushstring(L, gen_to_be_invoked.library);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Instance setters get the object at index 1 and the assigned value at index 2, and return
        /// 0 because an assignment yields nothing in Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_cloud_reco_client_sercet_key(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try {
                Elvilor.Camera.SScanningManagerBase gen_to_be_invoked = (Elvilor.Camera.SScanningManagerBase)translator.FastGetCSObj(L, 1);
                // Uses the same lua_tostring conversion as the method arguments, so assigning a
                // number stores its text form.
                gen_to_be_invoked.cloud_reco_client_sercet_key = LuaAPI.lua_tostring(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Writes cloud_reco_client_access_key from the value at index 2.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_cloud_reco_client_access_key(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try {
                Elvilor.Camera.SScanningManagerBase gen_to_be_invoked = (Elvilor.Camera.SScanningManagerBase)translator.FastGetCSObj(L, 1);
                // No check is made on the value, so whatever lua_tostring yields is stored as is.
                gen_to_be_invoked.cloud_reco_client_access_key = LuaAPI.lua_tostring(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Writes vuforia_app_license_key from index 2, following the same pattern as the other key
        /// setters.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_vuforia_app_license_key(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try {
                Elvilor.Camera.SScanningManagerBase gen_to_be_invoked = (Elvilor.Camera.SScanningManagerBase)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.vuforia_app_license_key = LuaAPI.lua_tostring(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Setter paired with the library getter above, so a value written here can be read back
        /// from Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_library(RealStatePtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try {
                Elvilor.Camera.SScanningManagerBase gen_to_be_invoked = (Elvilor.Camera.SScanningManagerBase)translator.FastGetCSObj(L, 1);
                // A later read through _g_get_library pushes this stored string back to Lua.
                gen_to_be_invoked.library = LuaAPI.lua_tostring(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
    }
}
