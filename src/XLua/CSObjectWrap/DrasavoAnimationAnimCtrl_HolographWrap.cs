/*
 * Exposes the holograph animation controller to Lua scripts through xLua. __Register first builds
 * the instance table, with six methods, three readable fields and one writable field, and then the
 * class table, with a constructor callback and the underlying System.Type. Each member callback
 * follows the same path: it finds the ObjectTranslator bound to the Lua state, takes the C# object
 * from stack slot 1, reads any argument from slot 2, calls into the object, and returns the count
 * of values it left on the Lua stack. Exceptions raised during the call reach Lua as errors
 * through luaL_error, with the exception text appended.
 */
using System;
using UnityEngine;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua.CSObjectWrap
{
    public class DrasavoAnimationAnimCtrl_HolographWrap 
    {
        public DrasavoAnimationAnimCtrl_HolographWrap()
        {
        }
        
        /// <summary>
        /// Registration runs in two phases. The calls between BeginObjectRegister and
        /// EndObjectRegister attach methods, getters and setters to the per-instance table, so
        /// pushed instances answer obj:Method() and obj.field. The calls between BeginClassRegister
        /// and EndClassRegister fill the static class table. Each Register call writes into the
        /// table its matching Begin call opened, so registrations must stay between their Begin/End
        /// pair.
        /// </summary>
        public static void __Register(IntPtr L)
        {
            // The translator for this Lua state pushes C# objects to Lua and reads them back.
            // Every callback below looks it up again from L instead of keeping it.
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Utils.BeginObjectRegister(typeof(Drasavo.Animation.AnimCtrl_Holograph), L, translator, 0, 6, 3, 1, -1);
            
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetHoloIntensity", _m_SetHoloIntensity);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetHoloYClipMin", _m_SetHoloYClipMin);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetHoloYClipMax", _m_SetHoloYClipMax);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetSolidYClipMin", _m_SetSolidYClipMin);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetSolidYClipMax", _m_SetSolidYClipMax);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "UpdateMeshPose", _m_UpdateMeshPose);
            
			
            // All three fields get getters, but only mtl_holo also gets a setter below, so
            // gameobj_holo and gameobj_solid have no C# setter for Lua assignments to reach.
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "gameobj_holo", _g_get_gameobj_holo);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "gameobj_solid", _g_get_gameobj_solid);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "mtl_holo", _g_get_mtl_holo);
            
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "mtl_holo", _s_set_mtl_holo);
            
			
			Utils.EndObjectRegister(typeof(Drasavo.Animation.AnimCtrl_Holograph), L, translator, null, null, 
			    null, null, null);

            // Passing __CreateInstance here makes the class table callable from Lua as a
            // constructor.
            Utils.BeginClassRegister(typeof(Drasavo.Animation.AnimCtrl_Holograph), L, __CreateInstance, 1, 0, 0);
			// Lets Lua code read the System.Type of the wrapped class from the class table.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(Drasavo.Animation.AnimCtrl_Holograph));
			
			
            
			Utils.EndClassRegister(typeof(Drasavo.Animation.AnimCtrl_Holograph), L, translator);
        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                
                // A call with no user arguments leaves one value on the stack. A call such as
                // AnimCtrl_Holograph(1) has a top of 2, skips this branch and falls through to the
                // invalid-arguments error.
                if(LuaAPI.lua_gettop(L) == 1)
                {
                    
                    Drasavo.Animation.AnimCtrl_Holograph gen_ret = new Drasavo.Animation.AnimCtrl_Holograph();
                    // The translator wraps the new instance for Lua, and returning 1 tells Lua
                    // that one result sits on the stack.
                    translator.Push(L, gen_ret);
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                // Concatenating the exception uses its ToString, so the Lua error text carries the
                // exception type, message and stack trace.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to Drasavo.Animation.AnimCtrl_Holograph constructor!");
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SetHoloIntensity(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // Slot 1 holds the receiver from a colon call such as ctrl:SetHoloIntensity(0.5). The
            // cast throws if that slot holds an object of another type.
            Drasavo.Animation.AnimCtrl_Holograph gen_to_be_invoked = (Drasavo.Animation.AnimCtrl_Holograph)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                {
                    // lua_tonumber yields 0 when slot 2 is neither a number nor a numeric string.
                    // The double is then narrowed to float, so 0.1 arrives as about 0.100000001.
                    float _intensity = (float)LuaAPI.lua_tonumber(L, 2);
                    
                    gen_to_be_invoked.SetHoloIntensity( _intensity );
                    
                    
                    
                    // Returning 0 tells Lua the call produced no results.
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SetHoloYClipMin(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Drasavo.Animation.AnimCtrl_Holograph gen_to_be_invoked = (Drasavo.Animation.AnimCtrl_Holograph)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                {
                    // Uses the same conversion as SetHoloIntensity, so a missing or non-numeric
                    // argument becomes a clip value of 0 rather than an error.
                    float _yClip = (float)LuaAPI.lua_tonumber(L, 2);
                    
                    gen_to_be_invoked.SetHoloYClipMin( _yClip );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SetHoloYClipMax(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Drasavo.Animation.AnimCtrl_Holograph gen_to_be_invoked = (Drasavo.Animation.AnimCtrl_Holograph)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                {
                    // This wrapper does not compare the value with the one passed to
                    // SetHoloYClipMin; it forwards whatever number it reads.
                    float _yClip = (float)LuaAPI.lua_tonumber(L, 2);
                    
                    gen_to_be_invoked.SetHoloYClipMax( _yClip );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SetSolidYClipMin(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Drasavo.Animation.AnimCtrl_Holograph gen_to_be_invoked = (Drasavo.Animation.AnimCtrl_Holograph)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                {
                    // The solid clip setters mirror the holo ones and convert their argument the
                    // same way.
                    float _yClip = (float)LuaAPI.lua_tonumber(L, 2);
                    
                    gen_to_be_invoked.SetSolidYClipMin( _yClip );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SetSolidYClipMax(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Drasavo.Animation.AnimCtrl_Holograph gen_to_be_invoked = (Drasavo.Animation.AnimCtrl_Holograph)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                {
                    float _yClip = (float)LuaAPI.lua_tonumber(L, 2);
                    
                    gen_to_be_invoked.SetSolidYClipMax( _yClip );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_UpdateMeshPose(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Drasavo.Animation.AnimCtrl_Holograph gen_to_be_invoked = (Drasavo.Animation.AnimCtrl_Holograph)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                {
                    
                    // No arguments are read, so anything passed after the receiver is ignored.
                    gen_to_be_invoked.UpdateMeshPose(  );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_gameobj_holo(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                Drasavo.Animation.AnimCtrl_Holograph gen_to_be_invoked = (Drasavo.Animation.AnimCtrl_Holograph)translator.FastGetCSObj(L, 1);
                // The field is read at call time, so Lua sees whatever the controller holds at
                // that moment.
                translator.Push(L, gen_to_be_invoked.gameobj_holo);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // A getter returns 1 for its single pushed value.
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_gameobj_solid(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                Drasavo.Animation.AnimCtrl_Holograph gen_to_be_invoked = (Drasavo.Animation.AnimCtrl_Holograph)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.gameobj_solid);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_mtl_holo(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                Drasavo.Animation.AnimCtrl_Holograph gen_to_be_invoked = (Drasavo.Animation.AnimCtrl_Holograph)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.mtl_holo);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_mtl_holo(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                Drasavo.Animation.AnimCtrl_Holograph gen_to_be_invoked = (Drasavo.Animation.AnimCtrl_Holograph)translator.FastGetCSObj(L, 1);
                // In a setter call such as ctrl.mtl_holo = mat, slot 1 is the object assigned to
                // and slot 2 is the new value. GetObject converts that value to a Material before
                // the field is overwritten.
                gen_to_be_invoked.mtl_holo = (UnityEngine.Material)translator.GetObject(L, 2, typeof(UnityEngine.Material));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Setters push nothing, so they return 0.
            return 0;
        }
        
		
		
		
		
    }
}
