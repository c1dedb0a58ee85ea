/*
 * Declares callback delegates for WWW loads; the two marked CSharpCallLua can be backed by Lua
 * functions through XLua.
 */
using UnityEngine;
using Elvilor.Engine;
using Elvilor.Camera;
using XLua;

[CSharpCallLua]
public delegate void OnWWWCompleted(WWW www);

namespace Elvilor.Engine
{
    public delegate void GenericLoaderComplete( WWW www ,SScanningComponentGeneric node);

    [XLua.CSharpCallLua]
    public delegate void GenericLoaderProgress( float progress , SScanningComponentGeneric node);
}
