using UnityEngine;
using LitJson;

/// <summary>
/// 这个是关闭发现场景
/// </summary>
public class Controller_CloseFind : ControllerAbstract
{
	public override void Start()
	{
		Messenger.AddListener<JsonData>(UIEventConfig.CLOSE_FIND, Update);
	}

	public override void End()
	{
		Messenger.RemoveListener<JsonData>(UIEventConfig.CLOSE_FIND, Update);
	}

	/// <summary>
	/// Like every native message, CLOSE_FIND comes with its data (ignored here).
	/// </summary>
	void Update(JsonData jd)
	{
	      
	}
}
