/*
 * On CAMERA_OPEN, toggles SkySceneManager between Camera and TempCamera so that the two end in
 * opposite states.
 */
using UnityEngine;
using LitJson;

/// <summary>
/// 切换AR相机的控制器
/// </summary>
public class Controller_CameraOpen : ControllerAbstract
{
	public override void Start()
	{
        Messenger.AddListener<JsonData>(UIEventConfig.CAMERA_OPEN, Update);
	}

	public override void End()
	{
        Messenger.RemoveListener<JsonData>(UIEventConfig.CAMERA_OPEN, Update);
	}

	void Update( JsonData jd )
	{
        SkySceneManager.Instance.Camera.SetActive(SkySceneManager.Instance.IsARCamera);
        // Trace: from IsARCamera true, Camera turns on, the flag becomes false and TempCamera
        // turns off; from false, the reverse happens.
        SkySceneManager.Instance.IsARCamera = !SkySceneManager.Instance.IsARCamera;
        SkySceneManager.Instance.TempCamera.SetActive(SkySceneManager.Instance.IsARCamera);
	}
}
