/*
 * Subscribes to SCENE_SHOWBLACKWALL and shows UI_ShowBlackWall on each message.
 */
using UnityEngine;
using LitJson;

public class Controller_Scene_ShowBlackWall : ControllerAbstract
{
    public override void Start()
    {
        Messenger.AddListener<JsonData>(UIEventConfig.SCENE_SHOWBLACKWALL, Update);
        // The component is added to UIManager's object only if absent, so one exists before any
        // message reaches Update.
        if (UIManager.Instance.gameObject.GetComponent<UI_ShowBlackWall>() == null)
        {
            UIManager.Instance.gameObject.AddComponent<UI_ShowBlackWall>();
        }
    }

    public override void End()
    {
        Messenger.RemoveListener<JsonData>(UIEventConfig.SCENE_SHOWBLACKWALL, Update);
    }

    void Update(JsonData jd)
    {
        UI_ShowBlackWall.Instance.show();
	}
}
