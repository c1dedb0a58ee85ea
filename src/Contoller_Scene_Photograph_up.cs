/*
 * Handles SCENE_PHOTOGRAPH_UP by first broadcasting the send-start event and switching
 * ItemStoryManager to the IMS_Photo state. On Android or iPhone it asks the native side to switch
 * camera when SwitchCameraID is 1, then broadcasts the photograph-up event. In both branches, a
 * set isPhotoGraph flag makes it pass a story JSON to ActionPhotographUpload.CreateItem. On mobile
 * that JSON comes from the message's storyJson; elsewhere it comes from the first grid item's
 * story data.
 */
using UnityEngine;
using LitJson;

/// <summary>
/// 拍照完成
/// </summary>
public class Contoller_Scene_Photograph_up : ControllerAbstract
{
    int i ;
	public override void Start()
	{
        Messenger.AddListener<JsonData>(UIEventConfig.SCENE_PHOTOGRAPH_UP, Update);
	}

	public override void End()
	{
        Messenger.RemoveListener<JsonData>(UIEventConfig.SCENE_PHOTOGRAPH_UP, Update);
	}

	void Update(JsonData jd)
	{
        Messenger.Broadcast(SceneEventConfig.EVENT_START_SEND_PHOTO);
        ItemStoryManager.Instance.SetState<IMS_Photo>();
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            if (ElviLor_photo.Instance.SwitchCameraID == 1)
          {
              EvteTia.SkyNativeManager.Instance.Native_Call("Scene_SwitchCamera", "state", "1");
          }
            Messenger.Broadcast(SceneEventConfig.EVENT_START_PHOTOGRAPH_UP);
            if (ItemStoryManager.Instance.isPhotoGraph)
            {
                // The flag is cleared before the item is created, so a repeated message with the
                // flag still false creates nothing.
                ItemStoryManager.Instance.isPhotoGraph = false;
                SkySceneManager.Instance.GuideCanvas.SetActive(true);
                //拍照制作故事
                ItemStoryManager.Instance.GetComponent<ActionPhotographUpload>().CreateItem(jd["storyJson"].ToJson());
            }
        }
        else
        {
            //PC
            var ABCList = ItemStoryManager.Instance.gridobj.GetComponent<DsposeData>().GetgridABC(0);
            //拍照制作故事
            if (ItemStoryManager.Instance.isPhotoGraph)
            {
                ItemStoryManager.Instance.isPhotoGraph = false;
                ItemStoryManager.Instance.GetComponent<ActionPhotographUpload>().CreateItem(ABCList[0].Story._datajson);
            }
        }
	}
}
