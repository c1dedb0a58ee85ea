/*
 * Npc component base that registers, unregisters and sends messages through the NpcManager
 * singleton; on destroy it unregisters the ids held in msgIds, if any.
 */
using UnityEngine;

/// <summary>
/// Npc基类
/// </summary>
public class NpcBase : MonoBase
{
    public ushort[] msgIds;

    /// <summary>
    /// Ignores every message unless a subclass overrides it.
    /// </summary>
    public override void ProcessEvent(MsgBase tmpMsg)
    {

    }
    public void RegistSelf(MonoBase mono, params ushort[] msgs)
    {
        NpcManager.Instance.RegistMsg(mono, msgs);
    }
    public void UnRegistSelf(MonoBase mono, params ushort[] msgs)
    {
        NpcManager.Instance.UnRegistMag(mono, msgs);
    }

    public void SendMsg(MsgBase msg)
    {
        NpcManager.Instance.SendMsg(msg);
    }

    private void OnDestroy()
    {
        if (msgIds != null)
        {
            UnRegistSelf(this, msgIds);
        }
    }
}
