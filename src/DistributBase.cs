/*
 * A message-receiving component that registers, unregisters and sends messages through the
 * DistributManager singleton, and unregisters its msgIds when destroyed.
 */
using UnityEngine;

/// <summary>
/// 分布式处理基类
/// </summary>
public class DistributBase : MonoBase {
    public ushort[] msgIds;

    public override void ProcessEvent(MsgBase tmpMsg)
    {
        Debug.Log("ProcessEvent");
    }

    public void RegistSelf(MonoBase mono, params ushort[] msgs)
    {
        DistributManager.Instance.RegistMsg(mono, msgs);
    }

    public void UnRegistSelf(MonoBase mono, params ushort[] msgs)
    {
        DistributManager.Instance.UnRegistMag(mono, msgs);
    }

    public void SendMsg(MsgBase msg)
    {
        DistributManager.Instance.SendMsg(msg);
    }

    private void OnDestroy()
    {
        // Only ids stored in msgIds are removed here; RegistSelf does not record the ids it
        // registers.
        if (msgIds != null)
        {
            UnRegistSelf(this, msgIds);
        }
    }
}
