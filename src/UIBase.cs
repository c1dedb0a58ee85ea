/*
 * UI component base that routes registration and sending through the UiManager singleton; ids must
 * be stored in msgIds for OnDestroy to unregister them.
 */
using UnityEngine;

public class UIBase : MonoBase {


    public ushort[] msgIds;
    public override void ProcessEvent(MsgBase tmpMsg)
    {
    }
    public void RegistSelf(MonoBase mono, params ushort[] msgs)
    {
        UiManager.Instance.RegistMsg(mono, msgs);
    }

    public void UnRegistSelf(MonoBase mono, params ushort[] msgs)
    {
        UiManager.Instance.UnRegistMag(mono, msgs);
    }

    public void SendMsg(MsgBase msg)
    {
        UiManager.Instance.SendMsg(msg);
    }

    private void OnDestroy()
    {
        if (msgIds!=null)
        {
            UnRegistSelf(this, msgIds);
        }
    }
}
