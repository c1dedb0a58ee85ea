using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// UI管理器：消息区间 3000（ManagerID.UIManager），并按名字登记界面上的物体（UIBehaviour.Awake）。
/// Added by MsgCenter.Awake. (File name: "UiManager.cs" would differ from UIManager.cs only by case, which
/// the build counts as the same file.)
/// </summary>
public class UiManager : ManagerBase
{
    private static UiManager m_Instance = null;
    public static UiManager Instance
    {
        get
        {
            return m_Instance;
        }
    }

    /// <summary>
    /// 界面物体：key 是 父物体名+物体名
    /// </summary>
    private Dictionary<string, GameObject> sonMembers = new Dictionary<string, GameObject>();

    void Awake()
    {
        m_Instance = this;
    }

    public void SendMsg(MsgBase msg)
    {
        // Ids outside this manager's range are handed to MsgCenter.
        if (msg.GetManager() == ManagerID.UIManager)
        {
            ProcessEvent(msg);
        }
        else
        {
            MsgCenter.Instance.SendToMsg(msg);
        }
    }

    /// <summary>
    /// 登记界面物体; a later object under the same key replaces the earlier one.
    /// </summary>
    public void RegistGameObject(string name, GameObject obj)
    {
        sonMembers[name] = obj;
    }

    /// <summary>
    /// 取界面物体; null when nothing was registered under that key.
    /// </summary>
    public GameObject GetGameObject(string name)
    {
        GameObject obj;
        sonMembers.TryGetValue(name, out obj);
        return obj;
    }
}
