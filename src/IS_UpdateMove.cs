/*
 * Slides the item from the position it held at start toward a target given by Move, then switches
 * the item to IS_Stay. Ending snaps the item to the target, hands it to DsposeData.SetConrtoller
 * and removes this component.
 */
using UnityEngine;

public class IS_UpdateMove : ItemStoryStateConrtoller {
    private Vector3 Vpon;
    private Vector3 start;
    private float f;
    public override void endState() {
        transform.localPosition = Vpon;
        ItemStoryManager.Instance.gridobj.GetComponent<DsposeData>().SetConrtoller(gameObject);
        Destroy(GetComponent<IS_UpdateMove>());
    }

    public override void startState() {
        start = transform.localPosition;
        f = 0;
    }
    public void Move(Vector3 _Vpon) {
        Vpon = _Vpon;
        // A new target restarts the blend but keeps the original start position.
        f = 0;
    }
    private void Update() {
        transform.localPosition = Vector3.Lerp(start, Vpon, f);
        // The step is per frame, not per second, so a slide takes about 100 frames at any frame
        // rate.
        f += 0.01f;
        if (f >= 1) {
            GetComponent<ItemStory>().SetState<IS_Stay>();
        }
    }
}
