/*
 * Turns sprite-guide messages into sprite movement. Awake passes a list of Npc_Guide_State ids to
 * RegistSelf. ProcessEvent maps each incoming id to an ElvetManager.NpcSetMove call that carries a
 * move target, the paired ui_Guide_State and a fresh action object. The last handled state is kept
 * in tmpNpc_Guide_State, so an immediate repeat of the same message is dropped; the poke state is
 * exempt. Registered ids without a case, such as NPC_GUIDE_OFFUI, only update the remembered
 * state.
 */
using Lite.Tools;
using EvteTia;
using System;
using UnityEngine;
using UnityEngine.UI;
//管理精灵闲时移动相关
public class ElvetMessaging : NpcBase
{

    /// <summary>
    /// Last state that got past the repeat filter in ProcessEvent. It is written after the switch
    /// and compared with the next message to drop back-to-back duplicates.
    /// </summary>
    private Npc_Guide_State tmpNpc_Guide_State;

    /// <summary>
    /// Each entry is an Npc_Guide_State cast to ushort, the same numeric form that ProcessEvent
    /// switches on and parses back. Ids left out of this list are not passed to RegistSelf.
    /// </summary>
    void Awake()
    {
        //---------------
        msgIds = new ushort[] {
                 (ushort)Npc_Guide_State.NPC_GUIDE_START,//开始
            (ushort)Npc_Guide_State.NPC_GUIDE_OFFUI,//隐藏界面
            (ushort)Npc_Guide_State.NPC_GUIDE_GTRO,//陀螺仪
            (ushort)Npc_Guide_State.NPC_GUIDE_SEARCH,//探测
            (ushort)Npc_Guide_State.NPC_GUIDE_ERECT,//竖起
            (ushort)Npc_Guide_State.NPC_GUIDE_BACK,//提示方向
            (ushort)Npc_Guide_State.NPC_GUIDE_TIMEOUT,//请求超时
            (ushort)Npc_Guide_State.NPC_GUIDE_PHOTOS,//拍照
            (ushort)Npc_Guide_State.NPC_GUIDE_RIGHT,//右
            (ushort)Npc_Guide_State.NPC_GUIDE_LEFT,//左
            (ushort)Npc_Guide_State.NPC_GUIDE_FIND,//寻找精灵
            (ushort)Npc_Guide_State.NPC_GUIDE_GATHER,//收集
            (ushort)Npc_Guide_State.NPC_GUIDE_SHATE,//分享
            (ushort)Npc_Guide_State.NPC_GUIDE_PHOTOOK,//拍照完成
            (ushort)Npc_Guide_State.NPC_DAILY_SEARCH,//直接寻找精灵
            (ushort)Npc_Guide_State.NPC_DAILY_ERECT,//直接竖起精灵
            (ushort)Npc_Guide_State.NPC_DAILY_TAKE,//日常拍照
            (ushort)Npc_Guide_State.NPC_DAILY_SAY,//直接对话
            (ushort)Npc_Guide_State.NPC_UPLOAD_PHOTOOK,//点击拍照
            (ushort)Npc_Guide_State.NPC_UPLOAD_BACK,//上传成功
            (ushort)Npc_Guide_State.NPC_DAILY_BACK,//日常场景回退
            (ushort)Npc_Guide_State.NPC_NATIVE_EVENT,//等待拍照事件
             (ushort)Npc_Guide_State.NPC_DAILY_NAUGHTY//直接戳人
            };
        // msgIds and RegistSelf are inherited, so the list must be complete before this call in
        // Awake.
        RegistSelf(this, msgIds);
    }


