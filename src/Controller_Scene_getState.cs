/*
 * Reacts to "Scene_getState" messages from the time Start registers Update until End removes it.
 * Each message carries a state from 0 to 4. Messages are dropped while the global state is START
 * or FIRST_UPLOAD, or while the NPC daily-say guide runs. A message without a state field is
 * logged and dropped. Otherwise the state string is first broadcast as EVENT_SET_SCENE_STATE. The
 * state then picks the SkySceneManager mode and sets ItemStoryManager's state: modes 0 to 2 move
 * it from IMS_Init to IMS_Stay, and the photo modes 3 and 4 force IMS_Init. Modes 1 and 4 also
 * show or hide the guide canvas.
 */
using UnityEngine;
using LitJson;

/// <summary>
/// Controller_Scene_getState 此控制器监控 设置 Scene 设置状态
/// 
///  State 说明 
///  
///  0 //关闭状态
///  1 //AR发现 模式
///  2 //AR发现 无操作 模式
///  3 //拍照模式
///  4 //合影拍照模式
/// </summary>
public class Controller_Scene_getState : ControllerAbstract
{
    public override void Start()
    {
        // Start and End must use the same message name and handler, or the listener stays
        // registered after End.
        Messenger.AddListener<JsonData>("Scene_getState", Update);
    }
    public override void End()
    {
        Messenger.RemoveListener<JsonData>("Scene_getState", Update);
    }

    //值改变时刷新...
    private void Update(JsonData jd)
    {
        // During these phases neither the broadcast nor any scene or item state change happens.
        if ((Globalstate)Distributemessages.Instance.Globalstate== Globalstate.START || Distributemessages.Instance.Globalstate == Globalstate.FIRST_UPLOAD ||Distributemessages.Instance.tmpNpc_Guide_State==Npc_Guide_State.NPC_DAILY_SAY)
        {
            return;
        }
        else
        {
            //这里发现Android 插件 反馈发过来的 是Json型。需要判断插件无数据反馈的情况。
            if (jd["state"] == null)
            {
                // A message rejected here is also not broadcast.
                MSDebug.LogError("设置场景状态时出错。");
                return;
            }
        }

        // Listeners get the raw state text before this controller acts on it, e.g. "3" in photo
        // mode.
        Messenger.Broadcast<string>(SceneEventConfig.EVENT_SET_SCENE_STATE, jd["state"].ToString());

        //逻辑处理 根据自己的功能 处理相应的数据 
        switch (jd["state"].ToString())
        {
            // Closed: an item manager in IMS_Init moves to IMS_Stay, and any other item state is
            // left as it is.
            case "0":
                if ((Globalstate)Distributemessages.Instance.Globalstate != Globalstate.START && Distributemessages.Instance.Globalstate != Globalstate.FIRST_UPLOAD)
                {
                    if (ItemStoryManager.Instance.IsState<IMS_Init>())
                    {
                        ItemStoryManager.Instance.SetState<IMS_Stay>();
                    }
                }
                SkySceneManager.Instance.setState(SkySceneManager.STATE.CLOSE);
                break;
            // Find mode: the same IMS_Init to IMS_Stay step as state 0, and the guide canvas is
            // shown if one exists.
            case "1":
                MSDebug.Log("发现模式");
                if ((Globalstate)Distributemessages.Instance.Globalstate != Globalstate.START && Distributemessages.Instance.Globalstate != Globalstate.FIRST_UPLOAD)
                {
                    if (ItemStoryManager.Instance.IsState<IMS_Init>())     
                    {
                        ItemStoryManager.Instance.SetState<IMS_Stay>();
                    }
                    if (SkySceneManager.Instance.GuideCanvas != null)
                    {
                        SkySceneManager.Instance.GuideCanvas.SetActive(true);
                    }
                }
                SkySceneManager.Instance.setState(SkySceneManager.STATE.FIND);
                break;
            // Find mode without user action: the same item state step as state 0, with no change
            // to the guide canvas.
            case "2":
                MSDebug.Log("发现无操作模式");
                if ((Globalstate)Distributemessages.Instance.Globalstate == Globalstate.START || Distributemessages.Instance.Globalstate == Globalstate.FIRST_UPLOAD)
                {
                    return;
                }
                if (ItemStoryManager.Instance.IsState<IMS_Init>())
                {
                    ItemStoryManager.Instance.SetState<IMS_Stay>();
                }
                SkySceneManager.Instance.setState(SkySceneManager.STATE.FIND_UNUSE);
                break;
            // Photo mode sets IMS_Init whatever the current item state is.
            case "3":
                MSDebug.Log("拍照模式");
                if ((Globalstate)Distributemessages.Instance.Globalstate != Globalstate.START && Distributemessages.Instance.Globalstate != Globalstate.FIRST_UPLOAD)
                {
                    ItemStoryManager.Instance.SetState<IMS_Init>();
                }
                SkySceneManager.Instance.setState(SkySceneManager.STATE.PHOTOGRAPH);
                break;
            // Group photo works like state 3 but also hides the guide canvas that state 1 shows.
            case "4":
                MSDebug.Log("合影拍照模式");
                if ((Globalstate)Distributemessages.Instance.Globalstate != Globalstate.START && Distributemessages.Instance.Globalstate != Globalstate.FIRST_UPLOAD)
                {
                    ItemStoryManager.Instance.SetState<IMS_Init>();
                    if (SkySceneManager.Instance.GuideCanvas != null)
                    {
                        SkySceneManager.Instance.GuideCanvas.SetActive(false);
                    }
                }
                SkySceneManager.Instance.setState(SkySceneManager.STATE.WITH_PHOTO);
                break;
            // Any other value has already been broadcast above but changes no scene or item state.
            default:
                break;
        }
    }
}
