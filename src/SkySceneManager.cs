/*
 * Scene-wide singleton that builds the item manager and the AR camera in Awake, then switches
 * between scene modes. setState turns the item leader object, the camera, GPS and camera selection
 * on or off for each mode. Some modes also move ItemStoryManager between its states. The query
 * methods read the stories held by ItemStoryManager and the camera direction: whether a data item
 * exists or is rendering, which side the item nearest the view lies on, and whether the view
 * points down.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using EvteTia;
using SimpleJSON;

public partial class SkySceneManager : MonoBehaviour
{
    private const int FIND_ITEM_LIST_NUM = 100;

    /// <summary>
    /// Set in Awake and null before it; a later Awake replaces it.
    /// </summary>
    private static SkySceneManager instance;

    public bool StartInit = false;
	public bool IsARCamera = false;

    public GameObject TempCamera;

    private GameObject camera;
    private Camera mainCamera;

    public GameObject GuideCanvas;
    private GameObject itemManager;
    private GameObject itemManagerLeader;
    private Find_Item_Config config;
    private UpdateHttp updatehttp;
    public GameObject PathObj;

    /// <summary>
    /// Starts as UN_INIT; open moves it to INIT only from UN_INIT.
    /// </summary>
    private STATE state = STATE.UN_INIT;
    public enum STATE
    {
        CLOSE,
        FIND,
        FIND_UNUSE,
        PHOTOGRAPH,
        WITH_PHOTO,
        UN_INIT,
        INIT
    }

     /// <summary>
     /// Degrees from straight down, used by IsUserAngle.
     /// </summary>
     private readonly float SHOW_PHOTO_ANGLE = 50;
    /// <summary>
    /// 发现物体列表
    /// </summary>
    private List<ItemStory> find_item_list = new List<ItemStory>();
    public static SkySceneManager Instance
    {
        get // property    
        {
            return instance;
        }
    }
 
    void Awake()
    {
        instance = this;
        Init();
    }
    public void Init()
    {
        itemManager = new GameObject();
        itemManager.name = "itemManager";
        itemManager.AddComponent<ItemStoryManager>();
        itemManager.transform.position = Vector3.zero;
        // The unnamed child that setState shows or hides to toggle the items while the manager
        // itself stays active.
        itemManagerLeader = new GameObject();
        itemManagerLeader.transform.SetParent(itemManager.transform);

        // Holds the first active object named Canvas, or null if there is none.
        GuideCanvas = GameObject.Find("Canvas");
        // The AR camera is made here too (as SceneManage.Init makes it); nothing else calls open().
        open();
    }



    public STATE State
    {
        get
        {
            return state;
        }
        // Setting State stores the mode without running any of setState's switching.
        set
        {
            state = value;
        }
    }

    /// <summary>
    /// Requesting the current state does nothing. camera exists from open(), which Init calls.
    /// </summary>
    public void setState(STATE state)
    {
        if (state == this.state)
            return;
        this.state = state;
        switch (state)
        {
            // UN_INIT and INIT only record the new mode.
            case STATE.UN_INIT:
                break;
            case STATE.INIT:
                break;
            // Hides the items, stops the camera and turns GPS off, but leaves the camera object
            // active.
            case STATE.CLOSE:
                itemManagerLeader.SetActive(false);
                SkyCamera.StopCamera();
                GetComponent<SKY_gps>().setGPSSwitch(false);
                break;
            case STATE.FIND:
                itemManagerLeader.SetActive(true);
                camera.SetActive(true);
      
                          
                // During the help or first upload, ItemStoryManager stays in whatever state it
                // holds; otherwise IMS_Init moves on to IMS_Stay.
                if (Distributemessages.Instance.Globalstate != Globalstate.HELPUPLORAD && Distributemessages.Instance.Globalstate != Globalstate.FIRST_UPLOAD)//第一次上传图像行为判断
                {
                    if (ItemStoryManager.Instance.IsState<IMS_Init>())
                    {
                        ItemStoryManager.Instance.SetState<IMS_Stay>();
                    }
                }

                SkySceneManager.Instance.GetComponent<UpdatePhotoRefresh>().IsOk = true;
                // The fly-one action is there only while IMS_FlyOne holds it.
                if (itemManager.GetComponent<ActionFlyOnePhoto>() != null)
                    itemManager.GetComponent<ActionFlyOnePhoto>().enabled = true;
                GetComponent<SKY_gps>().setGPSSwitch(true);
                ElviLor_photo.Instance.SwitchCameraID = 2;
                ElviLor_photo.Instance.Set_SwitchCamera();
                SkyCamera.setFocusAutoMode();

                break;
            // Same as FIND without the ItemStoryManager change, the refresh flag and the fly-one
            // action.
            case STATE.FIND_UNUSE:
                itemManagerLeader.SetActive(true);
                camera.SetActive(true);
                GetComponent<SKY_gps>().setGPSSwitch(true);
                ElviLor_photo.Instance.SwitchCameraID = 2;
                ElviLor_photo.Instance.Set_SwitchCamera();
                SkyCamera.setFocusAutoMode();
                break;
            // Set_SwitchCamera runs with whatever SwitchCameraID is already set, because this case
            // does not assign one.
            case STATE.PHOTOGRAPH:
                itemManagerLeader.SetActive(false);
                ElviLor_photo.Instance.Set_SwitchCamera();
                SkyCamera.setFocusAutoMode();
                camera.SetActive(true);
                GetComponent<SKY_gps>().setGPSSwitch(false);

                break;
            case STATE.WITH_PHOTO:
                itemManagerLeader.SetActive(true);
                ElviLor_photo.Instance.Set_SwitchCamera();
                SkyCamera.setFocusAutoMode();
                camera.SetActive(true);
                // Resets ItemStoryManager to IMS_Init; a later FIND moves it on to IMS_Stay unless
                // an upload is running.
                ItemStoryManager.Instance.SetState<IMS_Init>();
                GetComponent<SKY_gps>().setGPSSwitch(true);
                break;
        }
    }



	public GameObject Camera
	{
		get {return camera;}
	}
	public Camera MainCamera
	{
		get {return mainCamera;} set{mainCamera = value;}
	}

    /// <summary>
    /// 判定陀螺仪是否未修改，即为没有陀螺仪的机版
    /// </summary>
    /// <returns></returns>
    public bool IsGyro()
    {
        // A rotation that is still zero means no gyro update has turned the camera. Unity's
        // Vector3 == allows only a tiny tolerance here.
        if (camera.transform.rotation.eulerAngles == Vector3.zero)
        {
            return false;
        }
        else
        {
            return true;
        }
    }
    /// <summary>
    /// 判定是否有数据物品，
    /// </summary>
    /// <returns></returns>
    public Boolean IsDataItem()
    {
        // True when any story's abc is B or casts to 0; false for no items or when no story
        // matches.
        if (ItemStoryManager.Instance.StoryObject.Count != 0)
        {
            foreach (KeyValuePair<string, ItemStory> item in ItemStoryManager.Instance.StoryObject)
            {
                if ((int)ItemStoryManager.Instance.StoryObject[item.Key].Story.abc == 0 || ItemStoryManager.Instance.StoryObject[item.Key].Story.abc == ABCstate.B)
                {
                    return true;
                }
            }
            return false;
        }
        return false;
    }

    public Int32 IsStoryObjectCount()//获取Item个数
    {
       return ItemStoryManager.Instance.StoryObject.Count;
    }

    /// <summary>
    /// 判爆是否看过图片,看过返回true没有看过返回false
    /// </summary>
    /// <returns></returns>
    public Boolean IsSvreenPhoto()
    {
        foreach (KeyValuePair<string, ItemStory> item in ItemStoryManager.Instance.StoryObject)
        {
            // Uses the same abc filter as IsDataItem and also requires the card's ItemDrag to
            // report that it is rendering.
            if ((int)ItemStoryManager.Instance.StoryObject[item.Key].Story.abc == 0 || ItemStoryManager.Instance.StoryObject[item.Key].Story.abc == ABCstate.B)
            {
                if (ItemStoryManager.Instance.StoryObject[item.Key].cg.GetComponent<ItemDrag>().isRendering)
                {
                    return true;
                }
            }
        }
        return false;
    }
    /// <summary>
    /// 此时最佳地理位置
    /// 1.左边上下
    /// 2.右边上下
    /// </summary>
    /// <returns></returns>
    public int Findphotos()
    {
        // Returns 0 with no items. Otherwise it finds the item nearest the point 10 units ahead of
        // the camera, which creationARcamera placed at the origin. Ties keep the first one found,
        // and an item farther than 9999999 is never picked, leaving p at zero and the result 1.
        if (ItemStoryManager.Instance.StoryObject.Count < 1)
        {
            return 0;
        }
        Vector3 p = Vector3.zero;
        Vector3 cp = Instance.Camera.transform.forward;
        cp *= 10;
        float min_len = 9999999.0f;
        foreach (KeyValuePair<string, ItemStory> item in ItemStoryManager.Instance.StoryObject)
        {
            Vector3 pp = item.Value.transform.position;
            float l = Vector3.Distance(cp, pp);
            if (min_len > l)
            {
                min_len = l;
                p = pp;
            }
        }
        // Example: looking along +z gives cp (0,0,10). An item at (5,0,10) gives a cross product y
        // of −50, so the result is 2; an item at (−5,0,10) gives +50, so the result is 1.
        if (Vector3.Cross(p, cp).y < 0)
        {
            return 2;
        }
        return 1;
    }
    /// <summary>
    /// 判定是否往下看,true往下看false没有
    /// </summary>
    /// <returns></returns>
    public Boolean IsUserAngle()
    {
        // Returns false when forward is within 50° of straight down and true otherwise. Example:
        // 30° below the horizon is 60° from down, so the result is true.
        Vector3 cp = Instance.Camera.transform.forward;
        Vector3 p = new Vector3(0, -1, 0);
        float angle = Vector3.Angle(cp, p);
        if (angle < SHOW_PHOTO_ANGLE)
        {
            return false;
        }
        return true;
    }
    public GameObject IteMmanager
    {
        get { return itemManager; }
        set { itemManager = value; }
    }


    public GameObject ItemManagerLeader
    {
        get { return itemManagerLeader; }
        set { itemManagerLeader = value; }
    }

    public Find_Item_Config Config
    {
        get { return config; }
        set { config = value; }
    }

    public UpdateHttp Updatehttp
    {
        get { return updatehttp; }
        set { updatehttp = value; }
    }

    public List<ItemStory> Find_item_list
    {
        get { return find_item_list; }
        set { find_item_list = value; }
    }
    /// <summary>
    /// Only the first call from UN_INIT does anything. The camera is created here at once instead
    /// of in SkyCameraManager.Start, which later only adds SkyCameraInit.
    /// </summary>
    public void open()
    {
        if (state == STATE.UN_INIT)
        {

            state = STATE.INIT;
            //初始化摄像机
            gameObject.AddComponent<SkyCameraManager>().creationARcamera();
            // mainCamera needs a child named "Camera" on the created camera object.
            camera = gameObject.GetComponent<SkyCameraManager>().CameraAR;
            mainCamera = camera.transform.FindChild("Camera").GetComponent<Camera>();
        }
    }

}
