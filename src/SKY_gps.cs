/*
 * Starts localization after a 5 s delay and passes the result to UpdateHttp.GpsUpdate.
 * StateGetGps, or setGPSSwitch going from off to on, schedules Timer. On its first run on Android
 * or iOS, Timer sends "Scene_Start" to the native side, and every run calls loca.init with
 * GPSCallback. On success, devices send the GpsN/GpsE fields while other platforms send the
 * point's x and y; on error, guiString becomes "Error".
 */
using EvteTia;
using UnityEngine;

public class SKY_gps : MonoBehaviour
{
    public SkyLocaController loca;
    //localizable point in local ECEF coordinates
    public Vector3Double _point;
    //localizable point in GPS
    public float GpsN,GpsE;
    private bool isStart;
    bool getGPSSwitch = true;
    public string guiString = "x:y:";
    
    // Use this for initialization
    void Start()
    {

    }


    // Update is called once per frame
    void Update()
    {
    }
    /// <summary>
    /// 设置gps
    /// </summary>
    /// <param name="_switch"></param>
    public void setGPSSwitch(bool _switch)
    {
        // Only an off-to-on change schedules Timer; since the switch starts true, a first call
        // with true does nothing but store it.
        if(!getGPSSwitch&&_switch)
        Invoke("Timer",5f);
        getGPSSwitch= _switch;
        
    }
    void OnGUI()
    {
        GUI.skin.label.fontSize = 30;
    }
    public void StateGetGps()
    {
        Invoke("Timer", 5f);
    }

    private void GPSCallback(bool error, Vector3Double point)
    {
       
        if (!error)
        {
            _point = point;
            if (Application.platform == RuntimePlatform.Android|| Application.platform == RuntimePlatform.IPhonePlayer)
            {
                // On devices the public GpsN/GpsE fields are sent, not the returned point, which
                // is only stored in _point.
                SkySceneManager.Instance.GetComponent<UpdateHttp>().GpsUpdate(GpsN, GpsE);
            }
            else
            {
                SkySceneManager.Instance.GetComponent<UpdateHttp>().GpsUpdate((float)point.x, (float)point.y);
            }
        }
        else
        {
            guiString = "Error";

        }
    }

    void Timer()
    {
        // isStart makes "Scene_Start" go out once per component, while loca.init runs on every
        // Timer call.
        if (!isStart)
        {
            if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
            {
                SkyNativeManager.Instance.Native_Call("Scene_Start", new string[0]);
            }
            isStart= true;
        }
            loca.init(GPSCallback);
    }
}
