/*
 * After IsMove gives a target, eases the local position toward it every frame by deltaTime times
 * TuodongSpeed; before that it does nothing.
 */
using UnityEngine;

public class ItemMoveUpdate : MonoBehaviour {
    private Vector3 Vpon;
    private bool ismove = false;
    void Start () {
	
	}
	

	void Update () {
        if (ismove) {
            transform.localPosition = Vector3.Lerp(transform.localPosition, Vpon, Time.deltaTime * ItemStoryManager.Instance.gridobj.GetComponent<DsposeData>().TuodongSpeed);
        }
    }

    public void IsMove(Vector3 v) {
        ismove = true;
        Vpon = v;
    }
}
