/*
 * On SCENE_NATIVEBUTTONID, rebroadcasts the ButtonID text as the native navigation button event;
 * for ID "3" it also turns UpdatePhotoRefresh.IsOk off, which Controller_Scene_FlyOnePhoto turns
 * back on.
 */
using UnityEngine;
using LitJson;
using EvteTia;


/// <summary>
/// 来自native的按钮ID
/// </summary>
public class Controller_Scene_NativeButtonID : ControllerAbstract
{
	public override void Start()
	{
        Messenger.AddListener<JsonData>(UIEventConfig.SCENE_NATIVEBUTTONID, Update);
	}

	public override void End()
	{
        Messenger.RemoveListener<JsonData>(UIEventConfig.SCENE_NATIVEBUTTONID, Update);
	}

	void Update(JsonData jd)
	{
        Messenger.Broadcast<string>(SceneEventConfig.EVENT_NATIVE_NAVIGATION_BUTTON_ENTER, jd["ButtonID"].ToString());
        if (jd["ButtonID"].ToString() == "3")
        {
            SkySceneManager.Instance.GetComponent<UpdatePhotoRefresh>().IsOk = false; 
        }
	}
}
