/*
 * On SCENE_RESETCAMERA, reads state as an integer: 1 switches camera through ElviLor_photo and 2
 * stops SkyCamera, while a null state or any other number does nothing.
 */
using UnityEngine;
using LitJson;
using EvteTia;
/// <summary>
/// state = 1 切换摄像头
/// state = 2 停止摄像头
/// </summary>
public class Controller_Scene_ReSetCamera : ControllerAbstract
{
    public override void Start()
    {
        Messenger.AddListener<JsonData>(UIEventConfig.SCENE_RESETCAMERA, Update);
    }

    public override void End()
    {
        Messenger.RemoveListener<JsonData>(UIEventConfig.SCENE_RESETCAMERA, Update);
    }

    void Update(JsonData jd)
    {

        if (jd["state"] != null)
        {
            // A non-numeric state makes int.Parse throw, and nothing here catches it.
            if (int.Parse(jd["state"].ToString()) == 1)
            {
                ElviLor_photo.Instance.Set_SwitchCamera();

            }
            else if (int.Parse(jd["state"].ToString()) == 2)
            {
                SkyCamera.StopCamera();
            }

        }
    }
}
