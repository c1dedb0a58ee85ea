using UnityEngine;
using XLua;

namespace Elvilor.Camera
{
    /// <summary>
    /// The device camera as pages and Lua use it: start and stop, focus, flash, front or back,
    /// photographs, and the QR-code scanner with its server check. SCameraManager creates the
    /// implementation (SVuforiaCamera) and keeps the current one.
    /// </summary>
    [LuaCallCSharp]
    public abstract class SCamera
    {
        //! @Property	: the camera's game object
        public abstract GameObject gameObject { get; }

        //! @Property	: the Unity camera that renders the scene
        public abstract UnityEngine.Camera camera { get; }

        //! @Property	: whether photographs are taken with the torch on
        public abstract SCameraFlashType flashType { get; set; }

        public abstract bool Start(SCameraStartCallBack callback = null);
        public abstract bool Stop(SCameraStopCallBack callback = null);

        public abstract void SetFocusMode(SCameraFocusMode mode);

        //! @Method	: takes a picture of the screen into a texture
        public abstract void PhotographMemory(SCameraPhotographMemoryCallBack callback);
        //! @Method	: takes a picture of the screen into a JPEG file
        public abstract void PhotographFile(SCameraPhotographFileCallBack callback);

        public abstract void SelectCamera(SCameraHardwareType type);

        public abstract void StopTrack();
        public abstract void StartTrack();

        public abstract void SetFlash(bool _switch);
        public abstract void SetUseFrontCamera(bool bFront);
        public abstract bool IsFlashEnabled();
        public abstract bool IsFrontCameraEnabled();

        public abstract void SetBarcodeScannerEnabled(bool bEnabled);
        public abstract bool IsBarcodeScannerEnabled();
        public abstract void SetBarcodeScannedCallback(SCameraBarcodeScannedCallback callback = null);

        public abstract void SetBarcodeCheckServerAddress(string strAddr);
        public abstract void SendBarcodeCheckRequest(string strReqMsg);

        public abstract SCameraOnReceiveQRCodeVerifyRespondCallback GetRecvQRCodeVerifyRespondCallback();
        public abstract void SetRecvQRCodeVerifyRespondCallback(SCameraOnReceiveQRCodeVerifyRespondCallback callback);
    }
}
