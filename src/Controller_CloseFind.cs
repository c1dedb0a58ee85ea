using UnityEngine;

/// <summary>
/// 这个是关闭发现场景
/// </summary>
public class Controller_CloseFind : ControllerAbstract
{
	public override void Start()
	{
		Messenger.AddListener(UIEventConfig.CLOSE_FIND, Update);
	}

	public override void End()
	{
		Messenger.RemoveListener(UIEventConfig.CLOSE_FIND, Update);
	}

	/// <summary>
	/// CLOSE_FIND is sent without a payload, so the listener takes no arguments.
	/// </summary>
	void Update()
	{
	      
	}
}
