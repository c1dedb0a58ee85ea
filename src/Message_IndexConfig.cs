using UnityEngine;

/// <summary>
/// These are message names for the messenger. The INDEX_ prefix keeps them distinct from the
/// SCANNING_ and SPACEALBUM_ names, which share member names such as HELP.
/// </summary>
public class Message_IndexConfig
{
    /// <summary>
    /// 向UIScanning传递之前场景的列表
    /// </summary>
    public const string GET_SCENE_LIST = "INDEX_GET_SCENE_LIST";

    /// <summary>
    /// 向UIMAP传递更换贴图请求
    /// </summary>
    public const string GET_MAP = "INDEX_GET_MAP";

    /// <summary>
    /// 向UIMyConfigContainer传递获取我的配置请求
    /// </summary>
    public const string GET_MY_CONFIG = "INDEX_GET_MY_CONFIG";

    /// <summary>
    /// 向UIIScanning传递获取扫一扫请求
    /// </summary>
    public const string GET_SCANNING = "INDEX_GET_SCANNING";

    /// <summary>
    /// 向UIGetGIG传递获主菜单请求
    /// </summary>
    public const string GET_MAIN_MENU = "INDEX_GET_MAIN_MENU";
}
