/*
 * Subscribes to SCENE_START and unsubscribes in End; the handler is empty, so the message is
 * received and ignored.
 */
using UnityEngine;
using LitJson;

/// <summary>
/// 这个是扫描场景的请求的控制类
/// </summary>
public class Controller_Scene_Start : ControllerAbstract
{
	public override void Start()
	{
        Messenger.AddListener<JsonData>(UIEventConfig.SCENE_START, Update);
	}

	public override void End()
	{
        Messenger.RemoveListener<JsonData>(UIEventConfig.SCENE_START, Update);
	}

    void Update(JsonData jd)
    {

    }
}
