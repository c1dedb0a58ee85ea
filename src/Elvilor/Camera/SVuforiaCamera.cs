/*
 * Puts the Vuforia camera device behind the SCamera interface. create loads and instantiates a
 * camera prefab, registers Vuforia start and pause callbacks that reset the frame rate and focus,
 * attaches a disabled QRCodeScanner, optionally starts a coroutine that reports whether the camera
 * became active, and schedules a restart of the device. The other members forward to
 * Vuforia.CameraDevice.Instance for camera switching, flash, focus and cloud recognition, or read
 * screen pixels for photos. Barcode scanning is enabled, and its callback routed, through the
 * QRCodeScanner component. A separate coroutine sends a request with WWW and passes the response
 * text, or null, to the verify-respond callback.
 */
using UnityEngine;
using Vuforia;
using System.Collections;
using System.IO;
using Elvilor;
using Elvilor.Engine;
using XLua;

namespace Elvilor.Camera
{
    /// <summary>
    /// xLua generates bindings for this type so that Lua scripts can call its public members.
    /// </summary>
    [LuaCallCSharp]
    public class SVuforiaCamera : SCamera
    {
        /// <summary>
        /// Returns null when the prefab cannot be loaded; in that case nothing is instantiated or
        /// registered.
        /// </summary>
        internal static SVuforiaCamera create(SCameraStartCallBack callback = null)
        {
            Object obj = (Resources.Load("VuforiaARCamera"));
            if (obj != null)
            {
                // Instantiate the camera and configure it
                GameObject go = (GameObject)UnityEngine.Object.Instantiate(obj);
                SVuforiaCamera vuforiacamera = new SVuforiaCamera();
                vuforiacamera.m_gameObject = go;
                vuforiacamera.m_camera = go.GetComponent<UnityEngine.Camera>();

                // Register Vuforia life-cycle callbacks:
                VuforiaARController.Instance.RegisterVuforiaStartedCallback(vuforiacamera.OnStartedCallback);
                VuforiaARController.Instance.RegisterOnPauseCallback(vuforiacamera.OnPausedCallback);

                //开始调用第一步开启摄像头回调
                if (callback != null)
                {
                    // StartCoroutine runs StartCallBack up to its first yield immediately. If the
                    // camera is already active, the callback fires inside create, before the
                    // scanner component is added.
                    SCameraManager.instance.StartCoroutine(vuforiacamera.StartCallBack(callback));
                }
                //扫描识别
                vuforiacamera.m_qrcodeRecognizer = vuforiacamera.m_gameObject.AddComponent<QRCodeScanner>();
                if (vuforiacamera.m_qrcodeRecognizer != null)
                {
                    vuforiacamera.m_qrcodeRecognizer.enabled = false;
                }

                //开始时重置方法
                ElviLorThread.Delay(1, () =>
               {
                   Vuforia.CameraDevice.Instance.Stop();
                   Vuforia.CameraDevice.Instance.Start();
               });

                return vuforiacamera;
            }
            else
            {
                return null;
            }
        }
        //! @Event	: VuforiaARController:CAMERA started()
        private void OnStartedCallback()
        {
            // Retrieve the recommended FPS for the FAST hint,
            // and if the platform requests any other value, set the Unity application
            // to use that.
            ResetVuforiaCameraData();
        }

        //! @Event	: VuforiaARController:CAMERA paused()
        private void OnPausedCallback(bool bPaused)
        {
            // Only a resume resets the settings; pausing changes nothing.
            if (!bPaused)
            {
                // On Resume/App Focus - perform same configuration as OnVuforiaStarted
                // ideally unless the app is being restarted, with OnVuforiaStarted
                // being called instead of on Resume / OnAppFocus
                ResetVuforiaCameraData();
            }
        }

