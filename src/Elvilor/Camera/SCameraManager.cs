using UnityEngine;
using XLua;

namespace Elvilor.Camera
{
    /// <summary>
    /// Creates the device camera of the type asked for and keeps it as the current camera. Its
    /// own object lives across pages and runs the coroutines of the cameras, which are not
    /// MonoBehaviours.
    /// </summary>
    [LuaCallCSharp]
    public class SCameraManager : MonoBehaviour
    {
        private static SCameraManager s_instance = null;
        private static SCamera s_currentCamera = null;

        //! @Property	: the gyro control of the current camera's object; off until Lua turns it on
        public static EvteTia.SkyGyroController gyro = null;

        public static SCameraManager instance
        {
            get
            {
                if (s_instance == null)
                {
                    GameObject go = new GameObject("SCameraManager");
                    DontDestroyOnLoad(go);
                    s_instance = go.AddComponent<SCameraManager>();
                }
                return s_instance;
            }
        }

        //! @Property	: the camera created last (null before the first one)
        public static SCamera currentCamera
        {
            get { return s_currentCamera; }
        }

        public static SCamera GetCurrentSCamera()
        {
            return s_currentCamera;
        }

        //! @Method	: creates a camera of the given type and makes it the current one. Each page
        //!			  creates its own: the previous camera went with the previous page's scene.
        public static SCamera CreateCamera(SCameraType type, SCameraStartCallBack callback)
        {
            switch (type)
            {
                case SCameraType.VUFORIA:
                    s_currentCamera = SVuforiaCamera.create(callback);
                    break;
                default:
                    break;
            }
            if (s_currentCamera != null)
            {
                gyro = s_currentCamera.gameObject.AddComponent<EvteTia.SkyGyroController>();
                gyro.enabled = false;
            }
            return s_currentCamera;
        }

        //! @Method	: sends a barcode check request through the current camera. Its reply goes to the
        //!			  camera's verify-respond callback.
        public static void SendBarcodeCheckRequest(string strReqMsg)
        {
            if (s_currentCamera != null)
            {
                s_currentCamera.SendBarcodeCheckRequest(strReqMsg);
            }
        }
    }
}
