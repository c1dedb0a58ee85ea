/*
 * Holds constant guide dialogue strings, one path-like constant and a shared static flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class Ui_Configure_Context
{
    /// <summary>
    /// These const strings are compiled into the code that uses them, so changing one needs a
    /// rebuild of every caller.
    /// </summary>
    public const string StartText = "主人,欢迎来到“我的天”，我是您的精灵——小天，让我带您玩转我的天吧！";
    public const string MoveText = "主人,天空中飘着许多照片，请移动手机跟着我去看吧！";
    public const string DiscoverText = "这些照片被别人放到了这里的空中，您可以点击查看，或者拖动它们。";
    public const string BatchText = "点这，会把周围300米的照片都获取过来";
    public const string PhotoText = "点这，也可以把您的照片放到空中去，所有到这的人都能看见，是不是很酷呀！";
    public const string ShareText = "点这，可以录制小视频分享给朋友！";
    public const string BackText = "主人，那就赶快放飞一张照片吧，我就先回窝喽，有事叫我哦~";
    public const string NativeText = "主人，等我讲解完，您再操作吧！~";
    public const string SearchText = "我正在为您探测这片天空。。。！~";
    public const string ErectText = "主人，请把手机竖起来！！！";
    
}

public static class Ui_Configure_Object
{

    //开始对话
    public const string STARTDIALOGUE= "Guide/Startdialogue";
    /// <summary>
    /// This is a mutable static that starts as true. One value is shared by the whole program, and
    /// any code can change it.
    /// </summary>
    public static bool isxia= true;

}
