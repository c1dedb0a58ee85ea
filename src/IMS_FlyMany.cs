using UnityEngine;
public class IMS_FlyMany : ItemStoryManagerStateController
{
    // Use this for initialization
    public override void startState()
    {
        // The many-photo action lives only as long as this state; endState removes both.
        ActionFlyManyPhoto_1 _ActionFlyManyPhoto = gameObject.AddComponent<ActionFlyManyPhoto_1>();
        _ActionFlyManyPhoto.StartAction();
    }

    public override void endState()
    {
        Destroy(GetComponent<IMS_FlyMany>());

        Destroy(GetComponent<ActionFlyManyPhoto_1>());
    }
}