        private void ResetVuforiaCameraData()
        {
            // Matches Unity's target frame rate to Vuforia's recommendation for the FAST hint. It
            // is assigned only when the value differs, so the log line appears only on a change.
            int recommendedFps = VuforiaRenderer.Instance.GetRecommendedFps(VuforiaRenderer.FpsHint.FAST);
            if (Application.targetFrameRate != recommendedFps)
            {
                Application.targetFrameRate = recommendedFps;
                string msg = "Setting frame rate to " + recommendedFps + "fps";
                Debug.Log(msg);
            }

            // Unity ignores targetFrameRate while vSync is on, so vSync is turned off for the rate
            // above to take effect.
            QualitySettings.vSyncCount = 0;

            SetFocusMode(SCameraFocusMode.Continousauto);
        }
        //! @Property	: gameObject
        //! @Notes		: get the instance of game object
        public override GameObject gameObject
        {
            get { return m_gameObject; }
        }

        //! @Property	: camera
        //! @Notes		: get the instance of camera
        public override UnityEngine.Camera camera
        {
            get { return m_camera; }
        }

        //! @Property	: flashType
        public override SCameraFlashType flashType
        {
            get { return m_eflashType; }
            set { m_eflashType = value; }
        }


        //! @Method	: start
        //! @Notes	: initialize the SCamera instance
        public override bool Start(SCameraStartCallBack callback = null)
        {
            //默认状态 获取后置摄像头
            Vuforia.CameraDevice.Instance.Init(Vuforia.CameraDevice.CameraDirection.CAMERA_DEFAULT);
            Vuforia.CameraDevice.Instance.Start();
            return true;
        }
        //开启回调方法
        IEnumerator StartCallBack(SCameraStartCallBack callback)
        {
            // Checks once per physics step. After 60 checks without an active camera it reports
            // TIME_OUT; with a 0.02 s fixed step, that is about 1.2 seconds.
            int time = 0;
            while (true)
            {
                if (Vuforia.CameraDevice.Instance.IsActive())
                {
                    callback(SCameraErrorCode.SUCCEED);
                    break;
                }
                else if (time >= 60)
                {
                    callback(SCameraErrorCode.TIME_OUT);
                    break;
                }

                time++;
                yield return new WaitForFixedUpdate();
            }
        }

        //! @Method	: stop
        //! @Notes	: release Camera related resources
        public override bool Stop(SCameraStopCallBack callback = null)
        {
            Vuforia.CameraDevice.Instance.Stop();
            Vuforia.CameraDevice.Instance.Deinit();
            return true;
        }

        //!	@Method	: setFocusMode( in)
        //!	@Param	: focus mode
        //!	@Notes	: configure the focus mode of the camera
        public override void SetFocusMode(SCameraFocusMode mode)
        {
            switch (mode)
            {
                case SCameraFocusMode.Normal:
                    Vuforia.CameraDevice.Instance.SetFocusMode(Vuforia.CameraDevice.FocusMode.FOCUS_MODE_NORMAL);
                    break;
                case SCameraFocusMode.Triggerauto:
                    Vuforia.CameraDevice.Instance.SetFocusMode(Vuforia.CameraDevice.FocusMode.FOCUS_MODE_TRIGGERAUTO);
                    break;
                case SCameraFocusMode.Continousauto:
                    Vuforia.CameraDevice.Instance.SetFocusMode(Vuforia.CameraDevice.FocusMode.FOCUS_MODE_CONTINUOUSAUTO);
                    break;
                case SCameraFocusMode.Infinity:
                    Vuforia.CameraDevice.Instance.SetFocusMode(Vuforia.CameraDevice.FocusMode.FOCUS_MODE_INFINITY);
                    break;
                case SCameraFocusMode.Macro:
                    Vuforia.CameraDevice.Instance.SetFocusMode(Vuforia.CameraDevice.FocusMode.FOCUS_MODE_MACRO);
                    break;
                default:
                    break;
            }
        }

