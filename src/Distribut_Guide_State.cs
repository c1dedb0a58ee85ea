using UnityEngine;

//  分发界面的状态机类型
public enum Distribut_Guide_State
{
    /// <summary>
    /// Values follow on from 24001, so GTRO is 24002 and NPCCLICK_EVENT is 24012.
    /// </summary>
    DISTRIBUT_GUIDE_START = (int)ManagerID.DistributManager + 1,

    /// <summary>
    /// Each member is one more than the one before it, so inserting a member moves every later
    /// value.
    /// </summary>
    DISTRIBUT_GUIDE_GTRO ,//引导 词语提示

    DISTRIBUT_GUIDE_GTRO_NO ,//引导 词语跳过

    DISTRIBUT_GUIDE_LOAD,//数据加载

    DISTRIBUT_GUIDE_FIND,//识别

    DISTRIBUT_GUIDE_SHATE,//摇晃引导

    DISTRIBUT_GUIDE_GATHER,//靠近引导

    DISTRIBUT_GUIDE_SETSTATE,//切换状态

    DISTRIBUT_GUIDE_WELCOME,//欢迎 播放语音

    DISTRIBUT_DAILY_CLICKEVENT,//日常npc选项点击间隔

    DISTRIBUT_BACK,//退出

    DISTRIBUT_NPCCLICK_EVENT,//npc对话点击
}
