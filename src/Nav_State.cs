using UnityEngine;

/// <summary>
/// 引导按钮的下一步 (OptionsUiComponent). Each step is the DISTRIBUT_* id whose case in
/// Distributemessages runs it, so a button click reaches the guide through DistributManager.
/// </summary>
public enum Nav_State
{
    Nav_GUIDE_GTRO = UIMsg.DISTRIBUT_GUIDE_GTRO,     //开场白 → 检测陀螺仪
    Nav_GUIDE_SEARCH = UIMsg.DISTRIBUT_GUIDE_LOAD,   //陀螺仪 → 探测数据
    Nav_GUIDE_ITEM = UIMsg.DISTRIBUT_GUIDE_GTRO,     //请求超时 → 重新检测
    Nav_GUIDE_SHATE = UIMsg.DISTRIBUT_GUIDE_GATHER,  //发现 → 收集 (then share, photo: the button tags 04..07)
    Nav_GUIDE_DAILY = UIMsg.DISTRIBUT_GUIDE_BACK,    //关闭日常对话 → 小艾回窝
    Nav_HOMEPAGE = UIMsg.DISTRIBUT_DAILY_GAZE,       //回首页 → 日常寻找
}
