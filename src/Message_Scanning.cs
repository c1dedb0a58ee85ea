using UnityEngine;

/// <summary>
/// 扫一扫界面消息（Message_Scanning）
/// </summary>
public class Message_Scanning
{
    /// <summary>
    /// 向UIGetAR传递开始录制请求
    /// </summary>
    public const string START_RECORDING = "SCANNING_START_RECORDING";

    /// <summary>
    /// 向UIGetAR传递停止记录请求
    /// </summary>
    public const string STOP_RECORDING = "SCANNING_STOP_RECORDING";

    /// <summary>
    /// 闪光请求
    /// </summary>
    public const string FLASH = "SCANNING_FLASH";

    /// <summary>
    /// 向UIGetAR传递进入摄像机请求
    /// </summary>
    public const string FOUNT_CAMERA = "SCANNING_FOUNT_CAMERA";

    /// <summary>
    /// 向UIScanning传递新手帮助请求
    /// </summary>
    public const string HELP = "SCANNING_HELP";
}
