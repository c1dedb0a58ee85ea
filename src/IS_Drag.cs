/*
 * A state component: on start it destroys any Animator on the item and clears the IsOk flag on the
 * scene's UpdatePhotoRefresh, and on end it removes itself.
 */
using UnityEngine;

public class IS_Drag : ItemStoryStateConrtoller {
    public override void endState() {
        Destroy(GetComponent<IS_Drag>());
    }

    public override void startState() {
        if (gameObject.GetComponent<Animator>()) {
            Destroy(gameObject.GetComponent<Animator>());
        }
        SkySceneManager.Instance.GetComponent<UpdatePhotoRefresh>().IsOk = false;
    }
}