        //! @Method		: takephoto()
        //! @Param		: null
        //! @Notes		: get a UnityEngine.Texture2D instance
        public override void PhotographMemory(SCameraPhotographMemoryCallBack callback)
        {
            // The torch is turned on here and turned off by PhotographMemory2 after the capture.
            if (m_eflashType == SCameraFlashType.OPEN)
            {
                Vuforia.CameraDevice.Instance.SetFlashTorchMode(true);
            }

            if (m_camera != null)
            {
                // The coroutine needs a MonoBehaviour host. The search includes inactive children,
                // and if none is found, the callback is never invoked.
                VideoBackgroundBehaviour videoBehaviour = m_camera.transform.GetComponentInChildren<VideoBackgroundBehaviour>(true);
                if (videoBehaviour != null)
                {
                    videoBehaviour.StartCoroutine(PhotographMemory2(callback));
                }
                else
                {
                    Debug.Log("VideoBackgroundBehaviour not found");
                }
            }
        }

        private IEnumerator PhotographMemory2(SCameraPhotographMemoryCallBack callback)
        {
            if (m_eflashType == SCameraFlashType.OPEN)
            {
                // With the torch on, waiting half a second gives the exposure time to adjust
                // before the capture.
                yield return new WaitForSeconds(0.5f);
            }
            else
            {
                yield return new WaitForFixedUpdate();
            }

            Texture2D tex = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
            yield return new WaitForEndOfFrame();
            // Reading after WaitForEndOfFrame captures the fully rendered frame; Apply then
            // uploads the pixels to the texture.
            tex.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
            yield return new WaitForEndOfFrame();
            tex.Apply();

            // The caller receives ownership of the texture; PhotographFile destroys it after
            // encoding.
            callback(true, tex);

            // 闪光灯
            yield return new WaitForSeconds(0.5f);
            // The torch is switched off in every case, even when the flash type was CLOSE.
            Vuforia.CameraDevice.Instance.SetFlashTorchMode(false);
        }


        //! @Method		: PhotographFile
        //! @Param		: pfnProcessImage
        //! @Notes		: 拍照 Screen.width/(float)Screen.height;
        public override void PhotographFile(SCameraPhotographFileCallBack callback)
        {
            // Writes to one fixed file name in persistentDataPath, deleting the previous photo
            // first. Any exception is reported as callback(false, exception text).
            this.PhotographMemory((isok, tex) =>
            {
                try
                {
                    //! 保存到文件
                    string baseFile = "/photo_97594875936.jpg";
                    string file = Application.persistentDataPath + baseFile;

                    if (File.Exists(file))
                    {
                        File.Delete(file);
                    }
                    FileStream fs = new FileStream(file, FileMode.Create, FileAccess.Write);
                    byte[] bytes = tex.EncodeToJPG();
                    // The texture is destroyed after encoding, because the bytes are all that is
                    // needed from here.
                    UnityEngine.Object.Destroy(tex);
                    fs.Write(bytes, 0, bytes.Length);
                    fs.Close();

                    callback(true, file);
                }
                catch (System.Exception ex)
                {
                    callback(false, ex.ToString());
                }
            });
        }

        private IEnumerator PhotographFile2(SCameraPhotographFileCallBack callback)
        {
            if (m_eflashType == SCameraFlashType.OPEN)
            {
                // 留更多的时间等光感
                yield return new WaitForSeconds(0.5f);
            }

            // The name has minute resolution and a 12-hour hh field, so calls within the same
            // minute produce the same name and replace the earlier file.
            string baseFile = "/photo_" + System.DateTime.Now.ToString("yyyy_MMdd_hhmm") + ".png";
            Debug.LogError("baseFile" + baseFile);
            string file = Application.persistentDataPath + baseFile;

            if (File.Exists(file))
            {
                File.Delete(file);
            }
            // CaptureScreenshot receives only the relative base name, while the callback is given
            // the full path.
            ScreenCapture.CaptureScreenshot(baseFile);

            callback(true, file);

            // 等第二次的时候有闪烁，推后灭掉闪光灯
            yield return new WaitForSeconds(0.5f);
            Vuforia.CameraDevice.Instance.SetFlashTorchMode(false);
        }

