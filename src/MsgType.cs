using UnityEngine;

/// <summary>
/// 界面消息id (Startdialogue).
/// </summary>
public static class MsgType
{
    /// <summary>
    /// 开场白显示文字: the start panel's id (ui_Guide_State.UI_GUIDE_START).
    /// </summary>
    public const ushort START_SHOW_TEXT = (ushort)ui_Guide_State.UI_GUIDE_START;
}
