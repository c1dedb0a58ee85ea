/*
 * Manager state for flying out a single photo. Starting adds the wand (only if it is missing) and
 * ActionFlyOnePhoto, AddItem hands a photo to the action, and ending destroys the wand, its
 * object, the action and the state.
 */
using UnityEngine;
//飞出单张照片控制类
public class IMS_FlyOne : ItemStoryManagerStateController
{
    public GameObject objA;
    public override void startState()
    {
        // objA is set only when the wand is added here.
        if (GetComponent<MoveToMagicWand>() == null)
        {
            gameObject.AddComponent<MoveToMagicWand>();
            objA = gameObject.GetComponent<MoveToMagicWand>().Init("a");
        }
        gameObject.AddComponent<ActionFlyOnePhoto>();
    }
    public void AddItem(GameObject obj)
    {
        (obj.transform.parent).gameObject.GetComponent<ItemStory>().SetState<IS_MoveTo>();
        GetComponent<ActionFlyOnePhoto>().AddItem(obj);
        Messenger.Broadcast(SceneEventConfig.EVENT_START_FLY_ONE);
    }
    public override void endState()
    {
        Destroy(GetComponent<MoveToMagicWand>());
        Destroy(objA);
        Destroy(GetComponent<ActionFlyOnePhoto>());
        Destroy(GetComponent<IMS_FlyOne>());
    }
}
