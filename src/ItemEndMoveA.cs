/*
 * Finishes the flight of a new photo along a spline path. xuanzhuan faces the object to the camera
 * and tilts it. Update then eases its local rotation each frame toward the third waypoint's pitch
 * and roll, keeping the camera yaw. EndMoveEvents hands the PhotoItem child to the grid cell at
 * (0,0) with PotoCall as callback, which stops the rotation, notifies the native side and destroys
 * the path and this object.
 */
using UnityEngine;
using EvteTia;
public class ItemEndMoveA : MonoBehaviour {

    /*移动最后的效果整个移动过程*/
    public bool isMoveRontation = false;
    public float speedTime;
    public void EndMoveEvents()
    {
        transform.FindChild("PhotoItem").gameObject.GetComponent<ItemStory>().cg.transform.FindChild("Buff").gameObject.SetActive(true);
        GameObject obj = ItemStoryManager.Instance.gridobj.GetComponent<DsposeData>().FindGrid(new Vector2(0, 0));//获取添加
        transform.FindChild("PhotoItem").gameObject.transform.localScale = new Vector3(1, 1, 1);
        obj.GetComponent<GridItemManager_1>().SetPotoItem(transform.FindChild("PhotoItem").gameObject, new Callback(PotoCall));
    }
    public void xuanzhuan()
    {
        /*结束指示*/
        UIMainPlanManager.Instance.UItishi.GetComponent<Uploadtheprompt>().UItishiOBj[4].SetActive(false);

        /*赋值连续自转*/
        isMoveRontation = true;
        transform.LookAt(SkySceneManager.Instance.Camera.transform);
        ey = transform.rotation.eulerAngles.y;
        // A pitch of 300 degrees equals -60.
        transform.rotation = Quaternion.Euler(300, ey, transform.localRotation.z);
    }

    float ey;
    void Update()
    {
        /*相机自转到终点*/
        if (isMoveRontation)
        {
            Quaternion eq = gameObject.GetComponent<SWS.splineMove>().pathContainer.gameObject.GetComponent<SWS.PathManager>().waypoints[2].localRotation;
            Quaternion localr = Quaternion.Euler(eq.eulerAngles.x, ey, eq.eulerAngles.z);
            // Each frame covers 9% of the remaining turn, so the motion eases in and its speed
            // depends on frame rate.
            transform.localRotation = Quaternion.Lerp(transform.localRotation, localr, 0.09f); ;
        }
    }
    public void PotoCall()
    {
        isMoveRontation = false;
        EvteTia.SkyNativeManager.Instance.Native_Call("Scene_Photograph_up", "storyJson", "1");

        Destroy(gameObject.GetComponent<SWS.splineMove>().pathContainer.gameObject.transform.parent.gameObject);
        Destroy(gameObject);
    }
}
