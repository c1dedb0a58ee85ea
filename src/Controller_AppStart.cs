using UnityEngine;

/// <summary>
/// 程序启动的控制类
/// </summary>
public class Controller_AppStart : ControllerAbstract
{
	public override void Start()
	{
		Messenger.AddListener(UIEventConfig.APP_START, Update);
	}

	public override void End()
	{
		Messenger.RemoveListener(UIEventConfig.APP_START, Update);
	}

	/// <summary>
	/// Only logs; APP_START is sent without a payload, so the listener takes no arguments.
	/// </summary>
	void Update()
	{
        MSDebug.Log("============================== app start.... ============================");
	}
}
