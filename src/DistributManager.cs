/*
 * A scene singleton manager that handles messages whose id maps to its own manager id, and passes
 * every other message on to MsgCenter.
 */
using UnityEngine;

/// <summary>
/// 分布式管理器
/// </summary>
public class DistributManager : ManagerBase {

    private static DistributManager m_Instance = null;
    public static DistributManager Instance
    {
        get
        {
            return m_Instance;
        }
    }
    /// <summary>
    /// Instance stays null until this Awake runs.
    /// </summary>
    void Awake()
    {
        m_Instance = this;
    }

    public void SendMsg(MsgBase msg)
    {
        if (msg.GetManager() == ManagerID.DistributManager)
        {
            ProcessEvent(msg);
        }
        else
        {
            MsgCenter.Instance.SendToMsg(msg);
        }
    }

}
