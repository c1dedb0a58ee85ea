/*
 * Static table of scene event names used as Messenger keys. Each EVENT_ constant has a CALLBACK_
 * twin holding the identical string, so both names address the same event. Because these are
 * static readonly rather than const, they cannot serve as switch case labels or attribute
 * arguments.
 */
using UnityEngine;

/// <summary>
/// 场景事件的配置静态表
/// </summary>
public class SceneEventConfig
{
    /// <summary>
    /// 照相拍摄完成
    /// </summary>
    public static readonly string EVENT_START_PHOTOGRAPH_UP = "start photograph up";
    /// <summary>
    /// Contoller_Scene_Photograph_up broadcasts this under its EVENT_ name on mobile, after the
    /// send-start event.
    /// </summary>
    public static readonly string CALLBACK_START_PHOTOGRAPH_UP = "start photograph up";



    /// <summary>
    /// native导航按钮点击
    /// </summary>
    public static readonly string EVENT_NATIVE_NAVIGATION_BUTTON_ENTER = "native navigation button enter";
    /// <summary>
    /// Controller_Scene_NativeButtonID broadcasts this with the native ButtonID string as its
    /// argument.
    /// </summary>
    public static readonly string CALLBACK_NATIVE_NAVIGATION_BUTTON_ENTER = "native navigation button enter";


    /// <summary>
    /// 飞一个
    /// </summary>
    public static readonly string EVENT_START_FLY_ONE = "start fly one";
    public static readonly string CALLBACK_START_FLY_ONE = "start fly one";
	
	/// <summary>
    /// 飞一个结束
    /// </summary>
    public static readonly string EVENT_END_FLY_ONE = "end fly one";
    public static readonly string CALLBACK_END_FLY_ONE = "end fly one";

    /// <summary>
    /// 飞所有
    /// </summary>
    public static readonly string EVENT_START_FLY_MANY_PHOTO = "start fly many photo";
    /// <summary>
    /// Controller_Scene_FlyManyPhoto broadcasts this for state "0", before setting the IMS_FlyMany
    /// state.
    /// </summary>
    public static readonly string CALLBACK_START_FLY_MANY_PHOTO = "start fly many photo";  

    /// <summary>
    /// 飞所有结束
    /// </summary>
    public static readonly string EVENT_END_FLY_MANY_PHOTO = "end fly many photo";
    public static readonly string CALLBACK_END_FLY_MANY_PHOTO = "end fly many photo";

    /// <summary>
    /// 实例照相发送照相完成
    /// </summary>
    public static readonly string EVENT_END_SEND_PHOTO = "end send photo";
    public static readonly string CALLBACK_END_SEND_PHOTO = "end send photo";
	

	 /// <summary>
    /// 实例照相发送照相开始
    /// </summary>
    public static readonly string EVENT_START_SEND_PHOTO = "start send photo";
    /// <summary>
    /// Contoller_Scene_Photograph_up broadcasts this first, before setting the IMS_Photo state.
    /// </summary>
    public static readonly string CALLBACK_START_SEND_PHOTO = "start send photo";

    /// <summary>
    /// 设置场景状态事件
    /// </summary>
    public static readonly string EVENT_SET_SCENE_STATE = "set scene state";
    public static readonly string CALLBACK_SET_SCENE_STATE = "set scene state";
    /// <summary>
    /// 照片数据加载完成事件
    /// </summary>
    public static readonly string EVENT_LOADING_PHOTO_DATA_OK = "loading photo data ok";
    public static readonly string CALLBACK_LOADING_PHOTO_DATA_OK = "loading photo data ok";
}
