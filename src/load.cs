/*
 * UI screen that registers for message ids 3001 and 3002 on Awake; GetManager maps both to manager
 * id 3000, since 3001 / 3000 = 1 and 1 * 3000 = 3000.
 */
using UnityEngine;

public class Load : UIBase
{
    void Awake()
    {
        // Kept in msgIds so UIBase's OnDestroy unregisters them.
        msgIds = new ushort[]{ 3001, 3002 };
        RegistSelf(this, msgIds);
    }

    public void ButtonClick2()
    {
        Debug.Log("=========0===111====");
    }
    public void ButtonClick01()
    {
        Debug.Log("=========1=======");
    }

    // Update is called once per frame
    void Update()
    {

    }
    public override void ProcessEvent(MsgBase tmpMsg)
    {
        ushort _msgID = tmpMsg.msgId;

        // Only 3001 is handled; 3002 is received but ignored.
        switch (_msgID)
        {
            case 3001:
                Debug.Log("=========LoadEvent.load=======");
                break;


        }
    }
}
