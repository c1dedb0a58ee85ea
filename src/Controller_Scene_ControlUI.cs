/*
 * On SCENE_CONTROLlUI, logs and calls ElvetManager.SetText without reading the message data. The
 * same name is what Controller_Scene_CameraRoot sends to the native side with value 2.
 */
using UnityEngine;
using LitJson;

/// <summary>
/// 控制UI
/// </summary>
public class Controller_Scene_ControlUI : ControllerAbstract
{
    public override void Start()
    {
        Messenger.AddListener<JsonData>(UIEventConfig.SCENE_CONTROLlUI, Update);
    }

    public override void End()
    {
        Messenger.RemoveListener<JsonData>(UIEventConfig.SCENE_CONTROLlUI, Update);
    }

    void Update(JsonData jd)
    {
        Debug.Log("Controller_Scene_ControlUI------------------------");
        ElvetManager.Instance.SetText();

        
    }
}
