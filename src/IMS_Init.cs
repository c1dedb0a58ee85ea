/*
 * Manager state that does nothing on start and removes itself on end.
 */
using UnityEngine;
public class IMS_Init : ItemStoryManagerStateController
{
    public override void startState()
    {
    }

    public override void endState()
    {
        Destroy(GetComponent<IMS_Init>());
    }
}
