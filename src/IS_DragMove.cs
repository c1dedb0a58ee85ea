/*
 * A state component with no start behaviour; ending it only removes this component from the item.
 */
using UnityEngine;

public class IS_DragMove : ItemStoryStateConrtoller {
    public override void endState() {
        Destroy(GetComponent<IS_DragMove>());
    }

    public override void startState() {
    }
}
