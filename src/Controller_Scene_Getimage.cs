/*
 * On SCENE_GETIMAGE, returns early when imageurl is null; either way nothing else happens, so the
 * message has no effect beyond that check.
 */
using UnityEngine;
using LitJson;

/// <summary>
/// 获取图片
/// </summary>
public class Controller_Scene_Getimage : ControllerAbstract
{
    public override void Start()
    {
        Messenger.AddListener<JsonData>(UIEventConfig.SCENE_GETIMAGE, Update);
    }

    public override void End()
    {
        Messenger.RemoveListener<JsonData>(UIEventConfig.SCENE_GETIMAGE, Update);
    }

    void Update(JsonData jd)
    {
        if((string)jd["imageurl"] == null)
        {
            return;
        }
    }
}
