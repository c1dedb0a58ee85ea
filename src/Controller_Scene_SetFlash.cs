/*
 * On SCENE_SETFLASH, turns the flashlight on for state "1" and off for "2"; "3" and any other
 * value return without changing it.
 */
using UnityEngine;
using LitJson;

public class Controller_Scene_SetFlash : ControllerAbstract
{
	public override void Start()
	{
        Messenger.AddListener<JsonData>(UIEventConfig.SCENE_SETFLASH, Update);
	}

	public override void End()
	{
        Messenger.RemoveListener<JsonData>(UIEventConfig.SCENE_SETFLASH, Update);
	}

	void Update(JsonData jd)
	{
        //state=1 打开 state = 2 关闭 state = 3 自动调节
        if ((string)jd["state"] == "1")
        {
            ElviLor_photo.Instance.Set_Flashlight(true);
            return;
        }else if ((string)jd["state"] == "2")
        {
            ElviLor_photo.Instance.Set_Flashlight(false);
            return;
        }else if ((string)jd["state"] == "3")    //自动调节时使用此字段
        {
            // Returning here has the same effect as falling through; auto mode changes nothing in
            // this handler.
            return;
        }
	}
}
