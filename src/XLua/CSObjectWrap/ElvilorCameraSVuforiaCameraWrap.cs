/*
 * Exposes the C# class Elvilor.Camera.SVuforiaCamera to Lua scripts through xLua. __Register
 * builds, for one Lua state, the instance method, getter and setter tables and the class table,
 * and maps each Lua-visible name to one of the static callbacks below. Lua calls each callback
 * with its arguments on the Lua stack. The callback looks up the ObjectTranslator for that state,
 * reads the target object from slot 1 and any arguments from slot 2 onward, calls the C# member,
 * pushes any result and returns how many values it pushed. C# exceptions are raised as Lua errors
 * instead of crossing into native code.
 */
using System;
using LuaAPI = XLua.LuaDLL.Lua;
using XLua;


namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Holds no state of its own; the Lua state handle passed to each static callback carries all
    /// the context.
    /// </summary>
    public class ElvilorCameraSVuforiaCameraWrap 
    {
        /// <summary>
        /// Has an empty body; registration and every call go through the static members, so an
        /// instance is never needed.
        /// </summary>
        public ElvilorCameraSVuforiaCameraWrap()
        {
        }
        
        /// <summary>
        /// Must run once per Lua state before any Lua script touches an SVuforiaCamera object or
        /// the class table. A name that is not registered here is not reachable from Lua.
        /// </summary>
        public static void __Register(System.IntPtr L)
        {
            // Maps the raw Lua state pointer to the translator that owns the object references and
            // conversions for that state; every callback repeats this lookup before anything else.
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			// The counts 0, 19, 3 and 1 are the sizes of the metamethod, method, getter and setter
			// tables. They match the 19 RegisterFunc METHOD_IDX calls, the 3 getters and the 1
			// setter below, so adding or removing a member means updating these numbers as well.
			Utils.BeginObjectRegister(typeof(Elvilor.Camera.SVuforiaCamera), L, translator, 0, 19, 3, 1, -1);
			
			
			// Each name is the key Lua uses after a colon, so obj:Start(cb) looks up "Start" in
			// the method table and calls _m_Start with obj in stack slot 1 and cb in slot 2.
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
			
			
			// Getters run on reads such as obj.flashType and receive only the object in slot 1.
			// gameObject and camera are read-only from Lua because they have no matching
			// SETTER_IDX entry.
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "gameObject", _g_get_gameObject);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "camera", _g_get_camera);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "flashType", _g_get_flashType);
            
			// flashType is the only member that Lua can assign. obj.flashType = v calls
			// _s_set_flashType with obj in slot 1 and v in slot 2.
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "flashType", _s_set_flashType);
            
			// The five nulls supply no custom indexers or fallback handlers, so a name that is not
			// in the tables above resolves through xLua's defaults alone.
			Utils.EndObjectRegister(typeof(Elvilor.Camera.SVuforiaCamera), L, translator, null, null,
			    null, null, null);

            // The count 1 reserves room for the single class-level field registered next. The two
            // zeros reflect that no static getters or setters are exposed. __CreateInstance
            // becomes the handler for calling the class table from Lua.
            Utils.BeginClassRegister(typeof(Elvilor.Camera.SVuforiaCamera), L, __CreateInstance, 1, 0, 0);
            // Lets Lua code get the System.Type of the wrapped class from the class table, for
            // example to pass to other C# APIs that take a Type.
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(Elvilor.Camera.SVuforiaCamera));
            
			
			
            
			// Completes the class table; after this the class can be reached from Lua by its
			// namespace path.
			Utils.EndClassRegister(typeof(Elvilor.Camera.SVuforiaCamera), L, translator);
        }
        
        /// <summary>
        /// The attribute lets a static method be handed to the native Lua library as a function
        /// pointer under ahead-of-time compiled runtimes; each callback below carries it for that
        /// reason.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int __CreateInstance(System.IntPtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                // Calling the class from Lua, as in SVuforiaCamera(), passes the class table
                // itself as the only stack value, so a top of 1 means no constructor arguments.
                // Any extra argument skips this branch and ends in the invalid-arguments error
                // below.
                if(LuaAPI.lua_gettop(L) == 1)
                {
                    
                    Elvilor.Camera.SVuforiaCamera gen_ret = new Elvilor.Camera.SVuforiaCamera();
					translator.Push(L, gen_ret);
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                // luaL_error raises a Lua error and does not come back in the normal way; the
                // return satisfies the C# compiler. The message carries the full exception text,
                // including its stack trace, to the Lua side.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
            // Reached only when the argument count did not match the one parameterless
            // constructor.
            return LuaAPI.luaL_error(L, "invalid arguments to Elvilor.Camera.SVuforiaCamera constructor!");
            
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_Start(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			// Slot 1 is the receiver passed by the colon call syntax; the cast assumes Lua called
			// this through an SVuforiaCamera object.
			Elvilor.Camera.SVuforiaCamera gen_to_be_invoked = (Elvilor.Camera.SVuforiaCamera)translator.FastGetCSObj(L, 1);
			// The total stack size, receiver included, selects the overload: 2 means one argument
			// was passed, 1 means none.
			int gen_param_count = LuaAPI.lua_gettop(L);
            
            try {
                // The Assignable check stops a value of the wrong type from matching this
                // overload. For example, obj:Start(42) has a count of 2 but fails the check,
                // matches neither branch and ends in the invalid-arguments error.
                if(gen_param_count == 2&& translator.Assignable<Elvilor.Camera.SCameraStartCallBack>(L, 2)) 
                {
                    // Converts the Lua value in slot 2 into a C# delegate of the callback type, so
                    // the camera code can call back into Lua later.
                    Elvilor.Camera.SCameraStartCallBack xcb = translator.GetDelegate<Elvilor.Camera.SCameraStartCallBack>(L, 2);
                    
                    var gen_ret = gen_to_be_invoked.Start( xcb );
                    // The bool result from Start is pushed as a Lua boolean, and the return of 1
                    // tells Lua there is one result.
                    LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    
                    return 1;
                }
                // With only the receiver on the stack, the parameterless overload is used.
                if(gen_param_count == 1) 
                {
                    var gen_ret = gen_to_be_invoked.Start(  );
                    LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
            // Reached when neither overload matched, for example a wrong argument type or more
            // than one argument.
            return LuaAPI.luaL_error(L, "invalid arguments to Elvilor.Camera.SVuforiaCamera.Start!");
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_Stop(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Elvilor.Camera.SVuforiaCamera gen_to_be_invoked = (Elvilor.Camera.SVuforiaCamera)translator.FastGetCSObj(L, 1);
			int gen_param_count = LuaAPI.lua_gettop(L);
            
            try {
                // Stop chooses its overload exactly as Start does: two stack values plus a
                // matching delegate type select Stop(cb), a single value selects Stop(), and
                // anything else raises the invalid-arguments error.
                if(gen_param_count == 2&& translator.Assignable<Elvilor.Camera.SCameraStopCallBack>(L, 2)) 
                {
                    Elvilor.Camera.SCameraStopCallBack xcb = translator.GetDelegate<Elvilor.Camera.SCameraStopCallBack>(L, 2);
                    
                    var gen_ret = gen_to_be_invoked.Stop( xcb );
                    LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    
                    return 1;
                }
                if(gen_param_count == 1) 
                {
                    var gen_ret = gen_to_be_invoked.Stop(  );
                    LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return LuaAPI.luaL_error(L, "invalid arguments to Elvilor.Camera.SVuforiaCamera.Stop!");
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_SetFocusMode(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Elvilor.Camera.SVuforiaCamera gen_to_be_invoked = (Elvilor.Camera.SVuforiaCamera)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                {
                    // Only one signature exists, so the argument count is not checked here. Slot 2
                    // is read as the focus-mode enum through the translator, which handles the
                    // Lua-to-enum conversion.
                    Elvilor.Camera.SCameraFocusMode _focusMode;translator.Get(L, 2, out _focusMode);
                    
                    gen_to_be_invoked.SetFocusMode( _focusMode );
                    
                    
                    
                    // Returns 0 because SetFocusMode produces no value for Lua.
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_PhotographMemory(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Elvilor.Camera.SVuforiaCamera gen_to_be_invoked = (Elvilor.Camera.SVuforiaCamera)translator.FastGetCSObj(L, 1);
            
            
            try {
                
				{
					// No Assignable check is made because PhotographMemory has a single signature.
					// The Lua value in slot 2 is converted straight to the photograph callback
					// delegate.
					Elvilor.Camera.SCameraPhotographMemoryCallBack _xcb = translator.GetDelegate<Elvilor.Camera.SCameraPhotographMemoryCallBack>(L, 2);
                    
                    gen_to_be_invoked.PhotographMemory( _xcb );
                    
                    
                    
                    return 0;
                }
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_PhotographFile(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Elvilor.Camera.SVuforiaCamera gen_to_be_invoked = (Elvilor.Camera.SVuforiaCamera)translator.FastGetCSObj(L, 1);
            
            
            try {
                
				{
					// Same pattern as PhotographMemory, but with the file-based callback type.
					// Whatever the camera later passes to the delegate reaches the Lua function it
					// wraps.
					Elvilor.Camera.SCameraPhotographFileCallBack _xcb = translator.GetDelegate<Elvilor.Camera.SCameraPhotographFileCallBack>(L, 2);
                    
                    gen_to_be_invoked.PhotographFile( _xcb );
                    
                    
                    
                    return 0;
                }
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_SelectCamera(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Elvilor.Camera.SVuforiaCamera gen_to_be_invoked = (Elvilor.Camera.SVuforiaCamera)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                {
                    // Slot 2 is converted to the camera hardware enum through the translator
                    // before the call.
                    Elvilor.Camera.SCameraHardwareType cameraType;translator.Get(L, 2, out cameraType);
                    
                    gen_to_be_invoked.SelectCamera( cameraType );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_StopTrack(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Elvilor.Camera.SVuforiaCamera gen_to_be_invoked = (Elvilor.Camera.SVuforiaCamera)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                // Takes no arguments, so only the receiver in slot 1 is used, and any extra Lua
                // arguments are ignored.
                gen_to_be_invoked.StopTrack(  );
                
                
                
                return 0;
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_StartTrack(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Elvilor.Camera.SVuforiaCamera gen_to_be_invoked = (Elvilor.Camera.SVuforiaCamera)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                // Takes no arguments and returns nothing, like StopTrack. Any extra values on the
                // stack are not read.
                gen_to_be_invoked.StartTrack(  );
                
                
                
                return 0;
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_SetFlash(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Elvilor.Camera.SVuforiaCamera gen_to_be_invoked = (Elvilor.Camera.SVuforiaCamera)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                {
                    // lua_toboolean follows Lua truthiness: nil and false give false, and any
                    // other value gives true, including 0 and an empty string. A missing argument
                    // therefore turns the flash off rather than raising an error.
                    bool flashState = LuaAPI.lua_toboolean(L, 2);
                    
                    gen_to_be_invoked.SetFlash( flashState );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_SetUseFrontCamera(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Elvilor.Camera.SVuforiaCamera gen_to_be_invoked = (Elvilor.Camera.SVuforiaCamera)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                {
                    // Uses the same truthiness rule as SetFlash, so obj:SetUseFrontCamera(0)
                    // passes true.
                    bool useFront = LuaAPI.lua_toboolean(L, 2);
                    
                    gen_to_be_invoked.SetUseFrontCamera( useFront );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_IsFlashEnabled(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Elvilor.Camera.SVuforiaCamera gen_to_be_invoked = (Elvilor.Camera.SVuforiaCamera)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                {
                    
                    // No argument is read; the receiver's flag is returned to Lua as a boolean, so
                    // the function returns 1 result.
                    var gen_ret = gen_to_be_invoked.IsFlashEnabled(  );
                    LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_IsFrontCameraEnabled(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Elvilor.Camera.SVuforiaCamera gen_to_be_invoked = (Elvilor.Camera.SVuforiaCamera)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                {
                    
                    // Same shape as IsFlashEnabled: one boolean result read from the receiver.
                    var gen_ret = gen_to_be_invoked.IsFrontCameraEnabled(  );
                    LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_SetBarcodeScannerEnabled(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Elvilor.Camera.SVuforiaCamera gen_to_be_invoked = (Elvilor.Camera.SVuforiaCamera)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                {
                    // Uses Lua truthiness like SetFlash; calling this with no argument disables
                    // the scanner.
                    bool enabled = LuaAPI.lua_toboolean(L, 2);
                    
                    gen_to_be_invoked.SetBarcodeScannerEnabled( enabled );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_IsBarcodeScannerEnabled(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Elvilor.Camera.SVuforiaCamera gen_to_be_invoked = (Elvilor.Camera.SVuforiaCamera)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                {
                    
                    // Reports the scanner flag as a single Lua boolean.
                    var gen_ret = gen_to_be_invoked.IsBarcodeScannerEnabled(  );
                    LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_SetBarcodeScannedCallback(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Elvilor.Camera.SVuforiaCamera gen_to_be_invoked = (Elvilor.Camera.SVuforiaCamera)translator.FastGetCSObj(L, 1);
			int gen_param_count = LuaAPI.lua_gettop(L);
            
            try {
                // Uses the same two-way overload selection as Start: a callback argument goes to
                // the one-argument overload.
                if(gen_param_count == 2&& translator.Assignable<Elvilor.Camera.SCameraBarcodeScannedCallback>(L, 2)) 
                {
                    Elvilor.Camera.SCameraBarcodeScannedCallback xcb = translator.GetDelegate<Elvilor.Camera.SCameraBarcodeScannedCallback>(L, 2);
                    
                    gen_to_be_invoked.SetBarcodeScannedCallback( xcb );
                    
                    
                    
                    return 0;
                }
                // With no argument, the parameterless overload is called. What that overload does
                // to any earlier callback depends on SVuforiaCamera itself.
                if(gen_param_count == 1) 
                {
                    
                    gen_to_be_invoked.SetBarcodeScannedCallback(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
            // Raised for a wrong argument type or an extra argument, for example passing a string
            // in place of a function.
            return LuaAPI.luaL_error(L, "invalid arguments to Elvilor.Camera.SVuforiaCamera.SetBarcodeScannedCallback!");
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_SetBarcodeCheckServerAddress(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Elvilor.Camera.SVuforiaCamera gen_to_be_invoked = (Elvilor.Camera.SVuforiaCamera)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                {
                    // lua_tostring uses Lua's string conversion, so a number argument such as 8080
                    // arrives as the text "8080".
                    string address = LuaAPI.lua_tostring(L, 2);
                    
                    gen_to_be_invoked.SetBarcodeCheckServerAddress( address );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_SendBarcodeCheckRequest(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Elvilor.Camera.SVuforiaCamera gen_to_be_invoked = (Elvilor.Camera.SVuforiaCamera)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                {
                    // Slot 2 is read as a string the same way as the server address, so a numeric
                    // barcode passed from Lua arrives as its text form.
                    string barcode = LuaAPI.lua_tostring(L, 2);
                    
                    gen_to_be_invoked.SendBarcodeCheckRequest( barcode );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_GetRecvQRCodeVerifyRespondCallback(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Elvilor.Camera.SVuforiaCamera gen_to_be_invoked = (Elvilor.Camera.SVuforiaCamera)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                {
                    
                    // Returns the callback currently held by the camera object.
                    Elvilor.Camera.SCameraOnReceiveQRCodeVerifyRespondCallback gen_ret = gen_to_be_invoked.GetRecvQRCodeVerifyRespondCallback(  );
                    // Push turns the C# delegate into a Lua-callable value so Lua can inspect or
                    // call it; the return of 1 reports that single result.
                    translator.Push(L, gen_ret);
					
					
					
					return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_SetRecvQRCodeVerifyRespondCallback(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Elvilor.Camera.SVuforiaCamera gen_to_be_invoked = (Elvilor.Camera.SVuforiaCamera)translator.FastGetCSObj(L, 1);
            
            
            try {
                
				{
					// Slot 2 is converted to the QR-code verify response delegate type with no
					// type precheck, because there is only one signature.
					Elvilor.Camera.SCameraOnReceiveQRCodeVerifyRespondCallback _xcb = translator.GetDelegate<Elvilor.Camera.SCameraOnReceiveQRCodeVerifyRespondCallback>(L, 2);
                    
                    gen_to_be_invoked.SetRecvQRCodeVerifyRespondCallback( _xcb );
                    
                    
                    
                    return 0;
                }
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_gameObject(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                // For a property read, slot 1 is the object being indexed; here the lookup sits
                // inside the try, unlike in the method callbacks.
                Elvilor.Camera.SVuforiaCamera gen_to_be_invoked = (Elvilor.Camera.SVuforiaCamera)translator.FastGetCSObj(L, 1);
                // Push hands the C# gameObject reference to Lua through the translator.
                translator.Push(L, gen_to_be_invoked.gameObject);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // One value, the property, is left on the stack for Lua.
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_camera(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                Elvilor.Camera.SVuforiaCamera gen_to_be_invoked = (Elvilor.Camera.SVuforiaCamera)translator.FastGetCSObj(L, 1);
                // The camera reference is pushed to Lua in the same way as gameObject.
                translator.Push(L, gen_to_be_invoked.camera);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_flashType(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                Elvilor.Camera.SVuforiaCamera gen_to_be_invoked = (Elvilor.Camera.SVuforiaCamera)translator.FastGetCSObj(L, 1);
                // The flash-type enum value is pushed through the translator so Lua receives a
                // value it can compare or pass back to the setter.
                translator.Push(L, gen_to_be_invoked.flashType);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_flashType(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                Elvilor.Camera.SVuforiaCamera gen_to_be_invoked = (Elvilor.Camera.SVuforiaCamera)translator.FastGetCSObj(L, 1);
                // Slot 2 holds the value on the right-hand side of the Lua assignment; the
                // translator converts it to the flash-type enum before the field is written.
                Elvilor.Camera.SCameraFlashType gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.flashType = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // An assignment produces no Lua results, so the setter returns 0.
            return 0;
        }
        
		
		
		
		
    }
}
