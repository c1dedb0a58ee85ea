/*
 * A state component that does nothing on start; its end only removes the component.
 */
using UnityEngine;

public class IS_poto : ItemStoryStateConrtoller {
    public override void endState() {
        Destroy(GetComponent<IS_poto>());
    }

    public override void startState() {
    }
}
