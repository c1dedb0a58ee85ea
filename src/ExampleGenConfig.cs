/*
 * Holds XLua's generation settings in three static lists marked with XLua attributes: the C# types
 * Lua scripts may use, the delegate and interface types through which C# calls into Lua, and the
 * members left out of the generated bindings.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using XLua;

/// <summary>
/// Several delegate types, such as Action&lt;string&gt;, Lua_Action_4 and the Callback_R of
/// GameObject and string, appear in both lists, so Lua can handle them as objects and C# can wrap
/// Lua functions as them. In BlackList each inner list gives a type's full name, a member name and,
/// where present, parameter type names that pick out one overload. The FileInfo and DirectoryInfo
/// entries use those names to leave out only the access-control overloads. Every type added to
/// LuaCallCSharp has its members bound unless they are listed here.
/// </summary>
public static class ExampleGenConfig
{
	//lua中要使用到C#库的配置，比如C#标准库，或者Unity API，第三方库等。
	[LuaCallCSharp]
	public static List<Type> LuaCallCSharp = new List<Type>()
			{
				typeof(object),
				typeof(UnityEngine.Object),
				typeof(UnityEngine.Vector2),
				typeof(UnityEngine.Vector3),
				typeof(UnityEngine.Vector4),
				typeof(UnityEngine.Rect),
				typeof(UnityEngine.Quaternion),
				typeof(UnityEngine.Color),
				typeof(UnityEngine.Ray),
				typeof(UnityEngine.Bounds),
				typeof(UnityEngine.Ray2D),

				typeof(UnityEngine.Time),

				typeof(UnityEngine.GameObject),
				typeof(UnityEngine.Component),
				typeof(UnityEngine.Behaviour),
				typeof(UnityEngine.Transform),

				typeof(UnityEngine.Resources),
				typeof(UnityEngine.TextAsset),
				typeof(UnityEngine.Keyframe),
				typeof(UnityEngine.AnimationCurve),
				typeof(UnityEngine.AnimationClip),
				typeof(UnityEngine.MonoBehaviour),
				typeof(UnityEngine.ParticleSystem),

				typeof(UnityEngine.SkinnedMeshRenderer),
				typeof(Renderer),
				typeof(UnityEngine.Random),
				typeof(UnityEngine.WWW),
				typeof(System.Collections.Generic.List<int>),
				typeof(Action<string>),

				typeof(Lua_Action_4),
                typeof(Elvilor.Engine.Callback_R<UnityEngine.GameObject,string>),
                typeof(UnityEngine.Debug),
                typeof(UnityEngine.RenderSettings),
				typeof(UnityEngine.Rendering.AmbientMode),
                typeof(UnityEngine.Animator),
				typeof(UnityEngine.Collider),
				typeof(UnityEngine.AnimatorStateInfo),
				typeof(UnityEngine.Animation),
                typeof(UnityEngine.UI.Image),
				typeof(UnityEngine.UI.Text),
				typeof(UnityEngine.Light),
                typeof(UnityEngine.LightType),
				typeof(UnityEngine.AudioSource),
				typeof(UnityEngine.AudioClip),
				typeof(UnityEngine.Material),
				typeof(UnityEngine.Texture2D),
				typeof(UnityEngine.Renderer),
				typeof(UnityEngine.Video.VideoPlayer),
                typeof(UnityEngine.Canvas),
				typeof(UnityEngine.Sprite),
				typeof(UnityEngine.Physics),
			};

    //C#静态调用Lua的配置（包括事件的原型），仅可以配delegate，interface
    [CSharpCallLua]
	public static List<Type> CSharpCallLua = new List<Type>()
			{
				typeof(Action),
				typeof(Func<double, double, double>),
				typeof(Action<string>),
				typeof(Action<double>),
				typeof(Lua_Action_4),
				typeof(Elvilor.Engine.Callback_R<UnityEngine.GameObject, string>),
				typeof(UnityEngine.Events.UnityAction),
				typeof(System.Collections.IEnumerator),
			};

    //黑名单
    [BlackList]
	public static List<List<string>> BlackList = new List<List<string>>()  {
			new List<string>(){ "UnityEngine.WWW", "movie" },
			new List<string>(){"UnityEngine.Texture2D", "alphaIsTransparency"},
			new List<string>(){"UnityEngine.Security", "GetChainOfTrustValue"},
			new List<string>(){"UnityEngine.CanvasRenderer", "onRequestRebuild"},
			new List<string>(){"UnityEngine.Light", "areaSize"},
			new List<string>(){"UnityEngine.AnimatorOverrideController", "PerformOverrideClipListCleanup"},
			new List<string>(){"UnityEngine.Application", "ExternalEval"},
			new List<string>(){"UnityEngine.GameObject", "networkView"},
			new List<string>(){"UnityEngine.Component", "networkView"},
			new List<string>(){"System.IO.FileInfo", "GetAccessControl", "System.Security.AccessControl.AccessControlSections"},
			new List<string>(){"System.IO.FileInfo", "SetAccessControl", "System.Security.AccessControl.FileSecurity"},
			new List<string>(){"System.IO.DirectoryInfo", "GetAccessControl", "System.Security.AccessControl.AccessControlSections"},
			new List<string>(){"System.IO.DirectoryInfo", "SetAccessControl", "System.Security.AccessControl.DirectorySecurity"},
			new List<string>(){"System.IO.DirectoryInfo", "CreateSubdirectory", "System.String", "System.Security.AccessControl.DirectorySecurity"},
			new List<string>(){"System.IO.DirectoryInfo", "Create", "System.Security.AccessControl.DirectorySecurity"},
			new List<string>(){"UnityEngine.MonoBehaviour", "runInEditMode"},
			new List<string>(){"UnityEngine.UI.Text", "OnRebuildRequested"},
			new List<string>(){"UnityEngine.Light", "lightmapBakeType"},
		};
}
