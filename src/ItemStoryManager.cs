/*
 * Keeps the scene's story cards. It builds card objects from JSON or Story data, indexes them by
 * story nid in StoryObject, and recycles dead cards through QueueItemDie instead of instantiating
 * new ones. loadStory advances a dataState counter one step per call, requesting the newbie, B and
 * C data sets in turn; on the fifth step it broadcasts the count and groups the data.
 * SetItemObjState then applies each story's delete, append or have flag to the cards and refreshes
 * the found list and the grid. The manager's own state machine is a single
 * ItemStoryManagerStateController component that SetState swaps.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using LitJson;
using EvteTia;

/// <summary>
/// 全局物体代理管理器(协同物体FSM)
/// </summary>
public class ItemStoryManager :MonoBehaviour
{
    /// <summary>
    /// initConfig fills the three values; until it is called, the struct holds zeros.
    /// </summary>
    private struct Find_Item_Config
    {
        public int stroy_request;
        public int stroy_new_find;
        public int stroy_shelter;

        public void initConfig()
        {
            stroy_request = 50;
            stroy_new_find = 50;
            stroy_shelter = 1;
        }
    }
    /// <summary>
    /// Upper bound on how many cards SetItemObjState copies into the found list.
    /// </summary>
    private const int FIND_ITEM_LIST_NUM = 100;

    private ItemStoryManagerStateController state;
    public int nidd=1;
    private static ItemStoryManager instance;
    public bool Isuitishi=false;
    public GameObject Gestures;
    public GameObject paizhaoOBJ;
    public GameObject tempPhotoObj;
    public GameObject mouseObj;
    public int[] Max = new int[3];
    
    // photograph 
    public Queue<ItemStory> PhotoItemQueue = new Queue<ItemStory>(); 
    public Queue<ItemStory> PhotoItemQueueMove = new Queue<ItemStory>(); 
    public bool isgrag=false;
    public bool isPhotoGraph=true;
    public bool isPhoto = false;

    
    private Find_Item_Config config;
    
    public List<ItemStory> find_item_list = new List<ItemStory>();
    private List <ItemStory> find_item_listA = new List<ItemStory>();
    private List <ItemStory> find_item_listB = new List<ItemStory>();
    private List <ItemStory> find_item_listC = new List<ItemStory>(); 

    private EvteTia.SkyLocaController loca;

    public GameObject Gridobj;
    private int tempcount=0;
    /// <summary>
    /// Step counter for loadStory; 1 is idle, and each call moves it on.
    /// </summary>
    private int dataState = 1;
    private bool IsGridobj=true;

    private GameObject itemManager;
    /// <summary>
    /// 漂流瓶的管理器
    /// </summary>
    private GameObject itemManagerLeader;

    public static ItemStoryManager Instance { get { return instance; } }
    private void Awake()
    {
        // IteMmanager starts as this object, which ActionFlyManyPhoto uses to fetch the wand
        // components. The grid is parented under the manager.
        instance = this;
        itemManager = gameObject;
        Gridobj = Instantiate(Resources.Load("grideditor/grid")) as GameObject;
        Gridobj.transform.parent = transform;
        this.gameObject.AddComponent<ActionPhotograph>();
        GameObject Fingers = Instantiate(Resources.Load("Gestures/FingerGestures")) as GameObject;//手势信息
        Gestures = Instantiate(Resources.Load("Gestures/Gestures")) as GameObject;//手势信息
     }
    public ItemStory createPhotographItem(string s)
    {
        try
        {
            // The JSON is parsed before anything is instantiated, so a malformed string throws
            // before any object is created. The exception is logged and rethrown.
            JsonData jsonMapper = JsonMapper.ToObject(s);

           var gameObject = (GameObject)Instantiate(Resources.Load("Scene/Photo"));
           ItemStory item = gameObject.AddComponent<ItemStory>();
           gameObject.transform.SetParent(transform);
           Story story = new Story();
           story.setObjectFromJson(jsonMapper);
           item.Story = story;
           item.setShowObject(true);
           item.PhotoUpdateInfo(story);
           return item;
        }
        catch (System.Exception e)
        {
            MSDebug.Log("createPhotographItem" + e.ToString());
            throw;
        }
    }

    public GameObject gridobj
    {
        set
        {
            Gridobj = value;
        }
        get
        {
            return Gridobj;
        }
    }
    public int DataState
    {
        set
        {
            dataState = value; 
        }
        get
        {
            return dataState;
        }
    }
   
    /// <summary>
    /// 请求附近的物体数据
    /// </summary>
    public void loadStory(bool _error=false)
    {
        // The error path resets the whole sequence: state A, step 1, the ABC items cleared and the
        // refresh flag raised again.
        if (_error == true)
        {
            SkyDataManager.Instance.RequestState = ABCrequestState.A;
            ItemStoryManager.Instance.DataState = 1;
            SkyDataManager.Instance.ABCitem.Clear();
            SkySceneManager.Instance.GetComponent<UpdatePhotoRefresh>().IsOk = true;
            return;
        }
        // Trace from idle: a call moves 1 to 2. If ABCitem already holds items, it recurses
        // straight to 3 and sends the B request with send(2, ...). The next call reaches 4 and
        // sends the C request with send(3, ...). The one after reaches 5, broadcasts and returns
        // to 1.
        dataState++;
        if (dataState == 2)
        {
            if (SkyDataManager.Instance.ABCitem.Count <= 0)
            { 
                //初始化读取物体
                new SkyHttp_newbie_guide_list().send(); 
            }
            else
            {
                loadStory(false);
            }
        }
        else if (dataState == 3)
        {
            SkyDataManager.Instance.RequestState = ABCrequestState.B;
            //读取附近的物体数据
            new SkyHttp_public_geo_listA().send(2,
                SkySceneManager.Instance.GetComponent<UpdatePhotoRefresh>().CurrentE,
                SkySceneManager.Instance.GetComponent<UpdatePhotoRefresh>().CurrentN);
        }
        else if (dataState == 4)
        {
            // The count is taken before the C request is sent, so the broadcast at step 5 carries
            // the number of items held at this moment.
            tempcount = SkyDataManager.Instance.ABCitem.Count;
            SkyDataManager.Instance.RequestState = ABCrequestState.C;
            //读取附近的物体数据
            new SkyHttp_public_geo_listA().send(3,
               SkySceneManager.Instance.GetComponent<UpdatePhotoRefresh>().CurrentE,
               SkySceneManager.Instance.GetComponent<UpdatePhotoRefresh>().CurrentN);
        }
        else if (dataState == 5)
        {
            //具体的物体数量

            Messenger.Broadcast<int>(SceneEventConfig.EVENT_LOADING_PHOTO_DATA_OK, tempcount);

            SkyDataManager.Instance.GroupingData();// 借数据 ABC归类
            SkyDataManager.Instance.RequestState = ABCrequestState.A;
            dataState = 1;
        }
    }
    
    /// <summary>
    /// Counter used only to name new card objects 1, 2, 3 and so on.
    /// </summary>
    private int il = 0;

    /// <summary>
    /// Cards keyed by story nid; Dictionary.Add throws on a duplicate nid.
    /// </summary>
    public Dictionary<string,ItemStory> StoryObject = new Dictionary<string, ItemStory>();
    public GameObject IteMmanager
    {
        get
        {
            return itemManager;
        }
        set
        {
            itemManager = value;
        }
    }
    // 漂流瓶的管理器
    public GameObject ItemManagerLeader
    {
        get
        {
            return itemManagerLeader;
        }
        set
        {
            itemManagerLeader = value;
        }
    }

    #region FSM 
    /// <summary>
    /// Sets the state 设置物体管理器状态
    /// </summary>
    /// <returns>The state.</returns>
    /// <typeparam name="T">The 1st type parameter.</typeparam>
    public T SetState<T> () where T : ItemStoryManagerStateController
	{
		// The manager tracks one state component. The old one gets endState before it is
		// destroyed, and the new one gets startState right after it is added. Unity's Destroy
		// takes effect at the end of the frame, so both components exist briefly.
		if (state == null)
		{
			state = (ItemStoryManagerStateController)gameObject.AddComponent<T>();
            state.startState();
		}
        else
        {
			state.endState();
			Destroy(state);
            state = (ItemStoryManagerStateController)gameObject.AddComponent<T>();
            state.startState();
        }
		return (T)state;
	}
    /// <summary>
    /// 结束当前物体销毁
    /// </summary>
    /// 
	public void endState()
	{
        // After this, state is null until the next SetState, which then adds the new state without
        // calling endState again.
        state.endState();
        state = null;
    }
    /// <summary>获取当前物体状态
    /// Gets the state 
    /// </summary>
    /// <returns>The state.</returns>
	public ItemStoryManagerStateController GetState()
	{
		return state;
	}
    /// <summary>
    /// Determines whether this instance is state the specified <T>.
    /// 判断是不是当前类型
    /// </summary>
    /// <returns>
    /// <c>true</c> if this instance is state the specified <T>; otherwise, <c>false</c>.
    /// </returns>
    /// <typeparam name="T">
    /// The 1st type parameter.
    /// </typeparam>
    public bool IsState<T>() where T :ItemStoryManagerStateController
	{
		// IsAssignableFrom makes this true for T and any subclass of T; a current state must be
		// set.
		return typeof(T).IsAssignableFrom(GetState().GetType());
	}
	#endregion


    /// <summary>
    /// 首页的全部创建放入到组里
    /// </summary>
    public void addStoryObject(string key, ItemStory story)
    {
        // While the manager is in IMS_Photo, cards are not added to StoryObject.
        if (!instance.IsState<IMS_Photo>())
        {
            StoryObject.Add(key, story);
        }
    }
    /// <summary>
    /// 移除单个
    /// </summary>
    /// <param name="key"></param>
    public void removeStoryObject(string key)
    {
        StoryObject.Remove(key);
    }
    // 将死亡物体放入死亡队列
    public Queue<ItemStory> QueueItemDie = new Queue<ItemStory>();
    // 将需要删除的物体放入队列
    public List<ItemStory> ListDeleteItem = new List<ItemStory>();

    // 物体删除列表
    public void addQueueItemDie(ItemStory story)
    {
        QueueItemDie.Enqueue(story);
    }
    /// <summary>
    /// 移除死亡队列
    /// </summary>
    public ItemStory removeQueueItemDie()
    {
        ItemStory story = null;
        // Queue.Dequeue throws on an empty queue, so callers check Count first, as
        // ADDStoryToObject does.
        story = QueueItemDie.Dequeue();
        return story;
    }
    /// <summary>
    /// 将物体从当前场景移除
    /// </summary>
    /// <param name="itemDate"></param>
    public void SetstateDie(ItemStory itemDate)
    {
        itemDate.itemobjstate = Itemstoy_state.ITEMSTOY_DIE;
    }
    /// <summary>
    /// 将物体从当前状态移除
    /// </summary>
    /// <param name="itemDate"></param>
    public void SetstateDelete(ItemStory itemDate)
    {
        itemDate.itemobjstate = Itemstoy_state.ITEMSTOY_DELETE;
    }

    #region 物体的状态设置
    /// <summary>
    /// 设置物体状态
    /// </summary>
    /// <param name="itemDate"></param>
    public void SetItemObjState(Dictionary<string, SkyItem> itemDate)
    {
        foreach (KeyValuePair<string, SkyItem> kvp in itemDate)
        {
            var s = ((Story)kvp.Value);
            // Only three combinations act. A delete of a known nid recycles the card, an append of
            // an unknown nid creates or reuses one, and a have of a known nid marks it. Any other
            // combination is ignored.
            if (s.stoystate == StoyState.STOY_DELETE && StoryObject.ContainsKey(kvp.Key))
            {
                //减去物体的数量
                SetDieitemOBJ(StoryObject[kvp.Key]);
            }
            else if (s.stoystate == StoyState.STOY_APPEND && !StoryObject.ContainsKey(kvp.Key))
            {
                // 创建单个新物体
                ADDStoryToObject(s);
            }
            else if (s.stoystate == StoyState.STOY_HAVE && StoryObject.ContainsKey(kvp.Key))
            {
                StoryObject[kvp.Key].itemobjstate = Itemstoy_state.ITEMSTOY_HAVE;
            }
        };
        // The UI call is skipped when no cards are indexed or the global state is Chargemoney.
        if (StoryObject.Count!=0&&!Distributemessages.Instance.Globalstate.Equals(DISTRIBUTEMGSTATE.Chargemoney))
        {
            EvteTia.SkyNativeManager.Instance.Native_Call("Scene_Controlui", new string[] { "value", 1.ToString() });
        }

        //当数据请求完成的时候然后根据物体状态删除已经被消灭的物体
        DeleteItemList();
        // 发现物体列表: the cards found round the user (at most FIND_ITEM_LIST_NUM), which a gather takes.
        SkySceneManager.Instance.Find_item_list = StoryObject.Values.Take(FIND_ITEM_LIST_NUM).ToList();
        // Runs after the found list is rebuilt; then the grid reloads its items.
        SkyDataManager.Instance.DeleteABCitemDate();
        
        Gridobj.GetComponent<DsposeData>().SetItem();
    }
    /// <summary>
    ///  删除数据队列里物体
    /// </summary>
    public void DeleteItemList()
    {
        for (int i = 0; i < ListDeleteItem.Count; i++)
        {
            // Dictionary.Remove on a missing nid just returns false, so entries already removed
            // cause no error.
            removeStoryObject(ListDeleteItem[i].Story.nid);
        }
        ListDeleteItem.Clear();
    }
    /// <summary>
    /// 创建单个物体
    /// </summary>
    /// <param name="itemStory"></param>
    /// <returns></returns>
    public ItemStory ADDStoryToObject(Story itemStory)
    {
        ItemStory story = null;
        // A card from the die queue is reused when one exists; a new object is created only when
        // the queue is empty.
        if (QueueItemDie.Count >= 1)
        {
            story = removeQueueItemDie();
            story.Story = itemStory;
            story.setShowObject(true);
            story.Story.stoystate = StoyState.STOY_APPEND;
            story.itemobjstate = Itemstoy_state.ITEMSTOY_SURVIVAL;
            
        }
        // Both paths go through ResetItemObj, indexing under the nid and initItem. A reused card
        // also has its cg hidden first.
        if (story==null)
        {
            story = CreateItemObj(itemStory);
            addStoryObject(story.Story.nid, story);
        }
        else
        {
            story.Story = itemStory;
            story.cg.SetActive(false);
           
            ResetItemObj(story);         
            addStoryObject(story.Story.nid, story);  
            
        }
        story.initItem();
        return story;
    }
    /// <summary>
    /// 创建单个物体对象
    /// </summary>
    /// <param name="story"></param>
    /// <returns></returns>
    public ItemStory CreateItemObj(Story story)
    {
        // Past 200 indexed cards this only logs; the card is still created.
        if (StoryObject.Count >= 200)
        {
            MSDebug.LogError("物体StoryObject数据超出范围 200个");
        }
        il++;
        var a = Resources.Load("Scene/Photo");
        var gameOBJ = (GameObject)Instantiate(a);
        // Named by the counter, so the first new card is "1", the second "2".
        gameOBJ.name = il.ToString();
        ItemStory item = gameOBJ.AddComponent<ItemStory>();
        item.Story = story;
        item.setShowObject(true);
        ResetItemObj(item);
        return item;
    }

    /// <summary>
    /// 去设置死亡物体队列
    /// </summary>
    /// <param name="itemstory"></param>
    public void SetDieitemOBJ(ItemStory itemstory)
    {
        // The texture is released only if one is set.
        if (itemstory.cg.GetComponent<Renderer>().material.mainTexture != null)
        {
            itemstory.DeleteTexture();
        }
        itemstory.GetComponent<Animator>().Play("InitState");
        itemstory.cg.SetActive(false);
        itemstory.state001 = "SetDieitemOBJ";
        itemstory.gameObject.SetActive(false);
        itemstory.itemobjstate = Itemstoy_state.ITEMSTOY_DIE;
        itemstory.SetState<IS_WillDie>();
        // The item goes into the reuse queue and leaves StoryObject under its story's nid now: a
        // card reused later in the same refresh carries another story.
        addQueueItemDie(itemstory);
        removeStoryObject(itemstory.Story.nid);
    }
    /// <summary>
    /// Sets the card's interaction by its abc group. C loses its ItemDrag and goes to IS_Stay; B
    /// and None gain an ItemDrag if missing and go to IS_init. Other groups keep their state.
    /// </summary>
    public void ResetItemObj(ItemStory item)
    {
        if (item.Story.abc == ABCstate.C)
        {
            if (item.cg.GetComponent<ItemDrag>() != null)
            {
                Destroy(item.cg.GetComponent<ItemDrag>());
            }
            item.SetState<IS_Stay>();
        }
        if (item.Story.abc == ABCstate.B || item.Story.abc == ABCstate.None)
        {
            //业务需求重置物体点击状态
            if (item.cg.GetComponent<ItemDrag>() == null)
            {
                item.cg.AddComponent<ItemDrag>();
            }
            item.SetState<IS_init>();
        }
    }
    #endregion
}
