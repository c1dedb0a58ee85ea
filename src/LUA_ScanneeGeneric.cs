/*
 * Extends the Lua-backed behaviour with hooks for target found and lost, resource load start,
 * progress and end, and show and hide. Its Init repeats the base setup and hook lookup, then also
 * caches these seven extra functions. Read-only properties expose them so other code can invoke
 * the script directly.
 */
using System;
using UnityEngine;
using Elvilor.Engine;
using XLua;

[LuaCallCSharp(GenFlag.No)]
public class  LUA_ScanneeGeneric : LUA_Behaviour
{
    protected Action m_luaLoadStart;
    protected Action m_luaLoadEnd;
    protected ResLoaderProgress m_luaLoadProgress;
    protected Action m_luaOnShow;
    protected Action m_luaOnHide;
    
    protected Action m_luaOnTargetFound;
    protected Action m_luaOnTargetLost;

    /// <summary>
    /// Each of these properties returns the delegate cached by Init and is null until Init has
    /// assigned it.
    /// </summary>
    public Action on_targetfound
    {
        get { return m_luaOnTargetFound; }
    }
    
    public Action on_targetlost
    {
        get { return m_luaOnTargetLost; }
    }
    
    public Action load_start
    {
        get { return m_luaLoadStart; }
    }

    public Action load_end
    {
        get { return m_luaLoadEnd; }
    }

    public ResLoaderProgress on_progress
    {
        get { return m_luaLoadProgress; }
    }

    public Action on_show
    {
        get { return m_luaOnShow; }
    }

    public Action on_hide
    {
        get { return m_luaOnHide; }
    }
    
    /// <summary>
    /// Runs the base OnDestroy: the script's ondestroy hook, then the table is disposed.
    /// </summary>
    void OnDestroy()
    {
        base.OnDestroy();
    }

    /// <summary>
    /// Replaces the base Init without calling it: is_initialized stays false, so no start event is
    /// raised from here.
    /// </summary>
    public override void Init(string lua, Action setvalue = null)
    {
        try
        {
        m_scriptTable = LUAManager.luaenv.NewTable();
        using (LuaTable meta = LUAManager.luaenv.NewTable())
        {
            meta.Set("__index", LUAManager.luaenv.Global);
            m_scriptTable.SetMetaTable(meta);
        }
        m_scriptTable.Set("self", this);
        if (setvalue != null) setvalue();
        // Unlike the base Init, this keeps the chunk name in runCount so it can be read back after
        // loading, e.g. "LuaBehaviour3" when getCount returns 3.
        runCount = "LuaBehaviour" + getCount();
        LUAManager.luaenv.DoString(lua, runCount, m_scriptTable);
        
        // These are the same fixed names as the base class, so a script written for LUA_Behaviour
        // works here unchanged.
        Action awake = m_scriptTable.Get<Action>("awake");
        m_scriptTable.Get("start", out m_luaStart);
        m_scriptTable.Get("update", out m_luaUpdate);
        m_scriptTable.Get("ondestroy", out m_luaOnDestroy);
        m_scriptTable.Get("onloadbundle", out m_luaOnLoadBundle);
        m_scriptTable.Get("onclick", out m_luaOnClick);
        m_scriptTable.Get("doubleclick", out m_luaOnDoubleClick);
        m_scriptTable.Get("longclick", out m_luaOnLongClick);
        m_scriptTable.Get("drag", out m_luaOnDrag);
        m_scriptTable.Get("trigger_enter", out m_luaOnTriggerEnter);
        m_scriptTable.Get("trigger_exit", out m_luaOnTriggerExit);
        m_scriptTable.Get("trigger_stay", out m_luaOnTriggerStay);
        
        m_scriptTable.Get("target_found", out m_luaOnTargetFound);
        m_scriptTable.Get("target_lost", out m_luaOnTargetLost);
        m_scriptTable.Get("load_start", out m_luaLoadStart);
        m_scriptTable.Get("load_end", out m_luaLoadEnd);
        // load_progress is bound to the ResLoaderProgress delegate type rather than to Action like
        // the other hooks.
        m_scriptTable.Get("load_progress", out m_luaLoadProgress);
        m_scriptTable.Get("on_show", out m_luaOnShow);
        m_scriptTable.Get("on_hide", out m_luaOnHide);

        // As in the base class, awake runs only once every hook is cached, so it may already call
        // them through the properties.
        if (awake != null)
        {
            awake();
        }
        }
        catch (Exception e)
        {
            Debug.LogError(e.ToString());
        }
    }
}
