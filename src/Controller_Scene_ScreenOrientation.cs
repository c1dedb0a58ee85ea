/*
 * On SCENE_SCREENORIENTATION, logs the value string and passes it unchanged to
 * ElviLor_photo.Set_screen_Anyway, so the 1/2/3 meanings above are interpreted there.
 */
using UnityEngine;
using LitJson;

/// <summary>
/// value = 1 竖屏显示
/// value = 2 横屏显示
/// value = 3 跟随方向变化横屏显示
/// </summary>
public class Controller_Scene_ScreenOrientation : ControllerAbstract
{
    public override void Start()
    {
        Messenger.AddListener<JsonData>(UIEventConfig.SCENE_SCREENORIENTATION, Update);
    }

    public override void End()
    {
        Messenger.RemoveListener<JsonData>(UIEventConfig.SCENE_SCREENORIENTATION, Update);
    }

    void Update(JsonData jd)
    {
        MSDebug.Log("屏幕方向" + (string)jd["value"]);
        ElviLor_photo.Instance.Set_screen_Anyway((string)jd["value"]);
    }
}
