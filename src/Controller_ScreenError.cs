/*
 * Subscribes to "Scene_ScreenError" messages between Start and End, and its handler ignores the
 * message it receives.
 */
using UnityEngine;
using LitJson;

/// <summary>
/// Controller_ScreenError 此控制器 报错监控
/// </summary>
public class Controller_ScreenError : ControllerAbstract
{
    public override void Start()
    {
        Messenger.AddListener<JsonData>("Scene_ScreenError", Update);
    }
    public override void End()
    {
        Messenger.RemoveListener<JsonData>("Scene_ScreenError", Update);
    }

    //值改变时刷新...
    private void Update(JsonData jd)
    {
       
    }
}
