/*
 * On SCENE_CAMERAROOT, shows the gaotongtishi child of the hint UI before any check, so it appears
 * even when Distributemessages' global state is 0; otherwise it also sends SCENE_CONTROLlUI with
 * value 2 to the native side.
 */
using UnityEngine;
using LitJson;

/// <summary>
/// 摄像头识别开关
/// </summary>
public class Controller_Scene_CameraRoot : ControllerAbstract
{
	public override void Start()
	{
        Messenger.AddListener<JsonData>(UIEventConfig.SCENE_CAMERAROOT, Update);
	}

	public override void End()
	{
        Messenger.RemoveListener<JsonData>(UIEventConfig.SCENE_CAMERAROOT, Update);
	}

	void Update(JsonData jd)
	{
        UIMainPlanManager.Instance.UItishi.transform.FindChild("gaotongtishi").gameObject.SetActive(true);
        if ((int)Distributemessages.Instance.Globalstate == 0)
        {
            return;
        }
        EvteTia.SkyNativeManager.Instance.Native_Call(UIEventConfig.SCENE_CONTROLlUI, "value", "2");
	}
}
