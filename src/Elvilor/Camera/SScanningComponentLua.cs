using System;

namespace Elvilor.Camera
{
    /// <summary>
    /// The Lua part of a target: the script (a file to download or inline source), the behaviour
    /// that runs it, and the script's hooks.
    /// </summary>
    public class SScanningComponentLua
    {
        public Key_Lua m_lua = new Key_Lua();
        public LUA_Behaviour m_luaBehaviour = null;

        public Action m_evtLuaStartScanning = null;
        public Action m_evtLuaStartLoad = null;
        public Action m_evtLuaEndLoad = null;
    }
}
