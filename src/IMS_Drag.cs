/*
 * Manager state that does nothing on start; ending it removes its own component.
 */
using UnityEngine;
public class IMS_Drag : ItemStoryManagerStateController
{
    // Use this for initialization
    public override void startState()
    {

    }

    public override void endState()
    {
        Destroy(GetComponent<IMS_Drag>());
    }
    public void InitDrag(GameObject obj)
    {

    }
}
