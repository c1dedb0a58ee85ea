using UnityEngine;

//UI界面的状态机类型
public enum ui_Guide_State
{
    /// <summary>
    /// Values run from 3001 to UI_NATIVE_EVENT at 3022.
    /// </summary>
    UI_GUIDE_START = (int)ManagerID.UIManager +1,          // 开始--提示 当前手机位置 --点击跳转
    
    UI_GUIDE_OFFUI,         //推出UI界面
    
    UI_GUIDE_IGNORE,        //忽略
    
    UI_GUIDE_GTRO,          // 基础引导传向量
    
    UI_GUIDE_SEARCH,        //引导搜索

    UI_DAILY_SEARCH,        //日常搜索

    UI_GUIDE_BACK,          //退出一个状态 进入下一个状态

    UI_GUIDE_TIMEOUT,       //超时 --重新引导

    UI_GUIDE_ERECT,         //引导 视角竖立

    UI_DAILY_ERECT,         //日常引导 视角竖立

    UI_GUIDE_FIND,         //引导 靠近 右摇 左摇 混合摇   瞬移  摇晃旋转 靠近 视野 摇晃

    UI_GUIDE_RIGHT,        //引导 右摇
    
    UI_GUIDE_LEFT,         //引导 左摇

    UI_GUIDE_GATHER,       //引导 靠近

    UI_GUIDE_SHATE,        //引导 领取小艾

    UI_GUIDE_PHOTOS,       //引导 拍照
                       
    UI_DAILY_TAKE,         //日常 拍照  

    UI_DAILY_SAY,          //日常引导 说话

    UI_UPLOAD_PHOTOOK,     //首次上传

    UI_UPLOAD_BACK,        //退回 --上传图片已过

    /// <summary>
    /// This is 3021, before NATIVE_EVENT, which is the reverse of the order in Npc_Guide_State.
    /// </summary>
    UI_DAILY_BACK,         //退出状态偏离默认 --小艾走动

    UI_NATIVE_EVENT,       //备用状态
}
