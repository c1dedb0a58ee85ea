/*
 * On SCENE_GETSETINGDATA, sets the static UpdatePhotoRefresh.UPDATETIME from
 * timing_default_interval; a missing or non-numeric value throws, since nothing catches it here.
 */
using UnityEngine;
using LitJson;

/// <summary>
/// 获取加载场景数据
/// </summary>
public class Controller_Scene_GetSetingData : ControllerAbstract
{
    public override void Start()
    {
        Messenger.AddListener<JsonData>(UIEventConfig.SCENE_GETSETINGDATA, Update);
    }

    public override void End()
    {
        Messenger.RemoveListener<JsonData>(UIEventConfig.SCENE_GETSETINGDATA, Update);
    }

    void Update(JsonData jd)
    {
        UpdatePhotoRefresh.UPDATETIME = float.Parse(jd["timing_default_interval"].ToString());
        
    }
}
