using UnityEngine;

public enum Globalstate
{
    /// <summary>
    /// GUIED is 0 and is the default value.
    /// </summary>
    GUIED,                     //游戏引导   

    DAILY,                     //日常引导 

    FIRST_UPLOAD,              //首次上传图片     首次判断

    Null_GUIED,                //空引导----->目的（防止引导不成功，无法执行后续步骤的情况）

    /// <summary>
    /// States of the older guide that other code still tests (Controller_Scene_getState,
    /// SkySceneManager, DsposeData); nothing in this version enters them.
    /// </summary>
    START,                     //启动中

    HELPUPLORAD,               //帮助上传

    REFRESH_UPDATE,            //刷新数据
}
