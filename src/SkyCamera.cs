/*
 * Static helpers over Vuforia's CameraDevice that create the AR camera prefab and start, stop,
 * switch and light the device camera. s_deinited and s_direction let StartCamera re-initialize
 * with the last chosen direction after StopCamera has deinitialized the device.
 */
using UnityEngine;
using Vuforia;

public class SkyCamera : MonoBehaviour {

	public enum CameraDirection
	{
		FRONT,
		BACK
	};
	static SkyUnity3DCamera m_camera = null;
	static CameraDevice.CameraDirection s_direction = CameraDevice.CameraDirection.CAMERA_DEFAULT;
	static bool s_deinited = false;

	public static GameObject CreateCamera()
	{
		GameObject obj = (GameObject)Instantiate(Resources.Load("Scene/ARCamera"));
		obj.GetComponent<VuforiaBehaviour>().SetAppLicenseKey ("YOUR_VUFORIA_LICENSE_KEY");
		return obj;
	}

	public static void StopCamera()
	{
		CameraDevice.Instance.Stop();
		CameraDevice.Instance.Deinit();
		s_deinited = true;
	}

	public static void StartCamera()
	{
		// StopCamera leaves the device deinitialized, so it must be initialized again before
		// Start.
		if (s_deinited)
		{
			CameraDevice.Instance.Init(s_direction);
			s_deinited = false;
		}
		CameraDevice.Instance.Start();
	}

	public static void setFocusAutoMode()
	{
		CameraDevice.Instance.SetFocusMode(CameraDevice.FocusMode.FOCUS_MODE_CONTINUOUSAUTO);
	}

	public static void SetCameraDir(CameraDirection dir)
	{
		switch (dir)
		{
		case CameraDirection.FRONT:
			// StopCamera already deinitializes; the direction is recorded so a later stop/start
			// cycle reuses it, and StartCamera here only starts because s_deinited was just
			// cleared.
			StopCamera();
			CameraDevice.Instance.Deinit();
			CameraDevice.Instance.Init(CameraDevice.CameraDirection.CAMERA_FRONT);
			s_direction = CameraDevice.CameraDirection.CAMERA_FRONT;
			s_deinited = false;
			StartCamera();
			break;
		case CameraDirection.BACK:
			StopCamera();
			CameraDevice.Instance.Deinit();
			CameraDevice.Instance.Init(CameraDevice.CameraDirection.CAMERA_BACK);
			s_direction = CameraDevice.CameraDirection.CAMERA_BACK;
			s_deinited = false;
			StartCamera();
			break;
		}
	}

	public static void SetFlashTorchMode(bool isFlash)
	{
		CameraDevice.Instance.SetFlashTorchMode(isFlash);
	}
}
