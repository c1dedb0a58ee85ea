/*
 * Handles SCENE_FLYMANYPHOTO according to its string state field.
 */
using UnityEngine;
using LitJson;

public class Controller_Scene_FlyManyPhoto : ControllerAbstract
{
	public override void Start()
	{
        Messenger.AddListener<JsonData>(UIEventConfig.SCENE_FLYMANYPHOTO, Update);
	}

	public override void End()
	{
        Messenger.RemoveListener<JsonData>(UIEventConfig.SCENE_FLYMANYPHOTO, Update);
	}

	void Update(JsonData jd)
	{
        // This check comes before both branches, so while no story objects exist even state "1" is
        // ignored.
        if (ItemStoryManager.Instance.StoryObject.Count == 0)
        {
            return;
        }

        // State "0" enters fly-many: gestures and the guide canvas are hidden and buttons shown,
        // then the start event is broadcast before the IMS_FlyMany state is set.
        if ((string)jd["state"] == "0")
        {
            ItemStoryManager.Instance.Gestures.SetActive(false);
            UIMainPlanManager.Instance.ButtonGameObject.SetActive(true);
            SkySceneManager.Instance.GuideCanvas.SetActive(false);
            Messenger.Broadcast(SceneEventConfig.EVENT_START_FLY_MANY_PHOTO);
            ItemStoryManager.Instance.SetState<IMS_FlyMany>();
        }

        // State "1" restores gestures and the guide canvas and plays temp5 on the hint UI's
        // ButtonGameObject child; any other state value changes nothing.
        if ((string)jd["state"] == "1")
        {
            UIMainPlanManager.Instance.ButtonGameObject.SetActive(true);
            ItemStoryManager.Instance.Gestures.SetActive(true);
            SkySceneManager.Instance.GuideCanvas.SetActive(true);
            Transform one = UIMainPlanManager.Instance.UItishi.transform.FindChild("ButtonGameObject");
            Animator _controll = one.GetComponent<Animator>();
            _controll.Play("temp5");
            
        }
	}
}