    /// <summary>
    /// 获得当前场景状态
    /// </summary>
    /// <param name="_Guide_State">判断状态</param>
    /// <returns></returns>
    private bool IstmpGuide_State(Npc_Guide_State _Guide_State)
    {
        if (tmpNpc_Guide_State == _Guide_State)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Converts the ushort id back to the enum, filters repeats, dispatches on the id, then records
    /// the new state.
    /// </summary>
    public override void ProcessEvent(MsgBase tmpMsg)
    {

        // ToString on the ushort yields decimal digits, and Enum.Parse accepts a numeric string,
        // so an id of 5 parses to the member whose value is 5.
        Npc_Guide_State tmpGuide_state = (Npc_Guide_State)Enum.Parse(typeof(Npc_Guide_State), tmpMsg.msgId.ToString());
        // A message equal to the last handled one is ignored, so a second NPC_GUIDE_LEFT right
        // after the first does not restart the move. NPC_DAILY_NAUGHTY is sent by the poke button
        // in OptionsUiComponent and is let through every time.
        if (tmpNpc_Guide_State == tmpGuide_state)
        {
            if (tmpGuide_state !=Npc_Guide_State.NPC_DAILY_NAUGHTY)
            {

            Debug.Log("tmpNpc_Guide_State========" + tmpNpc_Guide_State);
            return;
            }
        }

        // Each case pairs a move target with a ui_Guide_State and a new action object. The ui
        // states used here are the ids that GuideMessaging registers.
        switch (tmpMsg.msgId)
        {
            //精灵行为
            case (ushort)Npc_Guide_State.NPC_UPLOAD_PHOTOOK://拍照成功
                // The upload pair is crossed. NPC_UPLOAD_PHOTOOK, sent by the photo-done button,
                // pairs with UI_UPLOAD_BACK, and NPC_UPLOAD_BACK pairs with UI_UPLOAD_PHOTOOK.
                ElvetManager.Instance.NpcSetMove(ElveMoveState.middle, ui_Guide_State.UI_UPLOAD_BACK, new SetNpcErect());
                break;
            case (ushort)Npc_Guide_State.NPC_UPLOAD_BACK:
                ElvetManager.Instance.NpcSetMove(ElveMoveState.middle, ui_Guide_State.UI_UPLOAD_PHOTOOK, new SetNpcErect());
                break;
            case (ushort)Npc_Guide_State.NPC_DAILY_NAUGHTY:
                // Poke goes to its own ElvetManager method instead of NpcSetMove and carries no UI
                // state.
                ElvetManager.Instance.Npc_Daily_Naughty();
                break;
            case (ushort)Npc_Guide_State.NPC_DAILY_SAY:
                // ElveMoveState.Null is passed here, so the talk reaction has no move target.
                ElvetManager.Instance.NpcSetMove(ElveMoveState.Null, ui_Guide_State.UI_DAILY_SAY, new SetNpcSay());
                break;
            case (ushort)Npc_Guide_State.NPC_NATIVE_EVENT:
                ElvetManager.Instance.NpcSetMove(ElveMoveState.middle, ui_Guide_State.UI_NATIVE_EVENT, new SetNpcErect());
                break;
            case (ushort)Npc_Guide_State.NPC_DAILY_BACK:
                ElvetManager.Instance.NpcSetMove(ElveMoveState.Back, ui_Guide_State.UI_DAILY_BACK, new SetNpcBack());
                break;
            case (ushort)Npc_Guide_State.NPC_DAILY_TAKE:
                Debug.Log("日常拍照");
                ElvetManager.Instance.NpcSetMove(ElveMoveState.Photos, ui_Guide_State.UI_DAILY_TAKE, new SetNpcPhoto());
                break;
            case (ushort)Npc_Guide_State.NPC_DAILY_SEARCH:
                Debug.Log("日常进入");
                ElvetManager.Instance.NpcSetMove(ElveMoveState.middle, ui_Guide_State.UI_DAILY_SEARCH, new SetNpcErect());
                break;


            case (ushort)Npc_Guide_State.NPC_GUIDE_BACK:
                Debug.Log("fanhui");
                ElvetManager.Instance.NpcSetMove(ElveMoveState.middle, ui_Guide_State.UI_GUIDE_BACK, new SetNpcErect());
                OptionsUiComponent.Instance.SetSignoreButton(false);
                break;
            //-----------------
            case (ushort)Npc_Guide_State.NPC_GUIDE_TIMEOUT://请求超时
                Debug.Log("请求超时");
                ElvetManager.Instance.NpcSetMove(ElveMoveState.middle, ui_Guide_State.UI_GUIDE_TIMEOUT, new SetNpcErect());
                break;
            case (ushort)Npc_Guide_State.NPC_GUIDE_GTRO://陀螺仪
                Debug.Log("陀螺仪");
                ElvetManager.Instance.NpcSetMove(ElveMoveState.middle, ui_Guide_State.UI_GUIDE_GTRO, new SetNpcErect());
                break;
            case (ushort)Npc_Guide_State.NPC_GUIDE_FIND:
                ElvetManager.Instance.NpcSetMove(ElveMoveState.middle, ui_Guide_State.UI_GUIDE_FIND, new SetNpcErect());
                break;
            case (ushort)Npc_Guide_State.NPC_GUIDE_LEFT:
                Debug.Log(" zuo   Left");
                ElvetManager.Instance.NpcSetMove(ElveMoveState.Left, ui_Guide_State.UI_GUIDE_LEFT, new SetNpcLeft());
                OptionsUiComponent.Instance.SetSignoreButton(false);
                break;

            case (ushort)Npc_Guide_State.NPC_GUIDE_START:
                Debug.Log("进场消息");
                ElvetManager.Instance.NpcSetMove(ElveMoveState.middle, ui_Guide_State.UI_GUIDE_START, new SetNpcStart());
                break;
            case (ushort)Npc_Guide_State.NPC_GUIDE_RIGHT:
                Debug.Log("you");
                ElvetManager.Instance.NpcSetMove(ElveMoveState.Right, ui_Guide_State.UI_GUIDE_RIGHT, new SetNpcRight());
                OptionsUiComponent.Instance.SetSignoreButton(false);
                break;
            case (ushort)Npc_Guide_State.NPC_GUIDE_GATHER:
                Debug.Log("收集");
                ElvetManager.Instance.NpcSetMove(ElveMoveState.Gather, ui_Guide_State.UI_GUIDE_GATHER, new SetNpcGather());
                break;
            case (ushort)Npc_Guide_State.NPC_GUIDE_PHOTOS:
                Debug.Log("拍照");
                ElvetManager.Instance.NpcSetMove(ElveMoveState.Photos, ui_Guide_State.UI_GUIDE_PHOTOS, new SetNpcPhoto());
                break;
            case (ushort)Npc_Guide_State.NPC_GUIDE_SHATE:
                Debug.Log("分享");
                ElvetManager.Instance.NpcSetMove(ElveMoveState.Shate, ui_Guide_State.UI_GUIDE_SHATE, new SetNpcShate());
                break;

            case (ushort)Npc_Guide_State.NPC_GUIDE_ERECT:
                Debug.Log("竖起");
                OptionsUiComponent.Instance.SetSignoreButton(false);
                ElvetManager.Instance.NpcSetMove(ElveMoveState.middle, ui_Guide_State.UI_GUIDE_ERECT, new SetNpcErect());
                break;
            case (ushort)Npc_Guide_State.NPC_GUIDE_SEARCH:
                Debug.Log("探测");
                ElvetManager.Instance.NpcSetMove(ElveMoveState.middle, ui_Guide_State.UI_GUIDE_SEARCH, new SetNpcErect());
                break;

        }
        // This runs for registered ids that have no case, too. The duplicate check therefore
        // always compares against the most recent message that passed it.
        tmpNpc_Guide_State = tmpGuide_state;
    }


}
