/*
 * Routes messages to manager components through a static singleton. Awake stores the instance and
 * adds UiManager, NpcManager and DistributManager to the same GameObject. SendToMsg then reads
 * each message's ManagerID and passes the message to the matching manager's Instance.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 消息管理类，负责分配全局消息及对其它管理类进行初始化
/// </summary>
public class MsgCenter : MonoBehaviour
{
    /// <summary>
    /// This stays null until Awake runs. If several MsgCenter objects wake, the last one to do so
    /// replaces the earlier ones.
    /// </summary>
    private static MsgCenter m_instance = null;
    public static MsgCenter Instance
    {
        get { return m_instance; }
    }
   
    void Awake()
    {
        m_instance = this;

        // Unity runs an added component's Awake right away on an active object, so these managers
        // get set up here, before any later routing call.
        gameObject.AddComponent<UiManager>();
        gameObject.AddComponent<NpcManager>();
        gameObject.AddComponent<DistributManager>();
        
    }

    public void SendToMsg(MsgBase tmpMsg)
    {
        AnasysisMsg(tmpMsg);
    }

    private void AnasysisMsg(MsgBase tmpMsg)
    {
        //向不同的管理器分发消息
        ManagerID tmpManager = tmpMsg.GetManager();
        // Only the UIManager, NPCManager and DistributManager cases forward the message. Every
        // other ID, and any value without a case, is dropped without an error.
        switch (tmpManager)
        {
            case ManagerID.GameManager:
               
                break;
            case ManagerID.UIManager:
               
                UiManager.Instance.SendMsg(tmpMsg);

                break;
            case ManagerID.AudioManager:
              
                break;
            case ManagerID.NPCManager:

                NpcManager.Instance.SendMsg(tmpMsg);
                
                break;
            case ManagerID.CharactorManager:
                
                break;
            case ManagerID.AssetManaager:
             
                break;
            case ManagerID.NetManager:
              
                break;
            case ManagerID.UIManagerTwo:
               
                break;
            case ManagerID.DistributManager:

                DistributManager.Instance.SendMsg(tmpMsg);

                break;
        }
    }

    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
   
    }
}
