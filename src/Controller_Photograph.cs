/*
 * On SCENE_PHOTOGRAPH, logs and asks ElviLor_photo to take a photo, but only while its ISphoto
 * flag is set; otherwise the message is dropped.
 */
using UnityEngine;
using LitJson;
using EvteTia;
/// <summary>
/// 拍照请求
/// </summary>
public class Controller_Photograph : ControllerAbstract
{
    public override void Start()
    {
        Messenger.AddListener<JsonData>(UIEventConfig.SCENE_PHOTOGRAPH, Update);
    }

    public override void End()
    {
        Messenger.RemoveListener<JsonData>(UIEventConfig.SCENE_PHOTOGRAPH, Update);
    }

    void Update(JsonData jd)
    { 
        MSDebug.Log("Controller_Photograph");
        ElviLor_photo m = ElviLor_photo.Instance;
        if (m.ISphoto)
        {
            m.Request_photograph();
           
        }
    }
}
