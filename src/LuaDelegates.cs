using UnityEngine;
using XLua;

/// <summary>
/// Receives the text of an HTTP reply (LUAManager's "http_recieve_respond" hook); null when the
/// request failed.
/// </summary>
[CSharpCallLua]
public delegate void HttpRespondCallback(string strRespond);

/// <summary>
/// The Lua "drag" hook of a LUA_Behaviour: state ("start", "drag" or "end"), position, delta and
/// screen position.
/// </summary>
[CSharpCallLua]
public delegate void Lua_Action_4(string strState, Vector2 position, Vector2 deltaPosition, Vector3 screenPos);

/// <summary>
/// The Lua trigger hooks of a LUA_Behaviour ("trigger_enter", "trigger_exit", "trigger_stay").
/// </summary>
[CSharpCallLua]
public delegate void Lua_Action_Trigger(Collider other);
