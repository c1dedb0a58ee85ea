using UnityEngine;
using LitJson;

/// <summary>
/// 程序启动的控制类
/// </summary>
public class Controller_AppStart : ControllerAbstract
{
	public override void Start()
	{
		Messenger.AddListener<JsonData>(UIEventConfig.APP_START, Update);
	}

	public override void End()
	{
		Messenger.RemoveListener<JsonData>(UIEventConfig.APP_START, Update);
	}

	/// <summary>
	/// Only logs; like every native message, APP_START comes with its data (ignored here).
	/// </summary>
	void Update(JsonData jd)
	{
        MSDebug.Log("============================== app start.... ============================");
	}
}
