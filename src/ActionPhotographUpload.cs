/*
 * Turns the JSON of a newly taken photo into a photo card held in front of the camera until it is
 * uploaded. CreateItem returns to the photo view, builds a Story from the JSON and gives it the
 * next nid from ItemStoryManager's counter. It then creates the card, hides its "Left" and "Down"
 * children, loads its texture, puts it on a new path controller under the camera and adds it to
 * PhotoItemQueue. ButtonUPg later takes it from that queue. Exceptions inside CreateItem are
 * logged and swallowed, so whatever steps already ran stay in effect.
 */
using DG.Tweening;
using System;
using UnityEngine;

public class ActionPhotographUpload : MonoBehaviour
{
    /// <summary>
    /// Holds only the most recent card; each CreateItem overwrites it, and earlier cards remain
    /// reachable through PhotoItemQueue.
    /// </summary>
    GameObject PhotoItem;
 

    public void CreateItem(string itemID)
    {
        try
        {
            //返回拍照页面
            Distributemessages.Instance.DailyPhotoBack();
            // The grid at Vector2.zero only supplies the GameObject that SetState stores as the
            // card's rootObj.
            GridItemManager_1 gmanger1 = ItemStoryManager.Instance.gridobj.GetComponent<DsposeData>().FindGrid(Vector2.zero).GetComponent<GridItemManager_1>();
            LitJson.JsonData itemdatas = LitJson.JsonMapper.ToObject(itemID);
            Story story = new Story();
            story.setObjectFromJson(itemdatas);
            // The nid is taken before the counter increments: with nidd at 7 the story gets "7"
            // and the counter becomes 8.
            story.nid = ItemStoryManager.Instance.nidd.ToString();
            ItemStoryManager.Instance.nidd++;
            story.abc = ABCstate.A;
            PhotoItem = ItemStoryManager.Instance.ADDStoryToObject(story).gameObject;
            PhotoItem.transform.FindChild("Left").gameObject.SetActive(false);
            PhotoItem.transform.FindChild("Down").gameObject.SetActive(false);
            PhotoItem.GetComponent<Animator>().Stop();
            PhotoItem.GetComponent<ItemStory>().Story = story;
            PhotoItem.name = "PhotoItem";
            // Returning here leaves the card created and renamed and its nid used up, but not
            // queued or shown.
            if (PhotoItem.GetComponent<ItemStory>().cg == null)
            {
                MSDebug.LogError("拍照出错");
                return;
            }
            // downloadTextrue catches its own exceptions, so a failed texture load does not stop
            // the rest of the setup.
            downloadTextrue(story);
          //  状态转换和位置调整 
            SetState(gmanger1.gameObject);
            SetPosition(PhotoItem);
            ItemStoryManager.Instance.PhotoItemQueue.Enqueue(PhotoItem.GetComponent<ItemStory>());
            PhotoItem.SetActive(true);
            OpenUi();
        }
        catch (Exception e)
        {
            MSDebug.LogError(string.Empty + e);
        }
    }
    private void downloadTextrue(Story story) {
        try
        {
            PhotoItem.GetComponent<ItemStory>().PhotoUpdateInfo(story);
        }
        catch (Exception ex) {
            MSDebug.Log("拍照下载出错" + ex.ToString());
        }
        
    }
    void SetState(GameObject gridObj) {
        GameObject pathA= CreateMovePathA();
        PhotoItem.transform.parent = pathA.transform;
        PhotoItem.GetComponent<ItemStory>().setShowObject(true);
        PhotoItem.GetComponent<ItemStory>().SetState<IS_poto>();
        PhotoItem.GetComponent<ItemStory>().cg.transform.FindChild("PhotoFrame").gameObject.SetActive(true);
        PhotoItem.GetComponent<ItemStory>().cg.SetActive(true);
        PhotoItem.GetComponent<ItemStory>().cg.transform.FindChild("PhotoFrame").gameObject.SetActive(true);
        PhotoItem.GetComponent<ItemStory>().cg.transform.FindChild("DownLoad").gameObject.SetActive(false);
        PhotoItem.GetComponent<ItemStory>().rootObj = gridObj;
        PhotoItem.GetComponent<ItemStory>().itemobjstate = Itemstoy_state.ITEMSTOY_HAVE;
        PhotoItem.GetComponent<ItemStory>().nid_ = PhotoItem.GetComponent<ItemStory>().Story.nid;
        PhotoItem.GetComponent<ItemStory>().cg.transform.FindChild("PhotoFrame").GetComponent<photoFrameTextrue>().SetFeame();
    }

    void SetPosition(GameObject obj) {
        PhotoItem.transform.localPosition = Vector3.zero;
        PhotoItem.transform.localRotation = Quaternion.Euler(Vector3.zero);
    }

    /// <summary>
    /// Places both the path and its controller under the camera at (0, -4.5, 16). The controller's
    /// splineMove follows the path's "PathA1" child, and the method returns the controller, not the
    /// path. The catch rethrows the exception unchanged.
    /// </summary>
    GameObject CreateMovePathA( ) {
        try
        {
            GameObject newPathObj = Instantiate(Resources.Load("Scene/PathA")) as GameObject;
            newPathObj.transform.parent = SkySceneManager.Instance.Camera.transform;
            newPathObj.transform.localRotation = Quaternion.Euler(Vector3.zero);
            newPathObj.transform.localPosition = new Vector3(0, -4.5f, 16f);
            GameObject pc = Instantiate(Resources.Load("Scene/PotoControllerA")) as GameObject;
            pc.transform.parent = SkySceneManager.Instance.Camera.transform;
            pc.name = "PotoControllerA";
            pc.GetComponent<SWS.splineMove>().pathContainer = newPathObj.transform.FindChild("PathA1").GetComponent<SWS.PathManager>();
            pc.transform.localPosition = new Vector3(0, -4.5f, 16f);
            pc.transform.localRotation = Quaternion.Euler(new Vector3(300, 180, 0));
            return pc;
        }
        catch (Exception)
        {
            throw;
        }
    }

    void OpenUi()
    {
        UIMainPlanManager.Instance.UItishi.transform.FindChild("ButtonPhotoUP").gameObject.SetActive(true);
        ItemStoryManager.Instance.Gestures.GetComponent<PhotoSwipe>().ishuadong = true;
        // PlayerPrefs.GetInt returns 0 for a missing key, so the upload hint runs Init only until
        // the key has been set to 1.
        if (PlayerPrefs.GetInt("PhotoUpTishi") != 1) {
            UIMainPlanManager.Instance.UItishi.gameObject.GetComponent<Uploadtheprompt>().Init();
            PlayerPrefs.SetInt("PhotoUpTishi",1);
        }
        // Prompt element 4 is shown for every new photo; ButtonUPg hides it again.
        UIMainPlanManager.Instance.UItishi.GetComponent<Uploadtheprompt>().UItishiOBj[4].SetActive(true);
    }

    //提供控制UI上传按钮删除图像功能
    public GameObject GetPhotoItem()
    {
        return PhotoItem;
    }
}
