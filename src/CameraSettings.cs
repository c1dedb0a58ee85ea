using UnityEngine;
using Vuforia;

/// <summary>
/// The device camera's settings on the AR camera (CameraManager.cameraSettings): restarting the
/// camera in a direction, and stopping it.
/// </summary>
public class CameraSettings : MonoBehaviour
{
    /// <summary>
    /// Stops the camera and starts it again facing newDir, with continuous autofocus.
    /// </summary>
    public void RestartCamera(CameraDevice.CameraDirection newDir)
    {
        CameraDevice.Instance.Stop();
        CameraDevice.Instance.Deinit();
        CameraDevice.Instance.Init(newDir);
        CameraDevice.Instance.Start();
        CameraDevice.Instance.SetFocusMode(CameraDevice.FocusMode.FOCUS_MODE_CONTINUOUSAUTO);
    }

    public void StopCamera()
    {
        CameraDevice.Instance.Stop();
        CameraDevice.Instance.Deinit();
    }
}
