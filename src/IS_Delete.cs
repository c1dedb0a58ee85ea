/*
 * A state component: on start it re-enables the Animator and plays the clip named disappearan
 * through ItemAnimation, and on end it removes itself.
 */
using UnityEngine;

public class IS_Delete : ItemStoryStateConrtoller {
    public override void endState() {
        Destroy(GetComponent<IS_Delete>());
    }

    public override void startState() {
        transform.GetComponent<Animator>().enabled = true;
        transform.GetComponent<ItemAnimation>().AnimatotPlay("disappearan");
    }

}
