using UnityEngine;
public class IMS_FlyMany : ItemStoryManagerStateController
{
    // Use this for initialization
    public override void startState()
    {
        // The many-photo action lives only as long as this state; endState removes both.
        // The wand, its camp and the camp's move are what StartAction gathers with.
        if (GetComponent<MoveToMagicWand>() == null) gameObject.AddComponent<MoveToMagicWand>();
        if (GetComponent<moveToMagicWandListCamp>() == null) gameObject.AddComponent<moveToMagicWandListCamp>();
        if (GetComponent<moveToMagicWandList>() == null) gameObject.AddComponent<moveToMagicWandList>();
        ActionFlyManyPhoto _ActionFlyManyPhoto = gameObject.AddComponent<ActionFlyManyPhoto>();
        _ActionFlyManyPhoto.StartAction();
    }

    public override void endState()
    {
        Destroy(GetComponent<IMS_FlyMany>());

        Destroy(GetComponent<ActionFlyManyPhoto>());
    }
}
