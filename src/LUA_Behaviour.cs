/*
 * Binds a Lua script to a Unity component. Init runs the script in its own environment table,
 * whose lookups fall back to Lua globals, and caches the functions defined under fixed names as
 * delegates before calling awake. Unity callbacks (Update, trigger events, OnDestroy) and public
 * methods such as OnClick or OnDrag forward to those cached delegates when present. Init must run
 * before SetLuaFun or SetLuaValue, since both use the table it creates.
 */
using System;
using UnityEngine;
using XLua;
using Elvilor.Engine;

[LuaCallCSharp(GenFlag.No)]
public class LUA_Behaviour : MonoBehaviour
{
    [SerializeField]
    private TextAsset luaScript;

    /// <summary>
    /// Per-instance Lua environment: the script's top-level assignments land here, and "self"
    /// refers back to this component.
    /// </summary>
    protected LuaTable m_scriptTable;

    internal static float m_lastGCTime = 0;
    internal const float m_GCInterval = 1;//1 second 

    protected Action m_luaStart;
    protected Action m_luaUpdate;
    protected Action m_luaOnDestroy;
    protected Action m_luaOnLoadBundle;
    protected Action m_luaOnClick;
    protected Action m_luaOnDoubleClick;
    protected Action m_luaOnLongClick;
    protected Lua_Action_4 m_luaOnDrag;
    protected Lua_Action_Trigger m_luaOnTriggerEnter;
    protected Lua_Action_Trigger m_luaOnTriggerExit;
    protected Lua_Action_Trigger m_luaOnTriggerStay;
    public string runCount = string.Empty;

    private bool m_bIsInitialized = false;
    public static int _count = 0;

    public Action lua_start
    {
        get { return m_luaStart; }
    }
    
    public bool is_initialized
    {
        get { return m_bIsInitialized; }
    }
    
    private void Awake()
    {
        // Without a serialized script, the component stays uninitialized until something calls
        // Init directly.
        if (luaScript != null) Init(luaScript.text);
    }

    public void SetLuaFun(string fun, out Action action)
    {
        m_scriptTable.Get(fun, out action);
    }

    public void SetLuaValue<T>(string fun, T v)
    {
        m_scriptTable.Set<string, T>(fun, v);
    }

    /// <summary>
    /// Post-increment returns the value before the increment, so the first call yields 0 and the
    /// next 1, giving chunk names such as "LuaBehaviour0" and "LuaBehaviour1".
    /// </summary>
    public static int getCount()
    {
        return _count ++;
    }

    public virtual void Init(string lua, Action setvalue = null)
    {
        try
        {
            m_scriptTable = LUAManager.luaenv.NewTable();
            // The metatable only needs to live long enough to be attached. With __index set to the
            // global table, unknown names read through to globals while new assignments stay in
            // the script table.
            using (LuaTable meta = LUAManager.luaenv.NewTable())
            {
                meta.Set("__index", LUAManager.luaenv.Global);
                m_scriptTable.SetMetaTable(meta);
            }

            m_scriptTable.Set("self", this);
            // Runs after self is set and before the chunk executes, so values placed here with
            // SetLuaValue are visible to the script's top-level code.
            if(setvalue != null) setvalue();
            LUAManager.luaenv.DoString(lua, "LuaBehaviour" + getCount(), m_scriptTable);

            // awake is fetched along with the other hooks but called only after all of them are
            // cached.
            Action awake = m_scriptTable.Get<Action>("awake");
            m_scriptTable.Get("start",   out m_luaStart);
            m_scriptTable.Get("update",  out m_luaUpdate);
            m_scriptTable.Get("ondestroy", out m_luaOnDestroy);
            m_scriptTable.Get("onloadbundle", out m_luaOnLoadBundle);
            m_scriptTable.Get("onclick", out m_luaOnClick);
            m_scriptTable.Get("doubleclick", out m_luaOnDoubleClick);
            m_scriptTable.Get("longclick", out m_luaOnLongClick);
            m_scriptTable.Get("drag", out m_luaOnDrag);
            m_scriptTable.Get("trigger_enter", out m_luaOnTriggerEnter);
            m_scriptTable.Get("trigger_exit", out m_luaOnTriggerExit);
            m_scriptTable.Get("trigger_stay", out m_luaOnTriggerStay);
           
            if (awake != null)
            {
                awake(); 
            }
        }
        catch (Exception e)
        {
            Debug.LogError(e.ToString());
        }

        // This sits outside the try, so the flag is set and the start-event check runs even when
        // loading the script threw and was logged.
        m_bIsInitialized = true;
        if (ParserManager.IsRegisteredLuaBehaviourInitializeFinished())
            ParserManager.RaiseLuaEvent_Start();
    }
    void Update()
    {
        if (LUAManager.luaenv == null) return;
        if (m_luaUpdate != null) m_luaUpdate();
   
    }
    protected void OnDestroy()
    {
        // The script's hook runs first, while its table is still alive.
        if (m_luaOnDestroy != null) m_luaOnDestroy();
        m_luaOnDestroy = null;
        m_luaUpdate = null;
        m_luaStart = null;
        if(m_scriptTable != null) m_scriptTable.Dispose();
    }

    public void OnLoadBundle()
    {
        if (m_luaOnLoadBundle != null) m_luaOnLoadBundle();
    }

    public void OnClick()
    {
        if (m_luaOnClick != null) m_luaOnClick();
    }

    public void OnDoubleClick()
    {
        if (m_luaOnDoubleClick != null) m_luaOnDoubleClick();
    }

    public void OnLongClick()
    {
        if (m_luaOnLongClick != null) m_luaOnLongClick();
    }

    public void OnDrag(string state_str, Vector2 position, Vector2 deltaPosition, Vector3 screenPos)
    {
        if(m_luaOnDrag != null) m_luaOnDrag(state_str, position, deltaPosition, screenPos);
    }

    public void OnTriggerEnter(Collider other)
    {
        if(m_luaOnTriggerEnter != null) m_luaOnTriggerEnter(other);
    }

    public void OnTriggerExit(Collider other)
    {
        if (m_luaOnTriggerExit != null) m_luaOnTriggerExit(other);
    }

    public void OnTriggerStay(Collider other)
    {
        if (m_luaOnTriggerStay != null) m_luaOnTriggerStay(other);
    }
}
