/*
 * On SCENE_FLYONEPHOTO, shows gestures, buttons and the guide canvas, enables photo refresh and
 * plays temp3 on the hint UI's ButtonGameObject child; the message data is not read.
 */
using UnityEngine;
using LitJson;

public class Controller_Scene_FlyOnePhoto : ControllerAbstract
{
	public override void Start()
	{
        Messenger.AddListener<JsonData>(UIEventConfig.SCENE_FLYONEPHOTO, Update);
    }

	public override void End()
	{
        Messenger.RemoveListener<JsonData>(UIEventConfig.SCENE_FLYONEPHOTO, Update);
	}

	void Update(JsonData jd)
	{
        ItemStoryManager.Instance.Gestures.SetActive(true);
        UIMainPlanManager.Instance.ButtonGameObject.SetActive(true);
        SkySceneManager.Instance.GuideCanvas.SetActive(true);
        // Controller_Scene_NativeButtonID sets this back to false for button ID 3.
        SkySceneManager.Instance.GetComponent<UpdatePhotoRefresh>().IsOk = true;
        
        Transform one = UIMainPlanManager.Instance.UItishi.transform.FindChild("ButtonGameObject");
        
        Animator _controll = one.GetComponent<Animator>();
        _controll.Play("temp3");
   }
}
