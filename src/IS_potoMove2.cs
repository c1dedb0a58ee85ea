/*
 * Sends the item along a new spline from its current position to a target point. startState adds
 * an ItemPotoMove marker. Init clones PathB, pins its ends, parents the item under a cloned
 * PotoControllerB carrier, and starts the carrier 0.3 seconds later through SetSpline.
 */
using UnityEngine;

public class IS_potoMove2 : ItemStoryStateConrtoller {
    private GameObject t;
    private SWS.splineMove spline;
    public override void endState() {
        Destroy(gameObject.GetComponent<ItemPotoMove>());
        Destroy(gameObject.GetComponent<IS_potoMove2>());
        Destroy(gameObject.GetComponent<ItemPotoMove>());
    }

    public override void startState() {
        gameObject.AddComponent<ItemPotoMove>();

    }
    public void Init(Vector3 ListAobjFormer) {
        GameObject ptthA = Instantiate(Resources.Load("Scene/PathB")) as GameObject;
        ptthA.transform.position = Vector3.zero;
        int PathCount = ptthA.GetComponent<SWS.PathManager>().waypoints.Length;
        // Only the first and last waypoints are moved; the middle ones keep their prefab offsets
        // from a path placed at the origin.
        ptthA.GetComponent<SWS.PathManager>().waypoints[0].gameObject.transform.position = transform.position;
        int da = PathCount - 1;
        ptthA.GetComponent<SWS.PathManager>().waypoints[da].gameObject.transform.position = ListAobjFormer;
        GameObject spObj = Instantiate(Resources.Load("Scene/PotoControllerB")) as GameObject;
        spObj.transform.position = this.transform.position;
        // Zeroing the local position and rotation after reparenting makes the item ride exactly on
        // the carrier.
        transform.parent = spObj.transform;
        transform.localPosition = Vector3.zero;
        transform.localRotation = Quaternion.Euler(Vector3.zero);
        spline = spObj.GetComponent<SWS.splineMove>();
        spline.pathContainer = ptthA.GetComponent<SWS.PathManager>();
        // Invoke finds SetSpline by its name string, so renaming that method breaks the delayed
        // start.
        Invoke("SetSpline", 0.3f);
    }
    public void SetSpline() {
        spline.speed = 8;
        spline.StartMove();
    }
}
