/*
 * Registers for MsgType.START_SHOW_TEXT when it wakes. ProcessEvent matches that id but does
 * nothing with it.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


public class Startdialogue : UIBase
{
    
    private void Awake()
    {
        msgIds = new ushort[] {
            MsgType.START_SHOW_TEXT,        
        };

        RegistSelf(this, msgIds);
    }

    public override void ProcessEvent(MsgBase tmpMsg)
    {
        switch (tmpMsg.msgId)
        {
            case MsgType.START_SHOW_TEXT:
                break;

        }
    }

}
