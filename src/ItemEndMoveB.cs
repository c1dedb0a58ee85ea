/*
 * Finishes a photo's flight on the carrier object that holds its PhotoItem child. While flying,
 * Update turns PhotoItem toward the camera around the vertical axis only. EndMoveEvents broadcasts
 * the end event, stops that turning, opens the photo refresh for 10 and calls DeleteLujing.
 * DeleteLujing registers the item, puts it in IS_Stay in the grid cell at (0, 0), and destroys the
 * path and the carrier.
 */
using UnityEngine;

public class ItemEndMoveB : MonoBehaviour {
    private GameObject liziObj = null;
    public string name;
    /// <summary>
    /// Cleared when the move ends, so Update stops turning PhotoItem.
    /// </summary>
    private bool Isrot = true;

    public void EndMoveEvents() {
        Messenger.Broadcast(SceneEventConfig.EVENT_END_SEND_PHOTO);
        Isrot = false;
        SkySceneManager.Instance.GetComponent<UpdatePhotoRefresh>().OpenRefresh(10f);
        DeleteLujing();
    }

    public void DeleteobjA() {
        Destroy(ItemStoryManager.Instance.tempPhotoObj);
    }
    private void Update() {
        if (Isrot) {
            // LookAt followed by keeping only the yaw lets the photo face the camera without
            // tilting.
            transform.FindChild("PhotoItem").gameObject.transform.LookAt(SkySceneManager.Instance.Camera.transform);
            float IsRo = transform.FindChild("PhotoItem").gameObject.transform.rotation.eulerAngles.y;
            transform.FindChild("PhotoItem").gameObject.transform.rotation = Quaternion.Euler(0, IsRo, 0);
        }
    }
    public void DeleteLujing() {
        // Registers the item under its story nid.
        ItemStoryManager.Instance.StoryObject.Add(transform.FindChild("PhotoItem").gameObject.GetComponent<ItemStory>().Story.nid,
            transform.FindChild("PhotoItem").gameObject.GetComponent<ItemStory>());
        // The Upgrade effect is parented to the photo and destroyed 0.3 seconds later.
        GameObject ThisObject = Instantiate(Resources.Load("Scene/Upgrade")) as GameObject;
        ThisObject.transform.parent = transform.FindChild("PhotoItem").gameObject.transform;
        ThisObject.transform.localPosition = Vector3.zero;
        ThisObject.name = "Upgrade";
        transform.FindChild("PhotoItem").gameObject.GetComponent<ItemStory>().SetState<IS_Stay>();
        transform.FindChild("PhotoItem").gameObject.GetComponent<Animator>().Play("InitState");
        transform.FindChild("PhotoItem").gameObject.GetComponent<ItemStory>().cg.AddComponent<ItemDrag>();
        transform.FindChild("PhotoItem").gameObject.transform.localScale = new Vector3(1, 1, 1);
        GameObject ItemA = transform.FindChild("PhotoItem").gameObject;
        // After this rename FindChild("PhotoItem") no longer finds the item, which is why the
        // later steps use the ItemA reference.
        transform.FindChild("PhotoItem").gameObject.name = "photo";
        ItemA.gameObject.transform.parent = ItemStoryManager.Instance.gridobj.GetComponent<DsposeData>().FindGrid(new Vector2(0, 0)).transform;
        ItemA.gameObject.GetComponent<ItemStory>().cg.transform.FindChild("Buff").gameObject.SetActive(false);
        // Removes one entry queued by IS_PotoMove.startMove: the oldest one, which need not be
        // this item.
        ItemStoryManager.Instance.PhotoItemQueueMove.Dequeue();
        // Uploading starts only when no photo is flying or waiting and the manager is not in
        // IMS_FlyMany.
        if (ItemStoryManager.Instance.PhotoItemQueueMove.Count == 0 && ItemStoryManager.Instance.PhotoItemQueue.Count == 0 && !ItemStoryManager.Instance.IsState<IMS_FlyMany>()) {
            Distributemessages.Instance.PhotographUpload();
        }
        ItemA.GetComponent<ItemStory>().rootObj.GetComponent<AgridConrtoller>().SetItem(ItemA.gameObject, null);
        Destroy(ThisObject, 0.3f);
        // The path and then the carrier are destroyed; the photo survives because it was
        // reparented into the grid above.
        Destroy(GetComponent<SWS.splineMove>().pathContainer.gameObject);
        Destroy(this.gameObject);
    }
}
