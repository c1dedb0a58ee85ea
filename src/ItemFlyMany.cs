/*
 * Each frame, eases this object's position and scale toward those of obj by the fraction
 * MoveShoujiSpeed of the gap; for example 0.1 closes a tenth per frame.
 */
using UnityEngine;

public class ItemFlyMany : MonoBehaviour {
    public GameObject obj;
    void Start() {

    }
    void Update() {
        transform.position = Vector3.Lerp(transform.position, obj.transform.position, ItemStoryManager.Instance.gridobj.GetComponent<DsposeData>().MoveShoujiSpeed);
        transform.localScale = Vector3.Lerp(transform.localScale, obj.transform.localScale, ItemStoryManager.Instance.gridobj.GetComponent<DsposeData>().MoveShoujiSpeed);
    }

}
