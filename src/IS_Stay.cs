/*
 * On start, makes sure the item has an Animator, adding one that uses the Phototemp controller
 * from Resources if none exists; on end, removes itself.
 */
using UnityEngine;

public class IS_Stay : ItemStoryStateConrtoller {
    ActionSwing _as;

    public override void startState() {
        if (GetComponent<Animator>() == null) {
            Animator A = transform.gameObject.AddComponent<Animator>();
            A.runtimeAnimatorController = Resources.Load("Phototemp") as RuntimeAnimatorController;
        }
    }
    public override void endState() {
        Destroy(GetComponent<IS_Stay>());
    }
}
