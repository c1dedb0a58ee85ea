/*
 * Idle manager state. Starting restamps the refresh interval, allows refresh again (restarting its
 * waits) and adds one click handler; ending blocks refresh and removes the state.
 */
using UnityEngine;
using EvteTia;

//飞出照片控制类
public class IMS_Stay : ItemStoryManagerStateController
{
    public override void startState()
    {
        SkySceneManager.Instance.GetComponent<UpdatePhotoRefresh>().SetOLDtiem();
        SkySceneManager.Instance.GetComponent<UpdatePhotoRefresh>().IsOk = true;
        if (gameObject.GetComponent<FlyOneEventClick>() == null)
        {
            gameObject.AddComponent<FlyOneEventClick>();
        }
    }

    public override void endState()
    {
        SkySceneManager.Instance.GetComponent<UpdatePhotoRefresh>().IsOk = false;
        Destroy(GetComponent<IMS_Stay>());
    }
}
