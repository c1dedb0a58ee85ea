/*
 * On SCENE_SWITCHCAMERA, flips ElviLor_photo.SwitchCameraID between 1 and 2, then applies the new
 * ID with Set_SwitchCamera.
 */
using UnityEngine;
using LitJson;

/// <summary>
/// 切换摄像头
/// </summary>
public class Controller_Scene_SwitchCamera : ControllerAbstract
{
    public override void Start()
    {
        Messenger.AddListener<JsonData>(UIEventConfig.SCENE_SWITCHCAMERA, Update);
    }

    public override void End()
    {
        Messenger.RemoveListener<JsonData>(UIEventConfig.SCENE_SWITCHCAMERA, Update);
    }

    void Update(JsonData jd)
    {
        MSDebug.Log("前后切换");
        // Only 1 becomes 2; any other ID, such as 0 or 2, becomes 1.
        if (ElviLor_photo.Instance.SwitchCameraID == 1)
        {
            ElviLor_photo.Instance.SwitchCameraID = 2;
            ElviLor_photo.Instance.Set_SwitchCamera();
        }else{
            ElviLor_photo.Instance.SwitchCameraID = 1;
            ElviLor_photo.Instance.Set_SwitchCamera();
        }

    }
}
