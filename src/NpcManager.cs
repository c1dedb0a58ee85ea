/*
 * Hands each message to its NPC listeners when its manager is the NPC range, and otherwise passes
 * it on to MsgCenter.
 */
using UnityEngine;

/// <summary>
/// NPC管理器：消息区间 9000（ManagerID.NPCManager）。Added by MsgCenter.Awake.
/// </summary>
public class NpcManager : ManagerBase
{
    private static NpcManager m_Instance = null;
    public static NpcManager Instance
    {
        get
        {
            // Null until an NpcManager's Awake runs; a later one replaces it.
            return m_Instance;
        }
    }

    void Awake()
    {
        m_Instance = this;
    }

    public void SendMsg(MsgBase msg)
    {
        if (msg.GetManager() == ManagerID.NPCManager)
        {
            ProcessEvent(msg);
        }
        else
        {
            MsgCenter.Instance.SendToMsg(msg);
        }
    }
}