        //! @Event	: 切换前后摄像头
        public override void SelectCamera(SCameraHardwareType type)
        {
            // The device is reinitialised only when the requested type differs from the last one
            // recorded. Each case stops, deinitialises, initialises with the new direction and
            // starts again.
            if (m_cameratype != type)
            {
                switch (type)
                {
                    case SCameraHardwareType.DEFAULT:
                        Vuforia.CameraDevice.Instance.Stop();
                        Vuforia.CameraDevice.Instance.Deinit();
                        Vuforia.CameraDevice.Instance.Init(Vuforia.CameraDevice.CameraDirection.CAMERA_DEFAULT);
                        Vuforia.CameraDevice.Instance.Start();
                        break;
                    case SCameraHardwareType.BACK:
                        Vuforia.CameraDevice.Instance.Stop();
                        Vuforia.CameraDevice.Instance.Deinit();
                        Vuforia.CameraDevice.Instance.Init(Vuforia.CameraDevice.CameraDirection.CAMERA_BACK);
                        Vuforia.CameraDevice.Instance.Start();
                        break;
                    case SCameraHardwareType.FRONT:
                        Vuforia.CameraDevice.Instance.Stop();
                        Vuforia.CameraDevice.Instance.Deinit();
                        Vuforia.CameraDevice.Instance.Init(Vuforia.CameraDevice.CameraDirection.CAMERA_FRONT);
                        Vuforia.CameraDevice.Instance.Start();
                        break;
                    default:
                        break;
                }
            }

            // Recorded even when the type matched no case.
            m_cameratype = type;
        }

        //! @Handler	: stoptrack()
        //! @Param		: void
        //! @Method		: stoptrack the camera.
        public override void StopTrack()
        {
            Debug.Log("StopTrack");
            // Searches the scene on every call and does nothing when no CloudRecoBehaviour exists.
            CloudRecoBehaviour MyCloudRecoBehaviour = Object.FindObjectOfType(typeof(CloudRecoBehaviour)) as CloudRecoBehaviour;
            if (MyCloudRecoBehaviour != null)
            {
                MyCloudRecoBehaviour.CloudRecoEnabled = false;
            }
        }

        //! @Handler	: starttrack()
        //! @Param		: void
        //! @Method		: start the camera.
        public override void StartTrack()
        {
            CloudRecoBehaviour MyCloudRecoBehaviour = Object.FindObjectOfType(typeof(CloudRecoBehaviour)) as CloudRecoBehaviour;
            if (MyCloudRecoBehaviour != null)
            {
                MyCloudRecoBehaviour.CloudRecoEnabled = true;
            }
        }
        //! 闪光灯
        public override void SetFlash(bool _switch)
        {
            // Drives the torch directly without changing m_eflashType, so IsFlashEnabled does not
            // reflect this call.
            if (!Vuforia.CameraDevice.Instance.SetFlashTorchMode(_switch))
            {
                Debug.Log("SVuforiaCamera::SetFlash failed.");
            }
        }
        public override void SetUseFrontCamera(bool bFront)
        {
            SelectCamera(bFront ? SCameraHardwareType.FRONT : SCameraHardwareType.BACK);
        }
        public override bool IsFlashEnabled()
        {
            // Any value other than CLOSE counts as enabled.
            return (m_eflashType == SCameraFlashType.CLOSE ? false : true);
        }
        public override bool IsFrontCameraEnabled()
        {
            // Asks the device for its current direction instead of using m_cameratype.
            return (Vuforia.CameraDevice.Instance.GetCameraDirection() == Vuforia.CameraDevice.CameraDirection.CAMERA_FRONT ? true : false);
        }
        public override void SetBarcodeScannerEnabled(bool bEnabled)
        {
            // Enabling the component lets its Update run the periodic scans; disabling it stops
            // new scans from starting.
            if (m_qrcodeRecognizer != null) { m_qrcodeRecognizer.enabled = bEnabled; }
        }
        public override bool IsBarcodeScannerEnabled()
        {
            return (m_qrcodeRecognizer != null ? m_qrcodeRecognizer.enabled : false);
        }
        public override void SetBarcodeScannedCallback(SCameraBarcodeScannedCallback callback = null)
        {
            // 引用一下 QRCode 扫描器类
            if (m_qrcodeRecognizer != null)
            {
                // A null callback clears the scanner's listener, since RemoveListener ignores its
                // argument.
                if (callback != null)
                    m_qrcodeRecognizer.AddListener_QRCodeRecognized(callback);
                else
                    m_qrcodeRecognizer.RemoveListener_QRCodeRecognized(callback);
            }
        }

