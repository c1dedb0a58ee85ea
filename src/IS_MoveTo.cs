/*
 * A state component that does nothing on start and removes itself on end; ADDitme passes objects
 * to the ActionFlyOnePhoto on the same GameObject.
 */
using UnityEngine;

public class IS_MoveTo : ItemStoryStateConrtoller {
    public override void endState() {
        Destroy(GetComponent<IS_MoveTo>());
    }

    public override void startState() {
    }
    public void ADDitme(GameObject obj) {
        GetComponent<ActionFlyOnePhoto>().AddItem(obj);
    }
}
