/*
 * Routes ui_Guide_State messages to OptionsUiComponent. Awake registers the UI state ids, and
 * ProcessEvent either closes the current panel or selects a new one. For UI_GUIDE_OFFUI, the
 * message's tmpPalyFinish callback goes to AnimFinish and runs once the close completes. Every
 * other id is parsed back into the enum and handed to AllocationGuideState.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

//处理UI消息
public class GuideMessaging : UIBase
{

    private ui_Guide_State tmpGuide_State;

    void Awake()
    {
        msgIds = new ushort[] { (ushort)ui_Guide_State.UI_GUIDE_START ,
                              (ushort)ui_Guide_State.UI_GUIDE_OFFUI
                            , (ushort)ui_Guide_State.UI_GUIDE_IGNORE
            ,(ushort)ui_Guide_State.UI_GUIDE_GTRO,
            (ushort)ui_Guide_State.UI_GUIDE_SEARCH,
             (ushort)ui_Guide_State.UI_GUIDE_BACK,
              (ushort)ui_Guide_State.UI_GUIDE_TIMEOUT,
              (ushort)ui_Guide_State.UI_GUIDE_ERECT,
               (ushort)ui_Guide_State.UI_GUIDE_RIGHT,
                (ushort)ui_Guide_State.UI_GUIDE_LEFT,
                (ushort)ui_Guide_State.UI_GUIDE_FIND,
                (ushort)ui_Guide_State.UI_GUIDE_GATHER,
                (ushort)ui_Guide_State.UI_GUIDE_SHATE,
                (ushort)ui_Guide_State.UI_GUIDE_PHOTOS,

            (ushort)ui_Guide_State.UI_DAILY_SEARCH,
            (ushort)ui_Guide_State.UI_DAILY_ERECT,
            (ushort)ui_Guide_State.UI_DAILY_TAKE,
            (ushort)ui_Guide_State.UI_DAILY_SAY,
            (ushort)ui_Guide_State.UI_UPLOAD_PHOTOOK,
            (ushort)ui_Guide_State.UI_UPLOAD_BACK,
            (ushort)ui_Guide_State.UI_DAILY_BACK,
            (ushort)ui_Guide_State.UI_NATIVE_EVENT

            };

            RegistSelf(this, msgIds);
    }
    public override void ProcessEvent(MsgBase tmpMsg)
    {
        Debug.Log("22222222222");
        // Checked first, so this id never reaches AllocationGuideState, whose OFFUI case is
        // therefore not used from here.
        if (tmpMsg.msgId==(ushort)ui_Guide_State.UI_GUIDE_OFFUI)
        {
            OptionsUiComponent.Instance.AnimFinish(tmpMsg.tmpPalyFinish);
            return;
        }
        Debug.Log("ffffffffffffff");
        // Parsing the decimal text of the ushort id gives the enum member with that numeric value.
        ui_Guide_State tmpGuide_state = (ui_Guide_State)Enum.Parse(typeof(ui_Guide_State), tmpMsg.msgId.ToString());

        OptionsUiComponent.Instance.AllocationGuideState(tmpGuide_state);

    }
}
