/*
 * A state component whose start and end both do nothing, so it stays attached after ending.
 */
using UnityEngine;

public class IS_MoveTo2 : ItemStoryStateConrtoller {
    public override void endState() {

    }

    public override void startState() {
    }
}
