/*
 * Exposes Elvilor.Camera.SCamera objects to xLua scripts. __Register fills the type's Lua method,
 * getter and setter tables with the static callbacks below, and it installs a class table whose
 * constructor always raises a Lua error. Each callback finds the ObjectTranslator for the calling
 * Lua state, converts Lua values into C# arguments, calls the camera and pushes any result back.
 * Its int return is the number of values it left on the Lua stack. A C# exception thrown inside a
 * callback's try block becomes a Lua error that carries the exception text. Start, Stop and
 * SetBarcodeScannedCallback choose their call by argument count, and the other methods read their
 * arguments without checking the count.
 */
using System;
using XLua;
namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    using LuaAPI = XLua.LuaDLL.Lua;
    /// <summary>
    /// Bridges Lua calls to Elvilor.Camera.SCamera instances. Every method reads the receiver from
    /// Lua stack slot 1 and its arguments from slot 2 upward, so a Lua script must call these with
    /// colon syntax (cam:Start()) or pass the camera first explicitly.
    /// </summary>
    public class ElvilorCameraSCameraWrap 
    {
        /// <summary>
        /// Holds no state: every member Lua reaches is static and gets the Lua state pointer as its
        /// only argument.
        /// </summary>
        public ElvilorCameraSCameraWrap()
        {
        }
        
        /// <summary>
        /// Builds the metatable data for SCamera on one Lua state. Instance members must be
        /// registered between BeginObjectRegister and EndObjectRegister, and class members between
        /// BeginClassRegister and EndClassRegister, so new RegisterFunc calls have to stay inside
        /// the matching pair.
        /// </summary>
        public static void __Register(System.IntPtr L)
        {
            // The pool maps the Lua state pointer to its translator, which owns the C#-object
            // handles that the callbacks below look up.
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(Elvilor.Camera.SCamera);
			// After the translator come the counts of metamethods (0), methods (19), getters (3)
			// and setters (1). They match the RegisterFunc calls that follow, so adding or
			// removing a member means updating the matching count here.
			Utils.BeginObjectRegister(type, L, translator, 0, 19, 3, 1, -1);
			
			// These strings are the keys Lua looks up, so cam:Start(...) reaches _m_Start.
			// Changing a string renames the script-visible member without any change on the C#
			// side.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Start", _m_Start);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Stop", _m_Stop);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetFocusMode", _m_SetFocusMode);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "PhotographMemory", _m_PhotographMemory);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "PhotographFile", _m_PhotographFile);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SelectCamera", _m_SelectCamera);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "StopTrack", _m_StopTrack);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "StartTrack", _m_StartTrack);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetFlash", _m_SetFlash);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetUseFrontCamera", _m_SetUseFrontCamera);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "IsFlashEnabled", _m_IsFlashEnabled);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "IsFrontCameraEnabled", _m_IsFrontCameraEnabled);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetBarcodeScannerEnabled", _m_SetBarcodeScannerEnabled);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "IsBarcodeScannerEnabled", _m_IsBarcodeScannerEnabled);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetBarcodeScannedCallback", _m_SetBarcodeScannedCallback);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetBarcodeCheckServerAddress", _m_SetBarcodeCheckServerAddress);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SendBarcodeCheckRequest", _m_SendBarcodeCheckRequest);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetRecvQRCodeVerifyRespondCallback", _m_GetRecvQRCodeVerifyRespondCallback);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetRecvQRCodeVerifyRespondCallback", _m_SetRecvQRCodeVerifyRespondCallback);
			
			
			// Getter entries are read as fields in Lua, as in cam.camera, rather than called as
			// methods.
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "gameObject", _g_get_gameObject);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "camera", _g_get_camera);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "flashType", _g_get_flashType);
            
			// flashType is the only name registered in both the getter and setter tables, so it is
			// the only field a script can assign; assigning gameObject or camera has no setter to
			// reach.
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "flashType", _s_set_flashType);
			
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

		    // Passes 1 class field and 0 static getters and setters, matching the single
		    // RegisterObject call below. Calling the class from Lua routes to __CreateInstance.
		    Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			// Lets scripts read the System.Type of SCamera from the class table under the key
			// UnderlyingSystemType.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(Elvilor.Camera.SCamera));
			
			
			Utils.EndClassRegister(type, L, translator);
        }
        
        /// <summary>
        /// The attribute marks the static method as a native callback, which Mono/IL2CPP
        /// ahead-of-time builds need before Lua can call into it.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int __CreateInstance(System.IntPtr L)
        {
            // Any attempt to construct SCamera from Lua ends here, so scripts can only use
            // instances that C# code has pushed to them. luaL_error raises the error in Lua, and
            // the return only satisfies the C# signature.
            return LuaDLL.Lua.luaL_error(L, "Elvilor.Camera.SCamera does not have a constructor!");
        }
        
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_Start(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			// The receiver is fetched and cast before the try block, so a failure at this step is
			// not turned into a Lua error by the catch below.
			Elvilor.Camera.SCamera gen_to_be_invoked = (Elvilor.Camera.SCamera)translator.FastGetCSObj(L, 1);
        	// The count includes the receiver: cam:Start() gives 1 and cam:Start(fn) gives 2.
        	int gen_param_count = LuaDLL.Lua.lua_gettop(L);
            
            try {
            
            // Takes the callback overload only when exactly one extra argument is present and the
            // translator accepts it as an SCameraStartCallBack. For example, cam:Start(function()
            // end) has a top of 2 and passes this check.
            if(gen_param_count == 2 && translator.Assignable<Elvilor.Camera.SCameraStartCallBack>(L, 2)) 
            {
                Elvilor.Camera.SCameraStartCallBack _callback = translator.GetDelegate<Elvilor.Camera.SCameraStartCallBack>(L, 2);
                
                    var gen_ret = gen_to_be_invoked.Start( _callback );
                    // Start's bool result is handed back as a Lua boolean, and returning 1 tells
                    // Lua that one value is on the stack.
                    LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    return 1;
            }
            // With only the receiver present, Start runs with a null callback.
            if(gen_param_count == 1) 
            {
                
                    var gen_ret = gen_to_be_invoked.Start( null );
                    LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    return 1;
            }
            
        } catch(System.Exception gen_e) {
            // The exception's full text, stack trace included, becomes the Lua error message.
            return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
        }
        // Reached when neither check matched. For example, cam:Start(fn, x) has a top of 3, and a
        // second argument the translator cannot turn into an SCameraStartCallBack also ends here.
        return LuaDLL.Lua.luaL_error(L, "invalid arguments to Elvilor.Camera.SCamera.Start!");
            
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_Stop(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Elvilor.Camera.SCamera gen_to_be_invoked = (Elvilor.Camera.SCamera)translator.FastGetCSObj(L, 1);
        	int gen_param_count = LuaDLL.Lua.lua_gettop(L);
            
            try {
            
            // Uses the same dispatch as Start: exactly one assignable SCameraStopCallBack goes to
            // the callback call, the bare receiver goes to Stop(null), and anything else falls
            // through to the invalid-arguments error.
            if(gen_param_count == 2 && translator.Assignable<Elvilor.Camera.SCameraStopCallBack>(L, 2)) 
            {
                Elvilor.Camera.SCameraStopCallBack _callback = translator.GetDelegate<Elvilor.Camera.SCameraStopCallBack>(L, 2);
                
                    var gen_ret = gen_to_be_invoked.Stop( _callback );
                    LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    return 1;
            }
            if(gen_param_count == 1) 
            {
                
                    // Stop's bool result goes back to Lua just as Start's does.
                    var gen_ret = gen_to_be_invoked.Stop( null );
                    LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    return 1;
            }
            
        } catch(System.Exception gen_e) {
            return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
        }
        return LuaDLL.Lua.luaL_error(L, "invalid arguments to Elvilor.Camera.SCamera.Stop!");
            
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_SetFocusMode(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Elvilor.Camera.SCamera gen_to_be_invoked = (Elvilor.Camera.SCamera)translator.FastGetCSObj(L, 1);
            
            try {
            
            {
                // The argument count is not checked: slot 2 is converted to the focus-mode enum by
                // the translator, and any later arguments are ignored.
                Elvilor.Camera.SCameraFocusMode mode;translator.Get(L, 2, out mode);
                
                    gen_to_be_invoked.SetFocusMode( mode );
                    
                    // Returning 0 means the call gives Lua no values.
                    return 0;
            }
            
        } catch(System.Exception gen_e) {
            return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
        }
            
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_PhotographMemory(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Elvilor.Camera.SCamera gen_to_be_invoked = (Elvilor.Camera.SCamera)translator.FastGetCSObj(L, 1);
            
            try {
            
            {
                // The delegate comes straight from slot 2 with no Assignable check, so a value the
                // translator cannot convert reaches the catch block as a Lua error instead of the
                // invalid-arguments message.
                Elvilor.Camera.SCameraPhotographMemoryCallBack _callback = translator.GetDelegate<Elvilor.Camera.SCameraPhotographMemoryCallBack>(L, 2);
                
                    gen_to_be_invoked.PhotographMemory( _callback );
                    
                    return 0;
            }
            
        } catch(System.Exception gen_e) {
            return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
        }
            
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_PhotographFile(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Elvilor.Camera.SCamera gen_to_be_invoked = (Elvilor.Camera.SCamera)translator.FastGetCSObj(L, 1);
            
            try {
            
            {
                // Reads slot 2 the same way as PhotographMemory, but builds the file-callback
                // delegate type.
                Elvilor.Camera.SCameraPhotographFileCallBack _callback = translator.GetDelegate<Elvilor.Camera.SCameraPhotographFileCallBack>(L, 2);
                
                    gen_to_be_invoked.PhotographFile( _callback );
                    
                    return 0;
            }
            
        } catch(System.Exception gen_e) {
            return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
        }
            
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_SelectCamera(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Elvilor.Camera.SCamera gen_to_be_invoked = (Elvilor.Camera.SCamera)translator.FastGetCSObj(L, 1);
            
            try {
            
            {
                // The translator converts slot 2 into the hardware-type enum before SelectCamera
                // runs.
                Elvilor.Camera.SCameraHardwareType hardwareType;translator.Get(L, 2, out hardwareType);
                
                    gen_to_be_invoked.SelectCamera( hardwareType );
                    
                    return 0;
            }
            
        } catch(System.Exception gen_e) {
            return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
        }
            
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_StopTrack(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Elvilor.Camera.SCamera gen_to_be_invoked = (Elvilor.Camera.SCamera)translator.FastGetCSObj(L, 1);
            
            try {
            
            {
                
                // Takes no arguments, so anything after the receiver is ignored.
                gen_to_be_invoked.StopTrack(  );
                    
                    return 0;
            }
            
        } catch(System.Exception gen_e) {
            return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
        }
            
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_StartTrack(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Elvilor.Camera.SCamera gen_to_be_invoked = (Elvilor.Camera.SCamera)translator.FastGetCSObj(L, 1);
            
            try {
            
            {
                
                // Mirrors StopTrack: no arguments are read and nothing is returned to Lua.
                gen_to_be_invoked.StartTrack(  );
                    
                    return 0;
            }
            
        } catch(System.Exception gen_e) {
            return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
        }
            
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_SetFlash(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Elvilor.Camera.SCamera gen_to_be_invoked = (Elvilor.Camera.SCamera)translator.FastGetCSObj(L, 1);
            
            try {
            
            {
                // Uses Lua truthiness rather than a type check: only nil and false give false. For
                // example, cam:SetFlash(0) passes true because 0 is truthy in Lua, and
                // cam:SetFlash() passes false because the missing slot reads as none.
                bool enble = LuaAPI.lua_toboolean(L, 2);
                
                gen_to_be_invoked.SetFlash( enble );
                    
                    return 0;
            }
            
        } catch(System.Exception gen_e) {
            return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
        }
            
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_SetUseFrontCamera(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Elvilor.Camera.SCamera gen_to_be_invoked = (Elvilor.Camera.SCamera)translator.FastGetCSObj(L, 1);
            
            try {
            
            {
                // Follows the same truthiness rule as SetFlash, so a missing argument turns the
                // front camera option off.
                bool enble = LuaAPI.lua_toboolean(L, 2);
                
                gen_to_be_invoked.SetUseFrontCamera( enble );
                    
                    return 0;
            }
            
        } catch(System.Exception gen_e) {
            return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
        }
            
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_IsFlashEnabled(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Elvilor.Camera.SCamera gen_to_be_invoked = (Elvilor.Camera.SCamera)translator.FastGetCSObj(L, 1);
            
            try {
            
            {
                
                    // Takes no arguments and pushes the flash state as a single Lua boolean.
                    var gen_ret = gen_to_be_invoked.IsFlashEnabled(  );
                    LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    return 1;
            }
            
        } catch(System.Exception gen_e) {
            return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
        }
            
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_IsFrontCameraEnabled(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Elvilor.Camera.SCamera gen_to_be_invoked = (Elvilor.Camera.SCamera)translator.FastGetCSObj(L, 1);
            
            try {
            
            {
                
                    // Pushes the front-camera state as one Lua boolean, in the same way as
                    // IsFlashEnabled.
                    var gen_ret = gen_to_be_invoked.IsFrontCameraEnabled(  );
                    LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    return 1;
            }
            
        } catch(System.Exception gen_e) {
            return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
        }
            
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_SetBarcodeScannerEnabled(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Elvilor.Camera.SCamera gen_to_be_invoked = (Elvilor.Camera.SCamera)translator.FastGetCSObj(L, 1);
            
            try {
            
            {
                // Follows the same truthiness rule as SetFlash; any string, number or table in
                // slot 2 counts as true.
                bool enable = LuaAPI.lua_toboolean(L, 2);
                
                gen_to_be_invoked.SetBarcodeScannerEnabled( enable );
                    
                    return 0;
            }
            
        } catch(System.Exception gen_e) {
            return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
        }
            
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_IsBarcodeScannerEnabled(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Elvilor.Camera.SCamera gen_to_be_invoked = (Elvilor.Camera.SCamera)translator.FastGetCSObj(L, 1);
            
            try {
            
            {
                
                    // Pushes the scanner's enabled state as one Lua boolean.
                    var gen_ret = gen_to_be_invoked.IsBarcodeScannerEnabled(  );
                    LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    return 1;
            }
            
        } catch(System.Exception gen_e) {
            return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
        }
            
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_SetBarcodeScannedCallback(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Elvilor.Camera.SCamera gen_to_be_invoked = (Elvilor.Camera.SCamera)translator.FastGetCSObj(L, 1);
        	int gen_param_count = LuaDLL.Lua.lua_gettop(L);
            
            try {
            
            // This is the only setter with count-based dispatch: a callback argument is stored, a
            // bare call clears the callback with null, and any other shape falls through to the
            // invalid-arguments error below.
            if(gen_param_count == 2 && translator.Assignable<Elvilor.Camera.SCameraBarcodeScannedCallback>(L, 2)) 
            {
                Elvilor.Camera.SCameraBarcodeScannedCallback arg0 = translator.GetDelegate<Elvilor.Camera.SCameraBarcodeScannedCallback>(L, 2);
                
                gen_to_be_invoked.SetBarcodeScannedCallback( arg0 );
                    
                    return 0;
            }
            if(gen_param_count == 1) 
            {
                
                // With only the receiver, for example cam:SetBarcodeScannedCallback(), the
                // callback is set to null.
                gen_to_be_invoked.SetBarcodeScannedCallback( null );
                    
                    return 0;
            }
            
        } catch(System.Exception gen_e) {
            return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
        }
        return LuaDLL.Lua.luaL_error(L, "invalid arguments to Elvilor.Camera.SCamera.SetBarcodeScannedCallback!");
            
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_SetBarcodeCheckServerAddress(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Elvilor.Camera.SCamera gen_to_be_invoked = (Elvilor.Camera.SCamera)translator.FastGetCSObj(L, 1);
            
            try {
            
            {
                // lua_tostring turns a Lua number into its string form, and a nil or missing
                // argument gives null, which is passed on to the camera without a check.
                string _address = LuaAPI.lua_tostring(L, 2);
                
                gen_to_be_invoked.SetBarcodeCheckServerAddress( _address );
                    
                    return 0;
            }
            
        } catch(System.Exception gen_e) {
            return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
        }
            
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_SendBarcodeCheckRequest(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Elvilor.Camera.SCamera gen_to_be_invoked = (Elvilor.Camera.SCamera)translator.FastGetCSObj(L, 1);
            
            try {
            
            {
                // Reads slot 2 with the same string conversion as the address setter, so a number
                // such as 123 arrives as "123".
                string _respond = LuaAPI.lua_tostring(L, 2);
                
                gen_to_be_invoked.SendBarcodeCheckRequest( _respond );
                    
                    return 0;
            }
            
        } catch(System.Exception gen_e) {
            return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
        }
            
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_GetRecvQRCodeVerifyRespondCallback(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Elvilor.Camera.SCamera gen_to_be_invoked = (Elvilor.Camera.SCamera)translator.FastGetCSObj(L, 1);
            
            try {
            
            {
                
                    var gen_ret = gen_to_be_invoked.GetRecvQRCodeVerifyRespondCallback(  );
                    // The returned delegate is pushed through the translator as a C# object, so
                    // Lua gets the value in whatever form the translator gives that delegate type.
                    translator.Push(L, gen_ret);
                    
                    return 1;
            }
            
        } catch(System.Exception gen_e) {
            return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
        }
            
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_SetRecvQRCodeVerifyRespondCallback(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Elvilor.Camera.SCamera gen_to_be_invoked = (Elvilor.Camera.SCamera)translator.FastGetCSObj(L, 1);
            
            try {
            
            {
                // The delegate comes from slot 2 without an Assignable check, so a conversion
                // failure becomes a c# exception error from the catch block.
                Elvilor.Camera.SCameraOnReceiveQRCodeVerifyRespondCallback _callback = translator.GetDelegate<Elvilor.Camera.SCameraOnReceiveQRCodeVerifyRespondCallback>(L, 2);
                
                gen_to_be_invoked.SetRecvQRCodeVerifyRespondCallback( _callback );
                    
                    return 0;
            }
            
        } catch(System.Exception gen_e) {
            return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
        }
            
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_gameObject(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			    // Unlike the method wrappers, the getters fetch the receiver inside the try block,
			    // so a failed lookup or cast here becomes a Lua error.
			    Elvilor.Camera.SCamera gen_to_be_invoked = (Elvilor.Camera.SCamera)translator.FastGetCSObj(L, 1);
                // The Unity object is pushed through the translator, so Lua gets a handle to the
                // same object and not a copy of its data.
                translator.Push(L, gen_to_be_invoked.gameObject);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_camera(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			    Elvilor.Camera.SCamera gen_to_be_invoked = (Elvilor.Camera.SCamera)translator.FastGetCSObj(L, 1);
                // Works the same way as the gameObject getter, but pushes the camera member.
                translator.Push(L, gen_to_be_invoked.camera);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_flashType(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			    Elvilor.Camera.SCamera gen_to_be_invoked = (Elvilor.Camera.SCamera)translator.FastGetCSObj(L, 1);
                // The translator pushes the enum value, and Lua gets it in whatever form the
                // translator uses for SCameraFlashType.
                translator.Push(L, gen_to_be_invoked.flashType);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_flashType(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    try {
			    Elvilor.Camera.SCamera gen_to_be_invoked = (Elvilor.Camera.SCamera)translator.FastGetCSObj(L, 1);
                // In an xLua setter call, slot 1 holds the object and slot 2 holds the assigned
                // value, so cam.flashType = v puts v in slot 2 for the translator to convert to
                // SCameraFlashType.
                Elvilor.Camera.SCameraFlashType gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.flashType = gen_value;
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            // A setter leaves nothing on the Lua stack, so it returns 0.
            return 0;
        }
    }
}
