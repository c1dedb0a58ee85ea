using UnityEngine;

/// <summary>
/// 这个是发现场景
/// </summary>
public class Controller_Find : ControllerAbstract
{
    public override void Start()
	{
        Messenger.AddListener(UIEventConfig.GO_FIND, Update);
	}

	public override void End()
	{
        Messenger.RemoveListener(UIEventConfig.GO_FIND, Update);
	}

	/// <summary>
	/// GO_FIND is sent without a payload, so the listener takes no arguments.
	/// </summary>
	void Update()
	{
	      
	}
}
