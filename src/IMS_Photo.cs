/*
 * Manager state that adds the upload action and a single FlyPhotoEventSlide on start; ending
 * removes only the upload action.
 */
using UnityEngine;
public class IMS_Photo : ItemStoryManagerStateController
{
    public override void startState()
    {
        gameObject.AddComponent<ActionPhotographUpload>();
        if (gameObject.GetComponent<FlyPhotoEventSlide>())
        {

        }
        else
        {
            gameObject.AddComponent<FlyPhotoEventSlide>();
        }
    }

    public override void endState()
    {
        Destroy(GetComponent<ActionPhotographUpload>());
    }
}
