using UnityEngine;

/// <summary>
/// 引导消息id。They are constants because they are used as case labels and in ushort[] lists.
/// DISTRIBUT_* are in DistributManager's range (24000) and reach Distributemessages; they take the
/// values of the older table Distribut_Guide_State where a member stands for the same step.
/// UI_* are what Distributemessages tells the NPC: they are the Npc_Guide_State ids (range 9000),
/// which ElvetMessaging turns into ui_Guide_State panels once the NPC has moved (Distributemessages
/// itself replays a saved Npc_Guide_State as a message id).
/// </summary>
public static class UIMsg
{
    //----------------- 分发 (DistributManager 24001-)
    public const ushort DISTRIBUT_GUIDE_START = (ushort)Distribut_Guide_State.DISTRIBUT_GUIDE_START;   //引导开始
    public const ushort DISTRIBUT_GUIDE_GTRO = (ushort)Distribut_Guide_State.DISTRIBUT_GUIDE_GTRO;     //陀螺仪检测
    public const ushort DISTRIBUT_GO_GHIED = (ushort)Distribut_Guide_State.DISTRIBUT_GUIDE_GTRO_NO;    //跳过引导 (忽略/拍照按钮)
    public const ushort DISTRIBUT_GUIDE_LOAD = (ushort)Distribut_Guide_State.DISTRIBUT_GUIDE_LOAD;     //数据加载
    public const ushort DISTRIBUT_GUIDE_FIND = (ushort)Distribut_Guide_State.DISTRIBUT_GUIDE_FIND;     //识别
    public const ushort DISTRIBUT_GUIDE_SHATE = (ushort)Distribut_Guide_State.DISTRIBUT_GUIDE_SHATE;   //分享
    public const ushort DISTRIBUT_GUIDE_GATHER = (ushort)Distribut_Guide_State.DISTRIBUT_GUIDE_GATHER; //收集
    public const ushort DISTRIBUT_STATE_INIT = (ushort)Distribut_Guide_State.DISTRIBUT_GUIDE_SETSTATE; //切换状态 (NPC回窝)
    public const ushort DISTRIBUT_DAILY_GAZE = (ushort)Distribut_Guide_State.DISTRIBUT_GUIDE_WELCOME;  //日常进入
    public const ushort DISTRIBUT_GUIDE_BACK = (ushort)Distribut_Guide_State.DISTRIBUT_BACK;           //退出
    public const ushort DISTRIBUT_DAILY_SAY = (ushort)Distribut_Guide_State.DISTRIBUT_NPCCLICK_EVENT;  //npc对话点击
    public const ushort DISTRIBUT_GUIDE_ERECT = (ushort)ManagerID.DistributManager + 13;               //视角竖立

    //----------------- 小艾 (NpcManager 9001-)
    public const ushort UI_GUIDE_START = (ushort)Npc_Guide_State.NPC_GUIDE_START;
    public const ushort UI_GUIDE_GTRO = (ushort)Npc_Guide_State.NPC_GUIDE_GTRO;
    public const ushort UI_GUIDE_SEARCH = (ushort)Npc_Guide_State.NPC_GUIDE_SEARCH;
    public const ushort UI_GUIDE_BACK = (ushort)Npc_Guide_State.NPC_GUIDE_BACK;
    public const ushort UI_GUIDE_NETFAIL = (ushort)Npc_Guide_State.NPC_GUIDE_TIMEOUT;
    public const ushort UI_GUIDE_ERECT = (ushort)Npc_Guide_State.NPC_GUIDE_ERECT;
    public const ushort UI_GUIDE_FIND = (ushort)Npc_Guide_State.NPC_GUIDE_FIND;
    public const ushort UI_GUIDE_RIGHT = (ushort)Npc_Guide_State.NPC_GUIDE_RIGHT;
    public const ushort UI_GUIDE_LEFT = (ushort)Npc_Guide_State.NPC_GUIDE_LEFT;
    public const ushort UI_GUIDE_GATHER = (ushort)Npc_Guide_State.NPC_GUIDE_GATHER;
    public const ushort UI_GUIDE_SHATE = (ushort)Npc_Guide_State.NPC_GUIDE_SHATE;
    public const ushort UI_DAILY_SEARCH = (ushort)Npc_Guide_State.NPC_DAILY_SEARCH;
    public const ushort UI_DAILY_SAY = (ushort)Npc_Guide_State.NPC_DAILY_SAY;
    public const ushort UI_DAILY_BACK = (ushort)Npc_Guide_State.NPC_DAILY_BACK;
    public const ushort UI_DAILY_NETFAIL = (ushort)Npc_Guide_State.NPC_GUIDE_TIMEOUT;
    /// <summary>
    /// 请稍等 气泡 (the NPC's wait bubble, UI_NATIVE_EVENT once the NPC is in place)
    /// </summary>
    public const ushort NPC_TEXT = (ushort)Npc_Guide_State.NPC_NATIVE_EVENT;

    //----------------- 界面 (UiManager 3001-)
    /// <summary>
    /// 关闭当前界面，关闭动画结束后执行 MsgBase.tmpPalyFinish (GuideMessaging, UI_GUIDE_OFFUI)
    /// </summary>
    public const ushort PLAY_FINISH_CALLBACK = (ushort)ui_Guide_State.UI_GUIDE_OFFUI;
}
