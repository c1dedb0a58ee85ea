/*
 * A state component with no start behaviour; ending it just removes the component.
 */
using UnityEngine;

public class IS_init : ItemStoryStateConrtoller {
    public override void endState() {
        Destroy(GetComponent<IS_init>());
    }

    public override void startState() {
    }
}
