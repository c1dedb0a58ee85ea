/*
 * Manages the photo items of an AR scene and the flows that move them. Items are stored by nid,
 * are placed by LayoutManager, and their data is fetched through LoadDataManager. Touch events and
 * native JSON messages arrive through Messenger listeners, and most handlers act only while the
 * manager state is MANAGER_WAIT. Opening one photo and gathering all photos each follow a chain of
 * move callbacks, UI callbacks and a native round trip, and each chain sets the state back to
 * MANAGER_WAIT when it ends. A coroutine running on PhotoScene ticks once per second and calls
 * Load when its timers run out or the GPS position has moved far enough.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using System.Collections.Generic;
using LitJson;
using UnityEngine.UI;

public class ItemManager
{
    /// <summary>
    /// Places items by ring (DispatachData) and holds their layout slots. It is created with the
    /// root object and owned by this manager.
    /// </summary>
    private LayoutManager m_layout;
    private GameObject m_rootGameobject;
    private LoadDataManager m_LoadDataManager;
    /// <summary>
    /// Parent for items that are taken out of the layout (opened, pinched or being uploaded) and
    /// for the Grab, PhotoConfig and Reflection objects. The constructor sets it before any of
    /// these are created.
    /// </summary>
    private GameObject m_ArCamera;
    /// <summary>
    /// Keyed by nid. AddItmeDicitinary keeps the first item under a key, so a key holds at most one
    /// item.
    /// </summary>
    private Dictionary<string, ItemData> m_itemGameObjectDictinary = new Dictionary<string, ItemData>();
    private PhotoUIMananger m_uiMananger;
    /// <summary>
    /// Gates almost every handler. Click, drag, pinch and long press act only in MANAGER_WAIT, and
    /// every flow that leaves that state sets it back on completion.
    /// </summary>
    private ItemManagerState m_itemManagerState;
    /// <summary>
    /// The item opened by the last click. ClickUIBack reads it when the native side answers, so
    /// only one photo can be open at a time.
    /// </summary>
    private ItemData ClickObject;
    /// <summary>
    /// Orientation code from SetShowObject. Both SetClickImage calls receive it, so the open and
    /// close animations use the same layout.
    /// </summary>
    private int Show;
    /// <summary>
    /// Gather target created by CreateGrab, 10 units in front of the camera. It is visible only
    /// while photos are gathered.
    /// </summary>
    private GameObject FlyMantGrab;
    /// <summary>
    /// Counts the items that have reached the Grab object during a gather. It is reset to 0 when
    /// each gather starts.
    /// </summary>
    private int FlyMantCount;
    /// <summary>
    /// Status text written by EventOnSlide. Nothing in this class reads it.
    /// </summary>
    public string slideTest = "";
    /// <summary>
    /// Status text written by the long-press path. Nothing in this class reads it.
    /// </summary>
    public string LongClick = string.Empty;
    /// <summary>
    /// Item under the current one-finger drag. It is set on every drag event and cleared on End.
    /// </summary>
    private ItemData m_OnDragitemDate;
    /// <summary>
    /// Item under the current two-finger pinch. It is set only on Begin, so later events keep
    /// acting on that same item.
    /// </summary>
    private ItemData m_DragitemDate;
    /// <summary>
    /// Latest position, set by GetGps, by Load, or by the constructor's fixed editor values. Every
    /// Load made by the loop uses it.
    /// </summary>
    public float m_currentN;
    public float m_currentE;
    /// <summary>
    /// Passed to SetHttpUrl on every Load. ForLoad increments it and EndLoad resets it to 1.
    /// </summary>
    public int m_loadCount = 1;
    /// <summary>
    /// Stays true until the loop is first started, either by the first parsed GPS fix or by the
    /// editor path in the constructor.
    /// </summary>
    public bool isOpenLoad = true;
    public bool m_isEventLoadUPdateOpen = false;
    /// <summary>
    /// Seconds left before a forced reload. The initial -1 means the first tick in MANAGER_WAIT
    /// decrements it to -2 and calls Load at once.
    /// </summary>
    public float m_TimeOnUpdate = -1;
    /// <summary>
    /// Seconds before a small GPS move (more than 0.0001) is allowed to trigger a reload.
    /// InitLoadTime sets it to 30.
    /// </summary>
    public float m_TimeOnUpdateTow = 30;
    /// <summary>
    /// Position recorded by the last Load. The loop compares it with the current position to detect
    /// movement.
    /// </summary>
    public float m_UpdateGpsN;
    public float m_UpdateGpsE;
    /// <summary>
    /// Set as soon as LoadUPdate starts, so GetStateScene's "6" case starts no second loop.
    /// </summary>
    private bool isLoadUpdate;
    private Tween UpLoadpos;
    /// <summary>
    /// Created on the PhotoScene object by the first Photograph_up and reused by later uploads.
    /// EventOnSlide forwards slides to it.
    /// </summary>
    private ActionPhotographUpload_3 m_ActionPhotographUpload;
    public GameObject GuideCanvas;
    /// <summary>
    /// 长按射线空白处对应的七牛图片刷新对象
    /// </summary>
    private GameObject m_UpdatePhotoRefreshObject;
    /// <summary>
    /// Degrees between the camera's forward direction and straight down. Below this angle
    /// IsUserAngle returns false.
    /// </summary>
    private readonly float SHOW_PHOTO_ANGLE = 50;
    public ItemManager(GameObject obj)
    {
        // Listeners are registered first, so a reply to the "Load" broadcast sent at the end of
        // MesAdd can reach this instance.
        MesAdd();

        // Must be assigned before CreateUpdatePhotoRefreshObject, which parents its object under
        // the root.
        m_rootGameobject = obj;

        CreateUpdatePhotoRefreshObject();
        // Without a ElviLorManager the root object stands in for the camera.
        try
        {
            m_ArCamera = ElviLorManager.instance.gameObject;
        }
        catch (System.Exception)
        {
            m_ArCamera = obj;
        }
        // The camera reference is set above because CreateReflection, CreateVariableConfig and
        // CreateGrab all parent under m_ArCamera.
        CreateReflection();
        CreateVariableConfig();
        m_itemManagerState = ItemManagerState.MANAGER_WAIT;
        CreateGrab();
        // LayoutManager and PhotoUIMananger both receive the root object. PhotoUIMananger is later
        // reached through PhotoUIMananger.Instance.
        m_layout = new LayoutManager(obj);
        m_LoadDataManager = new LoadDataManager();
        m_uiMananger = new PhotoUIMananger(obj);
        obj.AddComponent<ImageManager2>();
        // In the editor no Scene_GetGPSback message arrives. Fixed coordinates are used instead
        // and the loop starts at once, which is why isOpenLoad is cleared.
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            m_currentN = (float)39.906387;
            m_currentE = (float)116.428110;
            // ItemManager is not a MonoBehaviour, so its coroutines run on PhotoScene.Instance.
            PhotoScene.Instance.StartCoroutine(LoadUPdate());
            isOpenLoad = false;
        }
    }
    /// <summary>
    /// Subscribes ten Messenger handlers, five for touch events and five for native JSON messages.
    /// OnDestroy removes the same ten.
    /// </summary>
    void MesAdd()
    {
        Messenger.AddListener<GameObject, Vector2>("EventClick", EventClick);
        Messenger.AddListener<GameObject, Vector2>("EventLongClick", EventLongClick);
        Messenger.AddListener<GameObject, ElviLorInputEvent.DragState, Vector2, Vector2, Vector3>("EventDrag", EventOnDrag);
        Messenger.AddListener<GameObject, ElviLorInputEvent.DragState, Vector2, Vector2>("EventSlide", EventOnSlide);
        Messenger.AddListener<GameObject, ElviLorInputEvent.DragState, Vector2[], Vector2, float, float>("EventDoubleDrag", OnDoubleDrag);
        Messenger.AddListener<JsonData>("Scene_FlyOnePhoto", ClickCallNativeBack);
        Messenger.AddListener<JsonData>("Scene_FlyManyPhoto", FlyManyPhoto);
        Messenger.AddListener<JsonData>("Scene_Mode", GetStateScene);
        Messenger.AddListener<JsonData>("Scene_GetGPSback", GetGps);
        Messenger.AddListener<JsonData>("Scene_Photograph_up", Photograph_up);
        Messenger.Broadcast("Load");
    }

    /// <summary>
    /// This is a plain class, so Unity never calls this method. The owner must call it to
    /// unsubscribe the handlers and shut down the LoadDataManager.
    /// </summary>
    public void OnDestroy()
    {
        Messenger.RemoveListener<GameObject, Vector2>("EventClick", EventClick);
        Messenger.RemoveListener<GameObject, ElviLorInputEvent.DragState, Vector2, Vector2, Vector3>("EventDrag", EventOnDrag);
        Messenger.RemoveListener<GameObject, ElviLorInputEvent.DragState, Vector2, Vector2>("EventSlide", EventOnSlide);
        Messenger.RemoveListener<GameObject, ElviLorInputEvent.DragState, Vector2[], Vector2, float, float>("EventDoubleDrag", OnDoubleDrag);
        Messenger.RemoveListener<JsonData>("Scene_FlyOnePhoto", ClickCallNativeBack);
        Messenger.RemoveListener<JsonData>("Scene_FlyManyPhoto", FlyManyPhoto);
        Messenger.RemoveListener<JsonData>("Scene_Mode", GetStateScene);
        Messenger.RemoveListener<JsonData>("Scene_GetGPSback", GetGps);
        Messenger.RemoveListener<GameObject, Vector2>("EventLongClick", EventLongClick);
        Messenger.RemoveListener<JsonData>("Scene_Photograph_up", Photograph_up);
        m_LoadDataManager.OnDestroy();
    }

    /// <summary>
    /// A duplicate nid is only logged, and the item already stored stays in place.
    /// </summary>
    public void AddItmeDicitinary(string tmpkey, ItemData tmpItemData)
    {
        if (!m_itemGameObjectDictinary.ContainsKey(tmpkey))
        {
            m_itemGameObjectDictinary.Add(tmpkey, tmpItemData);
        }
        else
        {
            Debug.Log("   you    AddItmeDicitinary ");
        }
    }

    /// <summary>
    /// Calls the item's OnDestroy before dropping the entry. Returns false when the key is absent,
    /// and nothing is destroyed in that case.
    /// </summary>
    public bool RemoveItemDictinary(string tmpkey)
    {
        if (m_itemGameObjectDictinary.ContainsKey(tmpkey))
        {
            m_itemGameObjectDictinary[tmpkey].OnDestroy();
            m_itemGameObjectDictinary.Remove(tmpkey);
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Returns null when no item has this nid.
    /// </summary>
    public ItemData FindItemData(string tmpKey)
    {
        if (m_itemGameObjectDictinary.ContainsKey(tmpKey))
        {
            return m_itemGameObjectDictinary[tmpKey];
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Linear scan over every item comparing the ItemGameObject reference. Returns null when the
    /// object is not an item, for example a touch on empty space.
    /// </summary>
    public ItemData FindGameObject(GameObject tmpObj)
    {
        foreach (KeyValuePair<string, ItemData> target in m_itemGameObjectDictinary)
        {
            if (target.Value.ItemGameObject == tmpObj)
            {
                return target.Value;
            }
        }

        return null;
    }

    public int GetItmeDataObjectCount() { return m_itemGameObjectDictinary.Count; }

    /// <summary>
    /// Returns the live dictionary, so changes made by a caller change the manager's item set.
    /// </summary>
    public Dictionary<string, ItemData> GetItemObjectDict() { return m_itemGameObjectDictinary; }

    public void SetItemManagerState(ItemManagerState tmpState)
    {
        m_itemManagerState = tmpState;
    }

    public ItemManagerState GetItemManagerState()
    {
        return m_itemManagerState;
    }

    /// <summary>
    /// Only a click in MANAGER_WAIT on a known item starts the open flow.
    /// </summary>
    void EventClick(GameObject go, Vector2 position)
    {
        if (m_itemManagerState != ItemManagerState.MANAGER_WAIT)
        {
            return;
        }

        ItemData data = FindGameObject(go);

        if (data != null)
        {
            // MANAGER_CLICK is set before the flow starts, so every further click is ignored until
            // ClickCallNativeMoveBack restores MANAGER_WAIT.
            m_itemManagerState = ItemManagerState.MANAGER_CLICK;
            InitLoadTime();
            ClickFunction(data);
        }
    }

    /// <summary>
    /// First step of opening a photo. It moves the item to (0,0,15) in 1 s, and the move callback
    /// continues at ItemMoveClicKCallBack.
    /// </summary>
    void ClickFunction(ItemData tmpItemData)
    {
        // Ring 3 items cannot be opened. The state is restored at once so later clicks still work.
        if (tmpItemData.Ring == 3)
        {
            m_itemManagerState = ItemManagerState.MANAGER_WAIT;
            return;
        }
        if (tmpItemData.GetItemSate() == ItemState.ITEM_WAIT)
        {
            Messenger.Broadcast("DailyPhotoBack");
            tmpItemData.itemObject.Buff.SetActive(false);
            tmpItemData.itemObject.boderGlow.SetActive(false);
            // The item is parented to the camera while it is open. ClickUIBack puts it back under
            // the root before moving it home.
            tmpItemData.ItemGameObject.transform.SetParent(m_ArCamera.transform);

            ClickObject = tmpItemData;
            tmpItemData.SetItemSate(ItemState.ITEM_CLICK);
            // Automatic look rotation is turned off here and turned back on in
            // ClickCallNativeMoveBack.
            tmpItemData.OffLookRotation(false);
            ElviLorManager.instance.ShowNativeUi(false);

            tmpItemData.ItemRot(new Vector3(0, 180, 0), 0.1f);
            tmpItemData.ItemMove(new Vector3(0, 0, 15f), 1.0f, delegate()
            {
                ItemMoveClicKCallBack(tmpItemData);
            });
        }
        else
        {
            // A photo still moving cannot be opened; the manager waits for the next click.
            m_itemManagerState = ItemManagerState.MANAGER_WAIT;
        }
    }

    /// <summary>
    /// Show is recomputed from the item's size. For example, 1920x1080 gives 1 and 1080x1920 gives
    /// 2.
    /// </summary>
    void ItemMoveClicKCallBack(ItemData tmpItemData)
    {
        Show = SetShowObject(tmpItemData.width, tmpItemData.height);
        PhotoUIMananger.Instance.SetClickImage(true, delegate()
        {
            ClicUICallBack(tmpItemData);
        },
        Show);
    }

    /// <summary>
    /// Sends {"fun":"Scene_FlyOnePhoto","data":{"storyInfo":DataJson,"VectorX":"1","VectorY":"1"}}
    /// to the native side. The native reply arrives as Scene_FlyOnePhoto and is handled by
    /// ClickCallNativeBack.
    /// </summary>
    void ClicUICallBack(ItemData tmpItemData)
    {
        JsonData jd = new JsonData();
        jd["fun"] = "Scene_FlyOnePhoto";

        JsonData storyInfoArray = new JsonData();
        storyInfoArray["storyInfo"] = tmpItemData.DataJson;
        storyInfoArray["VectorX"] = "1";
        storyInfoArray["VectorY"] = "1";

        jd["data"] = storyInfoArray;

        ConnectionManager.instance.SendMessage(ConnectionType.Native, "Scene_FlyOnePhoto", jd);
    }

    /// <summary>
    /// The payload is not read. The close animation uses the Show value stored when the photo was
    /// opened.
    /// </summary>
    public void ClickCallNativeBack(JsonData tmpjsonData)
    {
        PhotoUIMananger.Instance.SetClickImage(false, ClickUIBack, Show);
    }

    /// <summary>
    /// Depends on ClickObject from ClickFunction. The item flies back to its layout spot
    /// ObjectPosition in 1 s.
    /// </summary>
    void ClickUIBack()
    {
        PhotoUIMananger.Instance.ImageOnOff(false);
        ClickObject.ItemGameObject.transform.SetParent(m_rootGameobject.transform);
        ClickObject.ItemMove(ClickObject.ObjectPosition, 1.0f, delegate()
        {
            ClickCallNativeMoveBack(ClickObject);
        });
    }

    /// <summary>
    /// Last step of the open flow. State, look rotation, item angle and native UI are all restored,
    /// and MANAGER_WAIT is set last.
    /// </summary>
    void ClickCallNativeMoveBack(ItemData tmpItemData)
    {
        Messenger.Broadcast("OpenFeatures");
        tmpItemData.OffLookRotation(true);
        tmpItemData.itemObject.SetItemAngle();
        tmpItemData.SetItemSate(ItemState.ITEM_WAIT);
        ElviLorManager.instance.ShowNativeUi(true);
        m_itemManagerState = ItemManagerState.MANAGER_WAIT;
    }

    /// <summary>
    /// The Grab prefab is loaded and parented under the camera, so the gather point follows the
    /// view. It starts hidden.
    /// </summary>
    GameObject CreateGrab()
    {
        Object obj = null;
        obj = Resources.Load("Photo/Grab/Grab");
        FlyMantGrab = (GameObject)Object.Instantiate(obj);
        FlyMantGrab.name = "Grab";
        FlyMantGrab.transform.parent = m_ArCamera.transform;
        FlyMantGrab.transform.localPosition = new Vector3(0, 0, 10);
        FlyMantGrab.SetActive(false);
        return FlyMantGrab;
    }

    /// <summary>
    /// Native message: "state" "0" gathers all items at the Grab object and "1" sends them back.
    /// Any other value does nothing.
    /// </summary>
    public void FlyManyPhoto(JsonData tmpjsonData)
    {

        // Globalstate 0 disables gather, slide, drag, pinch and long-press handling. Without the
        // guide (Distributemessages) nothing is disabled.
        if (Distributemessages.Instance != null && (int)Distributemessages.Instance.Globalstate == 0)
        {
            return;
        }

        if ((string)tmpjsonData["state"] == "0")
        {
            // With no items nothing needs to fly, so the gather message goes to the native side at
            // once. The state is not changed in this case.
            if (m_itemGameObjectDictinary.Count == 0)
            {
                FlyMantGrab.SetActive(true);
                FlyManyUIBack();
                return;
            }
            FlyMantCount = 0;
            ElviLorManager.instance.ShowNativeUi(false);
            InitLoadTime();
            // The gyro is off while photos are gathered and is turned back on by the state "1"
            // branch.
            ElviLorGyroController.instance.EnableGyro(false);

            m_itemManagerState = ItemManagerState.MANAGER_GATHER;
            foreach (KeyValuePair<string, ItemData> target in m_itemGameObjectDictinary)
            {
                target.Value.OffLookRotation(false);
                FlyMantGrab.SetActive(true);
                target.Value.SetItemSate(ItemState.ITEM_GATHER);
                // Every item shrinks to 0.01 and flies to the Grab object in 0.5 s. Each arrival
                // is counted in FlyManyMoveBack.
                target.Value.ItemScale(new Vector3(0.01f, 0.01f, 0.01f), 0.5f);
                target.Value.ItemMove(FlyMantGrab.transform.position, 0.5f, delegate()
                {
                    FlyManyMoveBack(target.Value);
                });
            }
        }
        // Close of a gather. The fly-many UI hides first, and its callback FlyManyCallNativeBack
        // returns the items.
        if ((string)tmpjsonData["state"] == "1")
        {
            ElviLorManager.instance.ShowNativeUi(true);
            ElviLorGyroController.instance.EnableGyro(true);
            PhotoUIMananger.Instance.SetFlyManImage(false, FlyManyCallNativeBack);
        }

    }

    /// <summary>
    /// Shows the gather image after the last item arrives. For example, with 4 items the fourth
    /// callback makes FlyMantCount equal to 4.
    /// </summary>
    void FlyManyMoveBack(ItemData tmpItemData)
    {
        FlyMantCount++;
        if (FlyMantCount == m_itemGameObjectDictinary.Count)
        {
            PhotoUIMananger.Instance.SetFlyManImage(true, delegate()
            {
                FlyManyUIBack();
            });
        }
    }

    /// <summary>
    /// Sends the gather notice with a fixed payload. The native side answers through
    /// Scene_FlyManyPhoto.
    /// </summary>
    void FlyManyUIBack()
    {
        JsonData jd = new JsonData();
        jd["fun"] = "Scene_FlyManyPhoto";

        JsonData dataArray = new JsonData();
        dataArray["array"] = "00000";

        jd["data"] = dataArray;

        Debug.Log("jd  =" + jd.ToJson());
        ConnectionManager.instance.SendMessage(ConnectionType.Native, "Scene_FlyManyPhoto", jd);
    }

    /// <summary>
    /// Reverses the gather. Each item goes back under the root, returns to WAIT with look rotation
    /// on, scales to 1 and moves to ObjectPosition.
    /// </summary>
    public void FlyManyCallNativeBack()
    {
        PhotoUIMananger.Instance.ImageFlyManOff();
        foreach (KeyValuePair<string, ItemData> target in m_itemGameObjectDictinary)
        {
            target.Value.ItemGameObject.transform.SetParent(m_rootGameobject.transform);
            target.Value.OffLookRotation(true);
            target.Value.SetItemSate(ItemState.ITEM_WAIT);
            target.Value.ItemScale(new Vector3(1, 1, 1), 0.5f);
            target.Value.ItemMove(target.Value.ObjectPosition, 0.5f, FlyManyCallNativeMoveBack);
        }
        FlyMantGrab.SetActive(false);
        // MANAGER_WAIT is set right away, before the items arrive. FlyManyCallNativeMoveBack sets
        // it again as each move ends.
        m_itemManagerState = ItemManagerState.MANAGER_WAIT;
    }

    void FlyManyCallNativeMoveBack()
    {
        m_itemManagerState = ItemManagerState.MANAGER_WAIT;
    }

    /// <summary>
    /// Slides matter only during an upload (MANAGET_PHOTOGRAPH). Each slide phase and speed is then
    /// passed to the upload action.
    /// </summary>
    void EventOnSlide(GameObject p_g, ElviLorInputEvent.DragState p_event, Vector2 p_pot, Vector2 p_speed)
    {
        if (Distributemessages.Instance != null && (int)Distributemessages.Instance.Globalstate == 0)
        {
            return;
        }

        slideTest = "滑动触发";
        if (m_itemManagerState == ItemManagerState.MANAGET_PHOTOGRAPH)
        {
            slideTest = "上传触发";
            m_ActionPhotographUpload.ActionOnDrag(p_speed, p_event);
        }
    }

    /// <summary>
    /// One-finger drag of a single item. Begin stops automatic rotation, OnDrag moves the item to
    /// newPos while it is in ITEM_WAIT, and End removes the highlight.
    /// </summary>
    public void EventOnDrag(GameObject obj, ElviLorInputEvent.DragState tmpDragState, Vector2 pos, Vector2
        speed, Vector3 newPos)
    {
        // The item is looked up first, so a drag over empty space ends here before any state
        // check.
        m_OnDragitemDate = FindGameObject(obj);
        if (m_OnDragitemDate == null)
        {
            return;
        }

        if (Distributemessages.Instance != null && (int)Distributemessages.Instance.Globalstate == 0)
        {
            return;
        }
        if (m_itemManagerState == ItemManagerState.MANAGET_PHOTOGRAPH)
        {
            return;
        }
        if (m_itemManagerState != ItemManagerState.MANAGER_WAIT)
        {
            return;
        }
        if (tmpDragState == ElviLorInputEvent.DragState.Begin)
        {
            m_OnDragitemDate.OffAutomaticPotation();

        }
        if (tmpDragState == ElviLorInputEvent.DragState.OnDrag)
        {
            if (m_OnDragitemDate.GetItemSate() != ItemState.ITEM_WAIT)
            {
                return;
            }
            // Dragging counts as activity, so the reload timers restart and no refresh happens
            // under the user's finger.
            InitLoadTime();
            m_OnDragitemDate.itemObject.Buff.SetActive(true);
            m_OnDragitemDate.itemObject.boderGlow.SetActive(true);
            m_OnDragitemDate.itemObject.transform.position = newPos;
        }
        if (m_OnDragitemDate != null && tmpDragState == ElviLorInputEvent.DragState.End)
        {
            m_OnDragitemDate.itemObject.Buff.SetActive(false);
            m_OnDragitemDate.itemObject.boderGlow.SetActive(false);
            m_OnDragitemDate = null;

        }
    }
    /// <summary>
    /// Pinch on an item. Begin parents it to the camera so its local z is its depth in the view,
    /// and End returns it to the root.
    /// </summary>
    void OnDoubleDrag(GameObject go, ElviLorInputEvent.DragState tmpDragState, Vector2[] point, Vector2 deltaPosition, float scal, float angle)
    {
        if (Distributemessages.Instance != null && (int)Distributemessages.Instance.Globalstate == 0)
        {
            return;
        }

        if (m_itemManagerState != ItemManagerState.MANAGER_WAIT)
        {
            return;
        }
        if (tmpDragState == ElviLorInputEvent.DragState.Begin)
        {
            // A Begin on empty space sets the field to null, so the following OnDrag and End
            // events of that gesture are ignored.
            m_DragitemDate = FindGameObject(go);
            if (m_DragitemDate == null)
            {
                return;
            }
            m_DragitemDate.OffAutomaticPotation();
            m_DragitemDate.itemObject.Buff.SetActive(false);
            m_DragitemDate.itemObject.boderGlow.SetActive(false);
            m_DragitemDate.ItemGameObject.transform.SetParent(m_ArCamera.transform);
        }
        else
        {
            if (m_DragitemDate != null)
            {
                if (m_DragitemDate.GetItemSate() != ItemState.ITEM_WAIT)
                {
                    return;
                }
                if (tmpDragState == ElviLorInputEvent.DragState.OnDrag)
                {
                    InitLoadTime();
                    // Each OnDrag event moves the item one unit along the view. A negative scale
                    // pushes it farther while it is under 70 units away, and a positive scale
                    // pulls it closer while it is over 8. Because the check happens before the
                    // step, it can end one unit past a limit, for example 69.5 to 70.5.
                    if (scal < 0)
                    {
                        if (Vector3.Distance(m_ArCamera.transform.position, m_DragitemDate.ItemGameObject.transform.position) < 70)
                            m_DragitemDate.ItemGameObject.transform.localPosition = new Vector3(m_DragitemDate.ItemGameObject.transform.localPosition.x, m_DragitemDate.ItemGameObject.transform.localPosition.y, m_DragitemDate.ItemGameObject.transform.localPosition.z + 1);

                    }
                    else if (scal > 0)
                    {
                        if (Vector3.Distance(m_ArCamera.transform.position, m_DragitemDate.ItemGameObject.transform.position) > 8)
                            m_DragitemDate.ItemGameObject.transform.localPosition = new Vector3(m_DragitemDate.ItemGameObject.transform.localPosition.x, m_DragitemDate.ItemGameObject.transform.localPosition.y, m_DragitemDate.ItemGameObject.transform.localPosition.z - 1);
                    }
                    // Alpha is recomputed from the item's new world position after the depth step.
                    m_DragitemDate.SetAlpha(m_DragitemDate.ItemGameObject.transform.position);
                }
                if (tmpDragState == ElviLorInputEvent.DragState.End)
                {
                    m_DragitemDate.ItemGameObject.transform.SetParent(m_rootGameobject.transform);
                    m_DragitemDate = null;
                }
            }
        }
    }
    /// <summary>
    /// A long press on empty space (go is null) while in MANAGER_WAIT triggers a reload after 0.5
    /// s. While the refresh object is visible, further presses are ignored.
    /// </summary>
    void EventLongClick(GameObject go, Vector2 pos)
    {
        if (Distributemessages.Instance != null && (int)Distributemessages.Instance.Globalstate == 0)
        {
            return;
        }
        if (go != null)
        {
            return;
        }

        if (m_itemManagerState != ItemManagerState.MANAGER_WAIT)
        {
            return;
        }

        if (m_UpdatePhotoRefreshObject.activeSelf)
        {
            return;
        }

        if (m_UpdatePhotoRefreshObject == null)
        {
            return;
        }


        m_isEventLoadUPdateOpen = true;
        m_UpdatePhotoRefreshObject.SetActive(true);
        // The refresh marker is placed at the touch point, 10 units in front of the camera.
        m_UpdatePhotoRefreshObject.transform.position =
           ElviLorManager.instance.camera.ScreenToWorldPoint(new Vector3(pos.x, pos.y, 10));
        m_UpdatePhotoRefreshObject.GetComponent<RefreshObjectTime>().isTime = true;

        PhotoScene.Instance.StartCoroutine(
            EventLoadUPdate(0.5f));
        LongClick = "EventLoadUPdate(0.5f) ";
    }

    /// <summary>
    /// Instantiates the prefab that matches the photo's orientation, named by nid, inactive and
    /// under the root. The item is registered in the dictionary. Unless isPhoto is set, the layout
    /// places it on the given ring.
    /// </summary>
    public ItemData CreateItem(ItemData tmpItemData, int ring, bool isPhoto = false)
    {
        Object obj = null;
        int show = SetShowObject(tmpItemData.width, tmpItemData.height);
        // SetShowObject returns only 1 or 2, so one of the two prefabs is always chosen.
        switch (show)
        {
            case 1:
                obj = Resources.Load("Photo/item/LeftNew1_4");
                break;
            case 2:
                obj = Resources.Load("Photo/item/DownNew1_4");
                break;
        }

        GameObject go = (GameObject)Object.Instantiate(obj);
        go.name = tmpItemData.nid;
        go.SetActive(false);
        go.transform.SetParent(m_rootGameobject.transform);
        tmpItemData.itemObject = go.GetComponent<ItemObject>();
        tmpItemData.ItemGameObject = go;
        AddItmeDicitinary(tmpItemData.nid, tmpItemData);

        if (!isPhoto)
        {
            m_layout.DispatachData(tmpItemData, ring);
        }
        Debug.Log("CreateItem " + tmpItemData.nid + " ring " + ring + " position " + go.transform.localPosition);
        return tmpItemData;
    }

    /// <summary>
    /// Returns a new Substrate instance that has no parent.
    /// </summary>
    GameObject CreateUpPhoto()
    {
        Object obj = Resources.Load("Substrate/Substrate");
        GameObject go = (GameObject)Object.Instantiate(obj);
        return go;
    }

    /// <summary>
    /// Width/height at or above 1 gives 1, otherwise 2. Float division by zero never throws: 100/0
    /// is infinity, which gives 1, and 0/0 is NaN, which gives 2.
    /// </summary>
    public int SetShowObject(float width, float height)
    {
        bool tmpAngle = width / height >= 1 ? true : false;
        if (tmpAngle)
        {
            return 1;
        }
        return 2;
    }

    /// <summary>
    /// Parses the native GPS message. Every field is parsed before anything is stored, so a missing
    /// key or a bad number only logs the exception and leaves the position unchanged.
    /// </summary>
    void GetGps(JsonData jd)
    {
        try
        {
            float GpsN = float.Parse(jd["x"].ToString());
            float GpsE = float.Parse(jd["y"].ToString());

            float GpsA = float.Parse(jd["z"].ToString());
            float LA = float.Parse(jd["LAccuracy"].ToString());
            float HA = float.Parse(jd["HAccuracy"].ToString());
            // Only x and y are kept. The loop reads them every second to decide whether to reload.
            m_currentN = GpsN;
            m_currentE = GpsE;


            // The first successful fix starts the reload loop, once.
            if (isOpenLoad)
            {
                PhotoScene.Instance.StartCoroutine(LoadUPdate());
                isOpenLoad = false;
            }
        }
        catch (System.Exception e)
        {
            Debug.Log(e);
        }

    }

    /// <summary>
    /// Requests data for a position through SetHttpUrl. It records that position as the last-loaded
    /// one and restarts both timers.
    /// </summary>
    public void Load(float GpsN, float GpsE)
    {
        m_TimeOnUpdate = 60;
        m_TimeOnUpdateTow = 30;
        m_currentN = GpsN;
        m_currentE = GpsE;
        m_UpdateGpsE = m_currentE;
        m_UpdateGpsN = m_currentN;
      
        m_LoadDataManager.SetHttpUrl(GpsN, GpsE, m_loadCount);
     
        // During an upload (MANAGET_PHOTOGRAPH) or in MANAGER_PHOTOSTATE, a reload leaves the
        // state alone. Otherwise the manager enters MANAGER_UPDATE, which blocks clicks and drags.
        if (m_itemManagerState != ItemManagerState.MANAGET_PHOTOGRAPH && m_itemManagerState != ItemManagerState.MANAGER_PHOTOSTATE)
        {
            m_itemManagerState = ItemManagerState.MANAGER_UPDATE;
        }
    }

    /// <summary>
    /// Loads again at the same position with m_loadCount increased by one.
    /// </summary>
    public void ForLoad()
    {
        m_loadCount++;
        Load(m_currentN, m_currentE);
    }

    /// <summary>
    /// Zero timers make a retry quick. The next tick in MANAGER_WAIT decrements to -1 and calls
    /// Load about one second later.
    /// </summary>
    public void LoadError()
    {
        m_TimeOnUpdate = 0;
        m_TimeOnUpdateTow = 0;
        m_itemManagerState = ItemManagerState.MANAGER_WAIT;
    }
    public void EndLoad()
    {
        m_loadCount = 1;
    }

    public void InitLoadTime()
    {
        m_TimeOnUpdate = 60;
        m_TimeOnUpdateTow = 30;
    }

    /// <summary>
    /// The long-press reload. After the delay it hides the refresh marker and loads the current
    /// position.
    /// </summary>
    public IEnumerator EventLoadUPdate(float UpdateTime)
    {
        yield return new WaitForSeconds(UpdateTime);
        if (m_UpdatePhotoRefreshObject != null)
            m_UpdatePhotoRefreshObject.SetActive(false);
        Load(m_currentN, m_currentE);
        m_isEventLoadUPdateOpen = false;
        LongClick = "cheng gong ";
    }

    /// <summary>
    /// Runs forever, one tick per second. In MANAGER_PHOTOSTATE and MANAGER_WAIT it counts down and
    /// reloads, and in any other state it only holds the timers at full.
    /// </summary>
    IEnumerator LoadUPdate()
    {
        // A started loop reads as running at once, so GetStateScene and the next GPS fix start no
        // second copy.
        isLoadUpdate = true;
        isOpenLoad = false;
        while (true)
        {
            if (m_itemManagerState == ItemManagerState.MANAGER_PHOTOSTATE)
            {
                m_TimeOnUpdate--;
                m_TimeOnUpdateTow--;
                // Reload triggers, in order: no items (MANAGER_PHOTOSTATE only), 60 s elapsed, a
                // move over 0.0001 after 30 s, and a move over 0.01 at any time. Each Load resets
                // the timers and the recorded position, so at most one Load runs per tick.
                if (GetItmeDataObjectCount() == 0)
                {
                    InitLoadTime();
                    Load(m_currentN, m_currentE);
                }
                if (m_TimeOnUpdate < 0)
                {
                    InitLoadTime();
                    Load(m_currentN, m_currentE);
                }
                // Distance is measured in raw coordinate units. For example, a move of 0.0002
                // reloads once m_TimeOnUpdateTow goes below 0, and a move of 0.02 reloads at the
                // next tick.
                if (Vector2.Distance(new Vector2(m_currentN, m_currentE), new Vector2(m_UpdateGpsN, m_UpdateGpsE)) > 0.0001f && m_TimeOnUpdateTow < 0)
                {
                    InitLoadTime();
                    Load(m_currentN, m_currentE);
                }
                if (Vector2.Distance(new Vector2(m_currentN, m_currentE), new Vector2(m_UpdateGpsN, m_UpdateGpsE)) > 0.01f)
                {
                    InitLoadTime();
                    Load(m_currentN, m_currentE);
                }
                yield return new WaitForSeconds(1);
            }
            else if (m_itemManagerState != ItemManagerState.MANAGER_WAIT)
            {
                // Outside MANAGER_WAIT and MANAGER_PHOTOSTATE, nothing reloads, and the timers
                // restart from full when the manager returns.
                InitLoadTime();
                yield return new WaitForSeconds(1);
            }
            else
            {
                m_TimeOnUpdate--;
                m_TimeOnUpdateTow--;
                if (m_TimeOnUpdate < 0)
                {
                    InitLoadTime();
                    Load(m_currentN, m_currentE);
                }

                if (Vector2.Distance(new Vector2(m_currentN, m_currentE), new Vector2(m_UpdateGpsN, m_UpdateGpsE)) > 0.0001f && m_TimeOnUpdateTow < 0)
                {
                    InitLoadTime();
                    Load(m_currentN, m_currentE);
                }
                if (Vector2.Distance(new Vector2(m_currentN, m_currentE), new Vector2(m_UpdateGpsN, m_UpdateGpsE)) > 0.01f)
                {
                    InitLoadTime();
                    Load(m_currentN, m_currentE);
                }

                yield return new WaitForSeconds(1);
            }

        }
    }

    /// <summary>
    /// 上传返回点进去创建照片
    /// </summary>
    public void Photograph_up(JsonData jd)
    {
        // Creates the just-uploaded photo in front of the camera and hands it to the upload
        // action. Any missing key in storyJson throws out of this handler before the item is
        // created.
        try
        {
            ScenesManager.instance.ShowScene("Goldball", false);
        }
        catch (System.Exception)
        {
            throw;
        }
        Messenger.Broadcast("DailyPhotoBack");
        ItemData tmpItemData = new ItemData();
        JsonData storyJson = (JsonData)jd["storyJson"];
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            // The editor makes the nid unique from Time.time. Elsewhere it comes from
            // storyJson["nid"].
            tmpItemData.nid = "XXX" + Time.time;
        }

        JsonData jdGeo = (JsonData)storyJson["geo"];
        tmpItemData.itemGpsN = double.Parse(jdGeo["latitude"].ToString());
        tmpItemData.itemGpsE = double.Parse(jdGeo["longitude"].ToString());
        tmpItemData.DataJson = storyJson;
        if (Application.platform != RuntimePlatform.WindowsEditor)
        {
            tmpItemData.nid = storyJson["nid"].ToString();
        }
        {
            // Only the first entry of pic_ids is used, for the address, size and image id.
            JsonData picIdJDs = (JsonData)storyJson["pic_ids"][0];
            tmpItemData.ImageHttpsite = picIdJDs["uri"].ToString();
            tmpItemData.width = int.Parse(picIdJDs["width"].ToString());
            tmpItemData.height = int.Parse(picIdJDs["height"].ToString());
            tmpItemData.isPhoto = true;
            tmpItemData.ImageID = ImageManager2.urlToId(picIdJDs["uri"].ToString());
        }
        // isPhoto is true, so the layout does not place this item. It is positioned by hand below.
        CreateItem(tmpItemData, 1, true);

      
        tmpItemData.UpPhotoLoadImage();
        tmpItemData.OffLookRotation(false);

        tmpItemData.DOtVector3 = Vector3.zero;
        tmpItemData.Ring = 1;
        tmpItemData.ItemGameObject.SetActive(true);
        tmpItemData.ItemGameObject.transform.SetParent(m_ArCamera.transform);
        // The photo is placed low in front of the camera, rotated 180 degrees about y and tilted
        // -40 degrees about x.
        tmpItemData.ItemGameObject.transform.localPosition = new Vector3(0, -9, 6.5f);
        tmpItemData.ItemGameObject.transform.localRotation = Quaternion.Euler(new Vector3(-40, 180, 0));
        tmpItemData.itemObject.PhotoFrame.SetActive(true);
        tmpItemData.SetPhotoFrameTextrue();
      
        tmpItemData.SetImage();
        // MANAGET_PHOTOGRAPH sends slides to the upload action. Clicks, drags, pinches and long
        // presses are then ignored, Load keeps the state, and GetStateScene's "1" case does not
        // reset it.
        m_itemManagerState = ItemManagerState.MANAGET_PHOTOGRAPH;
        if (m_ActionPhotographUpload == null)
        {
            m_ActionPhotographUpload = PhotoScene.Instance.gameObject.AddComponent<ActionPhotographUpload_3>(); ;
        }
        m_ActionPhotographUpload.StartPhotographUpload(tmpItemData);
        ElviLorManager.instance.ShowNativeUi(false);
    }

    public void SetActivePhotoUIButton(bool isActive)
    {
        m_uiMananger.photoButton.gameObject.SetActive(isActive);
    }

    public Button GetphotoButton()
    {
        return m_uiMananger.photoButton;
    }

    /// <summary>
    /// Native mode message. "1" returns to MANAGER_WAIT unless an upload is running, "6" starts the
    /// reload loop when none has started, and other values are ignored.
    /// </summary>
    private void GetStateScene(JsonData jd)
    {
        switch (jd["state"].ToString())
        {
            case "1":
                if (m_itemManagerState == ItemManagerState.MANAGET_PHOTOGRAPH)
                {
                    return;
                }
                m_itemManagerState = ItemManagerState.MANAGER_WAIT;
                break;
            case "6":
                // Starts the loop only if none has started yet; one stopped by the scan mode's hide is
                // started again by the next GPS fix.
                if (!isLoadUpdate)
                {
                    PhotoScene.Instance.StartCoroutine(LoadUPdate());
                }

                break;
        }

    }

    /// <summary>
    /// Removes the item's slot from the layout. The dictionary entry stays.
    /// </summary>
    public void LayoutSetSposeDot(ItemData tmpItemData)
    {
        m_layout.DeleteData(tmpItemData);
    }

    public void UPdateClearItem()
    {
        m_layout.ClearDotData();
    }

    public void UPdateItem(ItemData tmpItemData, int ring)
    {
        m_layout.UPdateItem(tmpItemData, ring);
    }

    public Vector3 GetPhotoVector(ItemData tmpItemData)
    {
        return m_layout.GetPhotoVector(tmpItemData);

    }

    /// <summary>
    /// The layout's coroutine runs on PhotoScene because this class cannot start coroutines itself.
    /// </summary>
    public void AppearItem()
    {
        PhotoScene.Instance.StartCoroutine(m_layout.AppearItem());
    }

    public void Error(int ModulesID, string error)
    {
        string ErrorStatus = "模块 " + ModulesID.ToString() + "=" + error;
    }

    /// <summary>
    /// Ignores the payload and rebroadcasts the message as a parameterless Elvet_Controlui event.
    /// </summary>
    void Scene_Controlui(JsonData jd)
    {
        Messenger.Broadcast("Elvet_Controlui");
    }
    public bool IsGyro()
    {
        // A rotation of exactly zero is taken to mean that no gyro data has arrived yet.
        if (m_ArCamera.transform.rotation.eulerAngles == Vector3.zero)//防止陀螺仪数据没有开启！
        {
            return false;
        }
        return true;
    }

    public bool IsDataItem()
    {
        if (GetItmeDataObjectCount() == 0)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// True when at least one item's itemObject reports isRendering, and false when there are no
    /// items.
    /// </summary>
    public bool IsSvreenPhoto()
    {
        if (GetItmeDataObjectCount() == 0)
        {
            return false;
        }

        List<ItemData> tmpLisit = new List<ItemData>(m_itemGameObjectDictinary.Values);
        for (int i = 0; i < tmpLisit.Count; i++)
        {
            if (tmpLisit[i].itemObject.isRendering)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns 0 when there are no items, and otherwise 1 or 2 for which side the nearest photo
    /// lies. Nearness is measured to the point at forward*10 from the world origin.
    /// </summary>
    public int Findphotos()
    {
        if (GetItmeDataObjectCount() < 1)
        {
            return 0;
        }
        Vector3 position = Vector3.zero;
        Vector3 forward = m_ArCamera.transform.forward;
        forward *= 10;
        float distance = 9999999;

        foreach (KeyValuePair<string, ItemData> target in m_itemGameObjectDictinary)
        {
            Vector3 itemposition = target.Value.ItemGameObject.transform.position;
            float tmpDistance = Vector3.Distance(forward, itemposition);
            if (distance > tmpDistance)
            {
                distance = tmpDistance;
                position = itemposition;
            }
        }
        // Sign of the cross product's y. For example, forward (0,0,10) and nearest item (5,0,10)
        // give y = 10*0 - 5*10 = -50, which returns 2.
        float value = Vector3.Cross(position, forward).y;
        if (value < 0)
        {
            //right
            return 2;
        }
        else
        {
            //left
            return 1;
        }
    }

    /// <summary>
    /// Angle between the camera's forward direction and straight down. Looking straight down gives
    /// 0, which returns false, and looking level gives 90, which returns true.
    /// </summary>
    public bool IsUserAngle()
    {
        Vector3 forward = m_ArCamera.transform.forward;
        Vector3 down = new Vector3(0, -1, 0);
        float angle = Vector3.Angle(forward, down);
        if (angle < SHOW_PHOTO_ANGLE)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Instantiates the PhotoConfig prefab under the camera, so it follows the view.
    /// </summary>
    private void CreateVariableConfig()
    {
        Object photoConfig = Resources.Load("Photo/PhotoConfig");
        GameObject photoConfigObject = (GameObject)Object.Instantiate(photoConfig);
        photoConfigObject.name = "PhotoConfig";
        photoConfigObject.transform.SetParent(m_ArCamera.transform);
    }

    /// <summary>
    /// Instantiates the Reflection prefab under the camera, named "Reflection".
    /// </summary>
    private void CreateReflection()
    {
        Object reflection = Resources.Load("Photo/Reflection");
        GameObject photoConfigObject = (GameObject)Object.Instantiate(reflection);
        photoConfigObject.name = "Reflection";
        photoConfigObject.transform.SetParent(m_ArCamera.transform);
    }

    /// <summary>
    /// 长按射线空白处对应的七牛图片刷新
    /// </summary>
    private void CreateUpdatePhotoRefreshObject()
    {
        // Adds the RefreshObjectTime component whose isTime flag EventLongClick sets. The object
        // stays hidden under the root until a long press shows it.
        Object updatePhotoRefreshObject = Resources.Load("Photo/UpdatePhotoRefreshObject");
        m_UpdatePhotoRefreshObject = (GameObject)Object.Instantiate(updatePhotoRefreshObject);
        m_UpdatePhotoRefreshObject.name = "UpdatePhotoRefreshObject";
        m_UpdatePhotoRefreshObject.AddComponent<RefreshObjectTime>();
        m_UpdatePhotoRefreshObject.transform.SetParent(m_rootGameobject.transform);
        m_UpdatePhotoRefreshObject.SetActive(false);
    }
}
