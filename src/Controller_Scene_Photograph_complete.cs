/*
 * On SCENE_PHOTOGRAPH_COMPLETE, writes a single log line and does nothing else; the message data
 * is ignored.
 */
using UnityEngine;
using LitJson;

/// <summary>
/// 拍摄完成 没有上传
/// </summary>
public class Controller_Scene_Photograph_complete : ControllerAbstract
{
	public override void Start()
	{
        Messenger.AddListener<JsonData>(UIEventConfig.SCENE_PHOTOGRAPH_COMPLETE, Update);
	}

	public override void End()
	{
        Messenger.RemoveListener<JsonData>(UIEventConfig.SCENE_PHOTOGRAPH_COMPLETE, Update);
	}

	void Update(JsonData jd)
	{
        MSDebug.Log("上传照片成功 调用");
	}
}
