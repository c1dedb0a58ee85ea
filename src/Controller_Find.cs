using UnityEngine;
using LitJson;

/// <summary>
/// 这个是发现场景
/// </summary>
public class Controller_Find : ControllerAbstract
{
    public override void Start()
	{
        Messenger.AddListener<JsonData>(UIEventConfig.GO_FIND, Update);
	}

	public override void End()
	{
        Messenger.RemoveListener<JsonData>(UIEventConfig.GO_FIND, Update);
	}

	/// <summary>
	/// Like every native message, GO_FIND comes with its data (ignored here).
	/// </summary>
	void Update(JsonData jd)
	{
	      
	}
}
