/*
 * Exposes two UI classes, Elvilor.UI.SAlert and Elvilor.UI.SLoading, to Lua through xLua, with one
 * static wrapper class per type. Each wrapper's __Register fills the object metatable with
 * instance methods and the class table with a constructor and a type field; Lua calls then land in
 * the static callbacks below. Every instance callback looks up the ObjectTranslator for the Lua
 * state, takes the receiver from stack slot 1, converts the remaining slots to C# values, calls
 * the C# method, pushes any result and returns how many values it pushed. C# exceptions thrown
 * inside the try blocks are turned into Lua errors with luaL_error, so Lua code sees them as
 * ordinary errors.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

namespace XLua.CSObjectWrap {
    /// <summary>
    /// Holds only static callbacks for SAlert; Lua reaches them through the tables that __Register
    /// builds, and the wrapper's own instances carry no state.
    /// </summary>
    public class ElvilorUISAlertWrap {
        
        public ElvilorUISAlertWrap() {
        }
        
        /// <summary>
        /// The Begin, Register and End calls must run in this order for the same type and state.
        /// The counts 0, 7, 0, 0 passed to BeginObjectRegister match the registrations that follow:
        /// no metamethods, seven methods, no getters and no setters. Adding or removing a
        /// RegisterFunc line means changing the 7 to match.
        /// </summary>
        public static void __Register(IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Utils.BeginObjectRegister(typeof(Elvilor.UI.SAlert), L, translator, 0, 7, 0, 0, -1);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Show", _m_Show);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Hide", _m_Hide);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetOnClickOKCallback", _m_SetOnClickOKCallback);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetOnClickCancelCallback", _m_SetOnClickCancelCallback);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetOnClickExitCallback", _m_SetOnClickExitCallback);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "RemoveAll", _m_RemoveAll);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "TestPrefab", _m_TestPrefab);
            Utils.EndObjectRegister(typeof(Elvilor.UI.SAlert), L, translator, null, null, null, null, null);

            // __CreateInstance becomes the constructor, and the 1 matches the single class-level
            // field registered below.
            Utils.BeginClassRegister(typeof(Elvilor.UI.SAlert), L, __CreateInstance, 1, 0, 0);
            // Lets Lua code read the System.Type of SAlert from the class table.
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(Elvilor.UI.SAlert));
            Utils.EndClassRegister(typeof(Elvilor.UI.SAlert), L, translator);
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int __CreateInstance(IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try {
                // The constructor call reaches here with the class table itself in slot 1, so a
                // top of 1 means Lua passed no arguments. Any call with arguments skips this
                // branch and ends in the invalid-arguments error below.
                if(LuaAPI.lua_gettop(L) == 1)
                {
                    
                    Elvilor.UI.SAlert instance = new Elvilor.UI.SAlert();
                    translator.Push(L, instance);
                    return 1;
                }
                
            } catch(System.Exception e) {
                // The message includes e's full ToString, so the Lua error carries the C#
                // exception type, message and stack trace.
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to Elvilor.UI.SAlert constructor!");
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_Show(IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // Slot 1 holds the receiver, as with alert:Show(...) in Lua; the cast expects that
            // object to be an SAlert.
            Elvilor.UI.SAlert self = (Elvilor.UI.SAlert)translator.FastGetCSObj(L, 1);
            // The count includes the receiver, so a paramCount of 9 means self plus eight
            // arguments.
            int paramCount = LuaAPI.lua_gettop(L);
            
            try {
                // Overloads are tried from most to fewest arguments, and each branch checks its
                // exact count first. String slots (2, 3, 5, 7, 9) accept either a Lua string or
                // nil, while delegate slots (4, 6, 8) accept whatever translator.Assignable allows
                // for UnityAction. For example, alert:Show("Title", "Body", fn) gives a top of 4,
                // fails the 9-to-5 branches on count and runs only the last branch.
                if(paramCount == 9 && (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING) && (LuaAPI.lua_isnil(L, 3) || LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TSTRING) && translator.Assignable<UnityEngine.Events.UnityAction>(L, 4) && (LuaAPI.lua_isnil(L, 5) || LuaAPI.lua_type(L, 5) == LuaTypes.LUA_TSTRING) && translator.Assignable<UnityEngine.Events.UnityAction>(L, 6) && (LuaAPI.lua_isnil(L, 7) || LuaAPI.lua_type(L, 7) == LuaTypes.LUA_TSTRING) && translator.Assignable<UnityEngine.Events.UnityAction>(L, 8) && (LuaAPI.lua_isnil(L, 9) || LuaAPI.lua_type(L, 9) == LuaTypes.LUA_TSTRING)) 
                {
                    // Nil was allowed at string slots by the check above, so these values come
                    // straight from lua_tostring without a further type check.
                    string arg2 = LuaAPI.lua_tostring(L, 2);
                    string arg3 = LuaAPI.lua_tostring(L, 3);
                    UnityEngine.Events.UnityAction arg4 = translator.GetDelegate<UnityEngine.Events.UnityAction>(L, 4);
                    string arg5 = LuaAPI.lua_tostring(L, 5);
                    UnityEngine.Events.UnityAction arg6 = translator.GetDelegate<UnityEngine.Events.UnityAction>(L, 6);
                    string arg7 = LuaAPI.lua_tostring(L, 7);
                    UnityEngine.Events.UnityAction arg8 = translator.GetDelegate<UnityEngine.Events.UnityAction>(L, 8);
                    string arg9 = LuaAPI.lua_tostring(L, 9);
                    
                    // The int result becomes a Lua integer, so this branch returns one value to
                    // Lua.
                    int result = self.Show( arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9 );
                    LuaAPI.xlua_pushinteger(L, result);
                    
                    return 1;
                }
                if(paramCount == 8 && (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING) && (LuaAPI.lua_isnil(L, 3) || LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TSTRING) && translator.Assignable<UnityEngine.Events.UnityAction>(L, 4) && (LuaAPI.lua_isnil(L, 5) || LuaAPI.lua_type(L, 5) == LuaTypes.LUA_TSTRING) && translator.Assignable<UnityEngine.Events.UnityAction>(L, 6) && (LuaAPI.lua_isnil(L, 7) || LuaAPI.lua_type(L, 7) == LuaTypes.LUA_TSTRING) && translator.Assignable<UnityEngine.Events.UnityAction>(L, 8)) 
                {
                    string arg2 = LuaAPI.lua_tostring(L, 2);
                    string arg3 = LuaAPI.lua_tostring(L, 3);
                    UnityEngine.Events.UnityAction arg4 = translator.GetDelegate<UnityEngine.Events.UnityAction>(L, 4);
                    string arg5 = LuaAPI.lua_tostring(L, 5);
                    UnityEngine.Events.UnityAction arg6 = translator.GetDelegate<UnityEngine.Events.UnityAction>(L, 6);
                    string arg7 = LuaAPI.lua_tostring(L, 7);
                    UnityEngine.Events.UnityAction arg8 = translator.GetDelegate<UnityEngine.Events.UnityAction>(L, 8);
                    
                    int result = self.Show( arg2, arg3, arg4, arg5, arg6, arg7, arg8 );
                    LuaAPI.xlua_pushinteger(L, result);
                    
                    return 1;
                }
                if(paramCount == 7 && (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING) && (LuaAPI.lua_isnil(L, 3) || LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TSTRING) && translator.Assignable<UnityEngine.Events.UnityAction>(L, 4) && (LuaAPI.lua_isnil(L, 5) || LuaAPI.lua_type(L, 5) == LuaTypes.LUA_TSTRING) && translator.Assignable<UnityEngine.Events.UnityAction>(L, 6) && (LuaAPI.lua_isnil(L, 7) || LuaAPI.lua_type(L, 7) == LuaTypes.LUA_TSTRING)) 
                {
                    string arg2 = LuaAPI.lua_tostring(L, 2);
                    string arg3 = LuaAPI.lua_tostring(L, 3);
                    UnityEngine.Events.UnityAction arg4 = translator.GetDelegate<UnityEngine.Events.UnityAction>(L, 4);
                    string arg5 = LuaAPI.lua_tostring(L, 5);
                    UnityEngine.Events.UnityAction arg6 = translator.GetDelegate<UnityEngine.Events.UnityAction>(L, 6);
                    string arg7 = LuaAPI.lua_tostring(L, 7);
                    
                    int result = self.Show( arg2, arg3, arg4, arg5, arg6, arg7 );
                    LuaAPI.xlua_pushinteger(L, result);
                    
                    return 1;
                }
                if(paramCount == 6 && (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING) && (LuaAPI.lua_isnil(L, 3) || LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TSTRING) && translator.Assignable<UnityEngine.Events.UnityAction>(L, 4) && (LuaAPI.lua_isnil(L, 5) || LuaAPI.lua_type(L, 5) == LuaTypes.LUA_TSTRING) && translator.Assignable<UnityEngine.Events.UnityAction>(L, 6)) 
                {
                    string arg2 = LuaAPI.lua_tostring(L, 2);
                    string arg3 = LuaAPI.lua_tostring(L, 3);
                    UnityEngine.Events.UnityAction arg4 = translator.GetDelegate<UnityEngine.Events.UnityAction>(L, 4);
                    string arg5 = LuaAPI.lua_tostring(L, 5);
                    UnityEngine.Events.UnityAction arg6 = translator.GetDelegate<UnityEngine.Events.UnityAction>(L, 6);
                    
                    int result = self.Show( arg2, arg3, arg4, arg5, arg6 );
                    LuaAPI.xlua_pushinteger(L, result);
                    
                    return 1;
                }
                if(paramCount == 5 && (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING) && (LuaAPI.lua_isnil(L, 3) || LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TSTRING) && translator.Assignable<UnityEngine.Events.UnityAction>(L, 4) && (LuaAPI.lua_isnil(L, 5) || LuaAPI.lua_type(L, 5) == LuaTypes.LUA_TSTRING)) 
                {
                    string arg2 = LuaAPI.lua_tostring(L, 2);
                    string arg3 = LuaAPI.lua_tostring(L, 3);
                    UnityEngine.Events.UnityAction arg4 = translator.GetDelegate<UnityEngine.Events.UnityAction>(L, 4);
                    string arg5 = LuaAPI.lua_tostring(L, 5);
                    
                    int result = self.Show( arg2, arg3, arg4, arg5 );
                    LuaAPI.xlua_pushinteger(L, result);
                    
                    return 1;
                }
                // Three user arguments is the fewest Show accepts; a call with fewer falls through
                // every branch.
                if(paramCount == 4 && (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING) && (LuaAPI.lua_isnil(L, 3) || LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TSTRING) && translator.Assignable<UnityEngine.Events.UnityAction>(L, 4)) 
                {
                    string arg2 = LuaAPI.lua_tostring(L, 2);
                    string arg3 = LuaAPI.lua_tostring(L, 3);
                    UnityEngine.Events.UnityAction arg4 = translator.GetDelegate<UnityEngine.Events.UnityAction>(L, 4);
                    
                    int result = self.Show( arg2, arg3, arg4 );
                    LuaAPI.xlua_pushinteger(L, result);
                    
                    return 1;
                }
                
            } catch(System.Exception e) {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            // Reached when no branch matched: a top below 4 or above 9, or a slot whose Lua type
            // fails its check, such as a number where a string or nil is expected.
            return LuaAPI.luaL_error(L, "invalid arguments to Elvilor.UI.SAlert.Show!");
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_Hide(IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Elvilor.UI.SAlert self = (Elvilor.UI.SAlert)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    // Unlike Show, nothing checks the count or the type of slot 2 before
                    // conversion; the value there is read as an integer as it stands.
                    int id = LuaAPI.xlua_tointeger(L, 2);
                    
                    self.Hide( id );
                    
                    return 0;
                }
                
            } catch(System.Exception e) {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_SetOnClickOKCallback(IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Elvilor.UI.SAlert self = (Elvilor.UI.SAlert)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    // Slot 2 is turned into a UnityAction by GetDelegate without an Assignable
                    // check first, so a value that cannot convert is handled only by GetDelegate
                    // and the catch below.
                    UnityEngine.Events.UnityAction callback = translator.GetDelegate<UnityEngine.Events.UnityAction>(L, 2);
                    
                    self.SetOnClickOKCallback( callback );
                    
                    return 0;
                }
                
            } catch(System.Exception e) {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_SetOnClickCancelCallback(IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Elvilor.UI.SAlert self = (Elvilor.UI.SAlert)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    // Follows the same pattern as SetOnClickOKCallback, with the converted
                    // delegate passed to SetOnClickCancelCallback.
                    UnityEngine.Events.UnityAction callback = translator.GetDelegate<UnityEngine.Events.UnityAction>(L, 2);
                    
                    self.SetOnClickCancelCallback( callback );
                    
                    return 0;
                }
                
            } catch(System.Exception e) {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_SetOnClickExitCallback(IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Elvilor.UI.SAlert self = (Elvilor.UI.SAlert)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    // Follows the same pattern as the other callback setters, with the converted
                    // delegate passed to SetOnClickExitCallback.
                    UnityEngine.Events.UnityAction callback = translator.GetDelegate<UnityEngine.Events.UnityAction>(L, 2);
                    
                    self.SetOnClickExitCallback( callback );
                    
                    return 0;
                }
                
            } catch(System.Exception e) {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_RemoveAll(IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Elvilor.UI.SAlert self = (Elvilor.UI.SAlert)translator.FastGetCSObj(L, 1);
            
            try {
                
                    // The stack beyond slot 1 is never read, so extra Lua arguments are ignored
                    // rather than rejected.
                    self.RemoveAll(  );
                    
                    return 0;
                
            } catch(System.Exception e) {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_TestPrefab(IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Elvilor.UI.SAlert self = (Elvilor.UI.SAlert)translator.FastGetCSObj(L, 1);
            
            try {
                
                    // The returned string is pushed as the single Lua return value.
                    string result = self.TestPrefab(  );
                    LuaAPI.lua_pushstring(L, result);
                    
                    return 1;
                
            } catch(System.Exception e) {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
        
        
    }
    
    /// <summary>
    /// Same wrapper pattern as SAlert, for SLoading, with four instance methods and the same
    /// constructor rules.
    /// </summary>
    public class ElvilorUISLoadingWrap {
        
        public ElvilorUISLoadingWrap() {
        }
        
        public static void __Register(IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // The counts 0, 4, 0, 0 match the four RegisterFunc calls below and the absence of
            // metamethods, getters and setters.
            Utils.BeginObjectRegister(typeof(Elvilor.UI.SLoading), L, translator, 0, 4, 0, 0, -1);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Show", _m_Show);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Hide", _m_Hide);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetProgress", _m_SetProgress);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "TestPrefab", _m_TestPrefab);
            Utils.EndObjectRegister(typeof(Elvilor.UI.SLoading), L, translator, null, null, null, null, null);

            Utils.BeginClassRegister(typeof(Elvilor.UI.SLoading), L, __CreateInstance, 1, 0, 0);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(Elvilor.UI.SLoading));
            Utils.EndClassRegister(typeof(Elvilor.UI.SLoading), L, translator);
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int __CreateInstance(IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try {
                // As with SAlert, a top of 1 means the constructor was called with no arguments
                // beyond the class table.
                if(LuaAPI.lua_gettop(L) == 1)
                {
                    
                    Elvilor.UI.SLoading instance = new Elvilor.UI.SLoading();
                    translator.Push(L, instance);
                    return 1;
                }
                
            } catch(System.Exception e) {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to Elvilor.UI.SLoading constructor!");
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_Show(IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Elvilor.UI.SLoading self = (Elvilor.UI.SLoading)translator.FastGetCSObj(L, 1);
            
            try {
                
                    // Show takes no arguments here, so nothing past the receiver in slot 1 is
                    // read.
                    self.Show(  );
                    
                    return 0;
                
            } catch(System.Exception e) {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_Hide(IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Elvilor.UI.SLoading self = (Elvilor.UI.SLoading)translator.FastGetCSObj(L, 1);
            
            try {
                
                    // Hide is likewise called without reading further stack slots.
                    self.Hide(  );
                    
                    return 0;
                
            } catch(System.Exception e) {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_SetProgress(IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Elvilor.UI.SLoading self = (Elvilor.UI.SLoading)translator.FastGetCSObj(L, 1);
            // The count includes the receiver: 3 means two numbers and 2 means one.
            int paramCount = LuaAPI.lua_gettop(L);
            
            try {
                // The two-number overload is tried before the one-number overload. The check uses
                // lua_type, so a numeric-looking string such as "0.5" is rejected, while any Lua
                // number, integer or float, passes. For example, loading:SetProgress(0.5, 1) gives
                // a top of 3 and calls SetProgress(0.5f, 1f).
                if(paramCount == 3 && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER && LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TNUMBER) 
                {
                    // Lua numbers arrive as double and are narrowed to float here, so values
                    // beyond float precision are rounded.
                    float arg2 = (float)LuaAPI.lua_tonumber(L, 2);
                    float arg3 = (float)LuaAPI.lua_tonumber(L, 3);
                    
                    self.SetProgress( arg2, arg3 );
                    
                    return 0;
                }
                // Reached only when the first branch fails, for example loading:SetProgress(0.25),
                // which calls the one-argument overload.
                if(paramCount == 2 && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER) 
                {
                    float arg2 = (float)LuaAPI.lua_tonumber(L, 2);
                    
                    self.SetProgress( arg2 );
                    
                    return 0;
                }
                
            } catch(System.Exception e) {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            // Reached for any other count or type, for example SetProgress with no arguments or
            // with a string.
            return LuaAPI.luaL_error(L, "invalid arguments to Elvilor.UI.SLoading.SetProgress!");
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_TestPrefab(IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Elvilor.UI.SLoading self = (Elvilor.UI.SLoading)translator.FastGetCSObj(L, 1);
            
            try {
                
                    // Same as SAlert's TestPrefab: the string result is the single value returned
                    // to Lua.
                    string result = self.TestPrefab(  );
                    LuaAPI.lua_pushstring(L, result);
                    
                    return 1;
                
            } catch(System.Exception e) {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
        
        
    }
}
