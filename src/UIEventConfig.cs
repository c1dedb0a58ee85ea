/*
 * Declares the message names exchanged with the native side as const strings and maps handled
 * names to controller instances. start builds the static uiEventConfig table, creating one
 * controller per name, then calls Start on each so it subscribes its handler through Messenger;
 * End is not called here. Incoming JsonData messages arrive under these names, and some, such as
 * SCENE_CONTROLlUI, are also sent back through Native_Call.
 */
using System.Collections.Generic;

public class UIEventConfig
{
    
    public const string CAMERA_OPEN = "Camera_Open";
    public const string GO_FIND = "GO_FIND";
    public const string CLOSE_FIND = "CLOSE_FIND"; 
    //程序启动
    public const string APP_START = "APP_START";
    // 扫描场景
    public const string SCENE_START = "Scene_Start";
    // 获取场景状态
    public const string SCENE_GETSTATE = "Scene_getState";
    // 设置闪光灯
    public const string SCENE_SETFLASH = "Scene_SetFlash";
    // 切换相机
    public const string SCENE_SWITCHCAMERA = "Scene_SwitchCamera";
    // 开始拍照
    public const string SCENE_PHOTOGRAPH = "Scene_Photograph";
    // 设置摄屏幕显示方向
    public const string SCENE_SCREENORIENTATION = "Scene_ScreenOrientation";
    // 设置飞一个
    public const string SCENE_FLYONEPHOTO = "Scene_FlyOnePhoto";
    // 设置飞多个
    public const string SCENE_FLYMANYPHOTO = "Scene_FlyManyPhoto";
    // 当前坐标获取图片
    public const string SCENE_GETIMAGE = "Scene_Getimage";
    // 拍照上传完成
    public const string SCENE_PHOTOGRAPH_UP = "Scene_Photograph_up";
    // 拍摄完成 没有上传
    public const string SCENE_PHOTOGRAPH_COMPLETE = "Scene_Photograph_ complete";
    // 报冷错误
    public const string SCENE_SCREENERROR = "Scene_ScreenError";
    // 获取GPS
    public const string SCENE_GETGPS = "Scene_GetGPSback";
    // 控制UI
    public const string SCENE_CONTROLlUI = "Scene_Controlui";
    //来自native的url
    public const string SCENE_URL = "Scene_url";
    // 来自于nativer的一部分按钮ID
    public const string SCENE_NATIVEBUTTONID = "Scene_NativeButtonID";
	//来自native CameraRoot 摄像头识别开关
	public const string SCENE_CAMERAROOT="Scene_CameraRoot";
	//切换摄像头 3 这个并不能设定镜头方向
	public const string SCENE_RESETCAMERA="Scene_ReSetCamera";
    // 发送场景URL
    public const string SCENE_SENDURL = "Scene_SendURL";
    /// <summary>
    /// Handled by Controller_Scene_GetSetingData, which sets UpdatePhotoRefresh.UPDATETIME from it.
    /// </summary>
    public const string SCENE_GETSETINGDATA = "Scene_GetSetingData";
    public const string SCENE_SHOWBLACKWALL = "Scene_ShowBlackWall";
    /// <summary>
    /// Being static, this table is the same for every UIEventConfig instance, including the one
    /// ConfigManager exposes, and start replaces it with a new dictionary.
    /// </summary>
    public static Dictionary<string, ControllerAbstract> uiEventConfig;
	public void start()
	{
        uiEventConfig = new Dictionary<string, ControllerAbstract>();
        // Keys must be distinct: Dictionary.Add throws ArgumentException on a repeat, which would
        // end start before any controller subscribes.
        uiEventConfig.Add(APP_START, new Controller_AppStart());
        uiEventConfig.Add(CAMERA_OPEN, new Controller_CameraOpen());
        uiEventConfig.Add(GO_FIND, new Controller_Find());
        uiEventConfig.Add(SCENE_PHOTOGRAPH, new Controller_Photograph());
        uiEventConfig.Add(CLOSE_FIND, new Controller_CloseFind());
        uiEventConfig.Add(SCENE_GETSTATE, new Controller_Scene_getState());
        uiEventConfig.Add(SCENE_START, new Controller_Scene_Start());
        uiEventConfig.Add(SCENE_SWITCHCAMERA, new Controller_Scene_SwitchCamera());
        uiEventConfig.Add(SCENE_SETFLASH, new Controller_Scene_SetFlash());
        uiEventConfig.Add(SCENE_FLYONEPHOTO, new Controller_Scene_FlyOnePhoto());
        uiEventConfig.Add(SCENE_FLYMANYPHOTO, new Controller_Scene_FlyManyPhoto());
        uiEventConfig.Add(SCENE_PHOTOGRAPH_UP, new Contoller_Scene_Photograph_up());
        uiEventConfig.Add(SCENE_PHOTOGRAPH_COMPLETE, new Controller_Scene_Photograph_complete());
        uiEventConfig.Add(SCENE_GETGPS, new Controller_Scene_GetGPS());
        uiEventConfig.Add(SCENE_SCREENERROR, new Controller_ScreenError());
        // Controller_URL takes its key in the constructor, so one class serves both SCENE_URL and
        // SCENE_SENDURL as separate instances.
        uiEventConfig.Add(SCENE_URL, new Controller_URL(SCENE_URL));
        uiEventConfig.Add(SCENE_NATIVEBUTTONID, new Controller_Scene_NativeButtonID());
        uiEventConfig.Add(SCENE_RESETCAMERA, new Controller_Scene_ReSetCamera());
        uiEventConfig.Add(SCENE_GETSETINGDATA, new Controller_Scene_GetSetingData());
        uiEventConfig.Add(SCENE_SENDURL, new Controller_URL(SCENE_SENDURL));
        uiEventConfig.Add(SCENE_CONTROLlUI, new Controller_Scene_ControlUI());

		// 这里执行的Start 主游戏逻辑
		foreach(var kvp in uiEventConfig)
		{
			// Start runs only after the whole table is built; Dictionary enumeration order is not
			// guaranteed, so no controller should rely on another having subscribed first.
			kvp.Value.Start();
		}
	}
}
