/*
 * Runs a Lua chunk each time the button is clicked, inside an environment table created in Awake
 * that holds "self" and reads missing names from Lua globals.
 */
using Elvilor.Engine;
using Elvilor.UI;
using UnityEngine;
using XLua;

public class LUA_Button : SButton
{
    public TextAsset luaScript;
    private string m_luaStr;
    private LuaTable m_scriptTable;

    public string luaStr
    {
        get { return m_luaStr; }
        set
        {
            m_luaStr = value;
        }
    }

    protected override void Awake()
    {
        base.Awake();
        onClick.AddListener(Request);
        m_scriptTable = LUAManager.luaenv.NewTable();
        using (LuaTable meta = LUAManager.luaenv.NewTable())
        {
            meta.Set("__index", LUAManager.luaenv.Global);
            m_scriptTable.SetMetaTable(meta);
        }
        m_scriptTable.Set("self", this);
    }

    void Request()
    {
        // A non-empty string set through luaStr takes priority over the assigned TextAsset; with
        // neither, a click does nothing.
        if (!string.IsNullOrEmpty(m_luaStr))
        {
            run(m_luaStr);
        }
        else if (luaScript != null)
        {
            run(luaScript.text);
        }
    }

    void run(string lua)
    {
        // The whole chunk runs again on every click in the same table, so values it assigns
        // persist between clicks.
        LUAManager.luaenv.DoString(lua, "button", m_scriptTable);
    }

    public void InitButtonNativeLUA()
    {
        // Replaces the table built in Awake with a fresh one, then runs an empty chunk in it.
        m_scriptTable = LUAManager.luaenv.NewTable();
        if(m_scriptTable != null)
        {
            using (LuaTable meta = LUAManager.luaenv.NewTable())
            {
                meta.Set("__index", LUAManager.luaenv.Global);
                m_scriptTable.SetMetaTable(meta);
            }

            m_scriptTable.Set("self", this);
            LUAManager.luaenv.DoString(string.Empty, "LuaBehaviour",  m_scriptTable);
        }
    }

    protected override void OnDestroy()
    {
        if (m_scriptTable != null) m_scriptTable.Dispose();
    }
}