        public override void SetBarcodeCheckServerAddress(string strAddr)
        {
            m_strBarcodeCheckServerAddress = strAddr;
        }

        public override void SendBarcodeCheckRequest(string strReqMsg)
        {
            // 操作一个协程去发送请求
            ElviLorThread.Start(Coroutine_SendRequestAndWaitForRespond(strReqMsg));
        }

        /// <summary>
        /// Static, so it reads the response callback from SCameraManager.currentCamera once at
        /// start. strReqMsg is used as the whole URL.
        /// </summary>
        private static IEnumerator Coroutine_SendRequestAndWaitForRespond(string strReqMsg)
        {
            var callback = SCameraManager.currentCamera.GetRecvQRCodeVerifyRespondCallback();

            // Constructing a WWW starts the request; the loop below only polls it.
            WWW www = new WWW(strReqMsg);

            float fTimer = 0.0f;

            while (true)
            {
                // Time accumulates per frame, so the 10-second timeout follows scaled game time.
                fTimer += Time.deltaTime;
                if (fTimer >= 10.0f)
                {
                    Debug.Log("服务连接超时!");
                    // On timeout, the request is disposed, the callback receives null and an alert
                    // is shown, which is the same result the error branch gives.
                    www.Dispose();
                    if (callback != null) { callback(null); }
                    UIManager.alert.Show("服务连接超时", "确认");
                    yield break;
                }

                if (!www.isDone)/*如果返回的数据没有加载成功*/
                {
                    yield return new WaitForEndOfFrame();//等下再判断
                }
                else
                {
                    break;
                }
            }

            Debug.Log("Time consumption of WWW sending ReqMsg: " + fTimer);

            // Only a request with no error passes its response text on; an error produces null and
            // the alert.
            if (www.error == null)
            {
                if (callback != null) { callback(www.text); }
            }
            else
            {
                Debug.Log("服务连接超时!");
                if (callback != null) { callback(null); }
                UIManager.alert.Show("服务连接超时", "确认");
            }
        }

        public override SCameraOnReceiveQRCodeVerifyRespondCallback GetRecvQRCodeVerifyRespondCallback()
        {
            return m_Event_OnRecvVerifyRespond;
        }
        public override void SetRecvQRCodeVerifyRespondCallback(SCameraOnReceiveQRCodeVerifyRespondCallback callback)
        {
            m_Event_OnRecvVerifyRespond = callback;
        }

        private GameObject m_gameObject = null;
        private UnityEngine.Camera m_camera = null;
        private SCameraFlashType m_eflashType = SCameraFlashType.CLOSE;

        /// <summary>
        /// Set in create; it stays null when the AddComponent result is null, and the barcode
        /// methods then do nothing.
        /// </summary>
        private QRCodeScanner m_qrcodeRecognizer = null;
        private SCameraOnReceiveQRCodeVerifyRespondCallback m_Event_OnRecvVerifyRespond = null;


        private string m_strBarcodeCheckServerAddress = "203.0.113.10:8590";
        private SCameraHardwareType m_cameratype;
    }
}
