/*
 * Plain C# singleton, created on the first access to Instance, that fronts the photo controls. It
 * forwards the flash and orientation settings to ActionPhotograph, switches between the front and
 * back cameras, drives the torch and starts a capture.
 */
using DG.Tweening;
using System;
using EvteTia;
using UnityEngine;
using UnityEngine.UI;

public class ElviLor_photo
    {
        private static ElviLor_photo instance;
        public static ElviLor_photo Instance
        {
            get
            {
                if (instance == null)
                { instance = new ElviLor_photo(); }
                return instance;
            }
        }
        /// <summary>
        /// Set_SwitchCamera handles 1 as front and 2 as back; any other value leaves the camera
        /// unchanged.
        /// </summary>
        public int SwitchCameraID = 2;
        public bool ISphoto=true;
    GameObject Itmeobj;
        public void Request_photograph()
    {
        MSDebug.Log("请求拍照");
        // Autofocus mode is set before the capture coroutine starts.
        SkyCamera.setFocusAutoMode();
        ActionPhotograph.Instance.Start_photograph();
        // Counts requests for the log line only.
        i++;
        UnityEngine.Debug.Log("iiiii" + i);
    }
    int i;
    /// <summary>
    /// 1:前置
    /// 2：后置
    /// </summary>
    public void Set_SwitchCamera()
    {
        switch (SwitchCameraID)
        {
            case 1:
                // The front camera turns the main camera 180 degrees about X; the back camera
                // resets its rotation to zero.
                Quaternion quater_SwitchCamera1 = Quaternion.Euler(new Vector3(180, 0, 0)); 
                SkySceneManager.Instance.MainCamera.transform.localRotation = quater_SwitchCamera1;
                SkyCamera.SetCameraDir(SkyCamera.CameraDirection.FRONT);
                break;
            case 2:
                Quaternion quater_SwitchCamera2 = Quaternion.Euler(new Vector3(0, 0, 0)); 
                SkySceneManager.Instance.MainCamera.transform.localRotation = quater_SwitchCamera2;
                SkyCamera.SetCameraDir(SkyCamera.CameraDirection.BACK);
                break;
        }     
    }

    /// <summary>
    /// 是否产生闪光
    /// </summary>
    /// <param name="t"></param>
    public void Set_Flashlight(bool t)
    {
        // Takes effect on the next capture, when the photograph coroutine reads the flag.
        ActionPhotograph.Instance.flashlight_Switch = t;
    }

    /// <summary>
    /// 设置纹理方向
    /// </summary>
    /// <param name="s"></param>
    public  void Set_screen_Anyway(String s)
    {
        // The values ActionPhotograph handles are "Home_down", "Home_up", "Home_left" and
        // "Home_right"; any other value saves nothing.
        ActionPhotograph.Instance.screen_Anyway = s;
    }

    /// <summary>
    /// 打开闪光灯
    /// </summary>
    public void Open_flashlight()
    {
         SkyCamera.SetFlashTorchMode(true);
    }

    /// <summary>
    /// 关闭闪光灯
    /// </summary>
    public void Stop_flashlight()
    {
        SkyCamera.SetFlashTorchMode(false);
    }
}
