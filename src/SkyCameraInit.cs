/*
 * Sends the Scene_Start native call, sets autofocus and removes itself on the first OnGUI call
 * that succeeds. When a call throws, the error is logged and the component stays, so the next
 * OnGUI call tries again.
 */
using UnityEngine;
using EvteTia;
public class SkyCameraInit : MonoBehaviour
{
    void OnGUI()
    {
        try
        {
            EvteTia.SkyNativeManager.Instance.Native_Call("Scene_Start");
            SkyCamera.setFocusAutoMode();
            Destroy(this);
        }
        catch (System.Exception e)
        {
            MSDebug.Log("SkyCameraInit error:" + e.ToString());
        }
    }
}
