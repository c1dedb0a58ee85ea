using UnityEngine;

//小艾界面的状态机类型
public enum Npc_Guide_State
{
    /// <summary>
    /// Values run from 9001 to NPC_DAILY_NAUGHTY at 9023, then NPC_GUIDE_PHOTOOK at 9024.
    /// </summary>
    NPC_GUIDE_START = (int)ManagerID.NPCManager + 1,          // 开始--提示 当前手机位置 --点击跳转
    
    NPC_GUIDE_OFFUI,         //推出UI界面
    
    NPC_GUIDE_IGNORE,        //忽略
    
    NPC_GUIDE_GTRO,          // 基础引导传向量
    
    NPC_GUIDE_SEARCH,        //引导搜索

    NPC_DAILY_SEARCH,        //日常搜索

    NPC_GUIDE_BACK,          //退出一个状态 进入下一个状态

    NPC_GUIDE_TIMEOUT,       //超时 --重新引导

    NPC_GUIDE_ERECT,         //引导 视角竖立

    NPC_DAILY_ERECT,         //日常引导 视角竖立

    NPC_GUIDE_FIND,         //引导 靠近 右摇 左摇 混合摇   瞬移  摇晃旋转 靠近 视野 摇晃

    NPC_GUIDE_RIGHT,        //引导 右摇
    
    NPC_GUIDE_LEFT,         //引导 左摇

    NPC_GUIDE_GATHER,       //引导 靠近

    NPC_GUIDE_SHATE,        //引导 领取小艾

    NPC_GUIDE_PHOTOS,       //引导 拍照
                       
    NPC_DAILY_TAKE,         //日常 拍照  

    NPC_DAILY_SAY,          //日常引导 说话

    NPC_UPLOAD_PHOTOOK,     //首次上传

    NPC_UPLOAD_BACK,        //退回 --上传图片已过

    /// <summary>
    /// This is 9021. In ui_Guide_State the last two members are in the opposite order, so equal
    /// offsets do not mean matching names here.
    /// </summary>
    NPC_NATIVE_EVENT,       //备用状态

    NPC_DAILY_BACK,         //退出状态偏离默认 --小艾走动

    NPC_DAILY_NAUGHTY,      //淘气状态  

    /// <summary>
    /// 9024: ElvetMessaging registers it; nothing sends it (the photo step ends with
    /// NPC_UPLOAD_PHOTOOK).
    /// </summary>
    NPC_GUIDE_PHOTOOK,      //引导 拍照完成
}
