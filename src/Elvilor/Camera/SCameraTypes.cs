using UnityEngine;
using XLua;

namespace Elvilor.Camera
{
    //! @Enum	: the kinds of camera SCameraManager can create
    [LuaCallCSharp]
    public enum SCameraType
    {
        VUFORIA
    }

    //! @Enum	: the result a start callback receives
    [LuaCallCSharp]
    public enum SCameraErrorCode
    {
        SUCCEED,
        TIME_OUT
    }

    [LuaCallCSharp]
    public enum SCameraFocusMode
    {
        Normal,
        Triggerauto,
        Continousauto,
        Infinity,
        Macro
    }

    //! @Enum	: whether photographs are taken with the torch on
    [LuaCallCSharp]
    public enum SCameraFlashType
    {
        CLOSE,
        OPEN
    }

    [LuaCallCSharp]
    public enum SCameraHardwareType
    {
        DEFAULT,
        BACK,
        FRONT
    }

    [CSharpCallLua]
    public delegate void SCameraStartCallBack(SCameraErrorCode errorCode);

    [CSharpCallLua]
    public delegate void SCameraStopCallBack(SCameraErrorCode errorCode);

    //! @Param	: bSucceed, the picture of the screen
    [CSharpCallLua]
    public delegate void SCameraPhotographMemoryCallBack(bool bSucceed, Texture2D texture);

    //! @Param	: bSucceed, the path of the written file (or the error text on failure)
    [CSharpCallLua]
    public delegate void SCameraPhotographFileCallBack(bool bSucceed, string strFile);

    //! @Param	: the decoded text, the id of this device
    [CSharpCallLua]
    public delegate void SCameraBarcodeScannedCallback(string strText, string strDeviceID);

    //! @Param	: the reply of the barcode check server, null on time-out or error
    [CSharpCallLua]
    public delegate void SCameraOnReceiveQRCodeVerifyRespondCallback(string strRespond);
}
