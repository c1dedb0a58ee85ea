/*
 * Builds and rebuilds a scene grid of cell objects keyed by their ground-plane position, and hangs
 * story items on those cells. SetItem resets the grid to the single origin cell "A". It then
 * converts each story's latitude and longitude, measured from the current position read from
 * UpdatePhotoRefresh, into a cell position, creates or reuses the cell for that key, and queues
 * the item in Listitem. A coroutine then reveals the queued items one every 0.1 seconds and
 * finally sets UpdatePhotoRefresh.IsOk, which restarts that component's refresh waits. The cell
 * names "A", "B" and "C" are what GetgridABC and SetConrtoller later dispatch on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DsposeData : MonoBehaviour
{
    public float TuodongSpeed;
    public float MoveShoujiSpeed;
    public float BofangShoujiSpeed;
    public float Gpsfanwei;
    public float UpdateTime;
    /// <summary>
    /// Subtracted from both coordinates of a C cell after they are taken modulo 100 in SetVector2.
    /// </summary>
    public int CtoBjl;
    public float XPsumB;
    public float XPsumC;
    public float randomRotTime;//图片旋转角度变化快慢
    public float rotTime;//小照片旋转速度

    public float clickWaitTime;
    public float uiTextOffTime;
    public GameObject mousePrefab;
    public float photoSPeed;
    public GameObject texiaoPrefab;
    public GameObject paObj;
    public GameObject paObj1;
    public GameObject paObj2;
    public float xisuM;
    public float yuanjinH;
    public float xishuV;
    /// <summary>
    /// Cells keyed by their (x, z) ground position; once Start or ResetGrid has run, the origin key
    /// holds the A cell.
    /// </summary>
    public Dictionary<Vector2, GameObject> GameDataDictionary = new Dictionary<Vector2, GameObject>();
    private List<GameObject> GameDataList = new List<GameObject>();
    /// <summary>
    /// Half-width of the square around the origin that B cell positions are pushed out of.
    /// </summary>
    public float fanweiA;
    /// <summary>
    /// Exclusive upper bound of the random integer height given to cells away from the origin.
    /// </summary>
    public int zhongdian;

    private double x;
    private double y;
    public Texture2D UpLogTexture;
    public int state = 0;
    private int jishu = 1;
    private GameObject ZeroObj;
    private int k;
    private int kk;
    /// <summary>
    /// Half-size, per axis, of the box that C cell positions are pushed out of in SetVector2.
    /// </summary>
    private Vector2 ManV2 = Vector2.zero;
    private int mmmmmmmmm;
    private GameObject g;
    private int Isum;
    private int jk;//记录GameDataList元素下标
    /// <summary>
    /// Creates the origin cell before any item is added, so A items find an existing cell.
    /// </summary>
    void Start()
    {
        ZeroObj = (Instantiate(paObj1, Vector3.zero, Quaternion.Euler(Vector3.zero)) as GameObject);
        ZeroObj.transform.parent = transform;
        ZeroObj.name = "A";
        ZeroObj.AddComponent<GridItemManager_1>();
        GameDataDictionary.Add(Vector2.zero, ZeroObj);
    }

    //用对象左边表示网格的一个点，计算A的网格
    #region
    private Vector2 Getobjvector2()
    {
        // Picks the cell farthest from the camera (with a single cell, that cell) and returns the
        // absolute values of its x and z.
        float Distancesum = 0;
        GameObject g = null;
        Vector2 v2 = Vector2.zero;
        foreach (KeyValuePair<Vector2, GameObject> _keyvalue in GameDataDictionary)
        {
            float sum = Vector3.Distance(_keyvalue.Value.transform.position, SkySceneManager.Instance.Camera.transform.position);
            if (sum > Distancesum)
            {
                Distancesum = sum;
                g = _keyvalue.Value;

            }
            if (GameDataDictionary.Count == 1)
            {
                g = _keyvalue.Value;
            }
        }

        v2 = new Vector2(Mathf.Abs(g.transform.position.x), Mathf.Abs(g.transform.position.z));
        return v2;
    }
    //添加网格，将item放进Dictionary对象中
    GameObject GameDataDictionaryADD(Vector2 v2, int DataState)
    {
        // An existing key returns its cell, so all items mapped to the same position share one
        // cell and no duplicate is created.
        if (GameDataDictionary.ContainsKey(v2))
        {
            GameObject t = GameDataDictionary[v2];
            return t;
        }
        Vector3 Tranv3;
        // The origin cell stays at height 0.
        if (v2 == Vector2.zero)
        {
            Tranv3 = new Vector3(v2.x, 0, v2.y);
        }
        else
        {
            // Other cells get a random integer height; the integer Random.Range excludes its
            // maximum, so zhongdian 5 gives 0 to 4.
            Tranv3 = new Vector3(v2.x, Random.Range(0, zhongdian), v2.y);
        }
        GameObject objpoint = null;
        mmmmmmmmm++;
        // The A cell already exists from Start and ResetGrid, so a state 0 call normally returns
        // at the key check above; reaching this line only logs.
        if (DataState == 0)
        {
            MSDebug.LogError("重复创建A盒子");
        }
        // State 1 builds from paObj and names the cell B; state 2 builds from paObj2 and names it
        // C. SetConrtoller and GetgridABC test these names.
        if (DataState == 1) objpoint = Instantiate(paObj, Tranv3, Quaternion.Euler(Vector3.zero)) as GameObject;
        if (DataState == 1) objpoint.name = "B";
        if (DataState == 2) objpoint = Instantiate(paObj2, Tranv3, Quaternion.Euler(Vector3.zero)) as GameObject;
        if (DataState == 2) objpoint.name = "C";
        GridItemManager_1 GIM1 = objpoint.AddComponent<GridItemManager_1>();
        objpoint.transform.parent = transform;

        GameDataDictionary.Add(v2, objpoint);
        kk++;
        return objpoint;
    }

    public GameObject FindGrid(Vector2 v)
    {
        if(GameDataDictionary.ContainsKey(v))
        {
            return GameDataDictionary[v];
        }
        return null;
    }
    //重本设置位置
    Vector2 SetVector2(Vector2 v2, int DataState)
    {
        // C positions are folded with % 100, which keeps the sign of the dividend, and then
        // shifted by CtoBjl: x 250 with CtoBjl 10 gives 50 - 10 = 40, and x -250 gives -50 - 10 =
        // -60.
        if (DataState == 2)
        {
            v2.x = v2.x % 100 - CtoBjl;
            v2.y = v2.y % 100 - CtoBjl;

            // A point is moved only when it lies strictly inside the ±ManV2 box on both axes; each
            // axis is then pushed outward by ManV2, away from zero.
            if ((v2.x < (ManV2.x) && v2.x > -(ManV2.x)) && (v2.y < (ManV2.y) && v2.y > -(ManV2.y)))
            {
                float newx = 0f;
                float newt = 0f;
                if (v2.x < 0)
                {
                    newx = v2.x - (ManV2.x);
                }
                else
                {
                    newx = v2.x + (ManV2.x);
                }
                if (v2.y < 0)
                {
                    newt = v2.y - (ManV2.y);
                }
                else
                {
                    newt = v2.y + (ManV2.y);
                }

                v2 = new Vector2(newx, newt);
                return v2;
            }
            return v2;
        }

        // B positions strictly inside the ±fanweiA square are pushed outward on both axes, with
        // zero counted as positive: with fanweiA 5, (2, -3) becomes (7, -8) and (0, 0) becomes (5,
        // 5).
        if ((v2.x < (fanweiA) && v2.x > -(fanweiA)) && (v2.y < (fanweiA) && v2.y > -(fanweiA)))
        {
            float newx = 0f;
            float newt = 0f;
            if (v2.x < 0)
            {
                newx = v2.x - (fanweiA);
            }
            else
            {
                newx = v2.x + (fanweiA);
            }
            if (v2.y < 0)
            {
                newt = v2.y - (fanweiA);
            }
            else
            {
                newt = v2.y + (fanweiA);
            }
            v2 = new Vector2(newx, newt);
        }

        return v2;

    }
    /// <summary>
    /// Turns the latitude difference (n to n1) and longitude difference (e to e1) into the centre
    /// of a cell of size m, after scaling by k. z comes from latitude, x from longitude, and the
    /// whole result is scaled by xishuV.
    /// </summary>
    Vector3 GpsTOvector3(double n, double e, double n1, double e1, float m, float k)
    {
        float Z = 0;
        float X = 0;
        // The scaled difference is cut to whole cells and then offset by half a cell: n1 - n =
        // 0.001 with k 100000 and m 30 gives 100 / 30 = 3.33, so a = 3 and Z = 3 * 30 + 15 = 105,
        // while -0.001 gives -105. A zero difference falls into this branch and gives -m / 2.
        if (n1 - n <= 0)
        {
            double _z = (n1 - n) * k;
            _z = System.Math.Abs(_z);
            Z = (float)(_z / m);
            int a = (int)Z;
            Z = -a * m - m / 2;
        }
        else
        {
            double _z = (n1 - n) * k;
            Z = (float)(_z / m);
            int a = (int)Z;
            Z = a * m + m / 2;
        }
        if (e1 - e <= 0)
        {
            double _x = (e1 - e) * k;
            _x = System.Math.Abs(_x);
            X = (float)(_x / m);
            int a = (int)X;
            X = -a * m - m / 2;
        }
        else
        {
            double _x = (e1 - e) * k;
            X = (float)(_x / m);
            int a = (int)X;
            X = a * m + m / 2;
        }
        Vector3 v3 = new Vector3(X, 0, Z);
        return v3 * xishuV;
    }

    /// <summary>
    /// The order matters: the grid is cleared first, every story is then placed, the manager's list
    /// is emptied, and only after that does the coroutine reveal what was queued in Listitem.
    /// </summary>
    public void SetItem()
    {

        ResetGrid();
        foreach (KeyValuePair<string, ItemStory> _keyvalue in ItemStoryManager.Instance.StoryObject)
        {
            Story _temp = _keyvalue.Value.Story;
            ADDitemData(_keyvalue.Value);

        }
        ItemStoryManager.Instance.DeleteItemList();

        StartCoroutine(ADDitemDataTime());
    }
    public void ResetGrid()
    {
        foreach (KeyValuePair<Vector2, GameObject> _keyvalue in GameDataDictionary)
        {
            // Each cell's manager is cleared before the dictionary drops the cell; the A cell is
            // then rebuilt the same way as in Start.
            _keyvalue.Value.GetComponent<GridItemManager_1>().Clear();
        }
        GameDataDictionary.Clear();
        ZeroObj = (Instantiate(paObj1, Vector3.zero, Quaternion.Euler(Vector3.zero)) as GameObject);
        ZeroObj.transform.parent = transform;
        ZeroObj.name = "A";
        ZeroObj.AddComponent<GridItemManager_1>();
        GameDataDictionary.Add(Vector2.zero, ZeroObj);
    }
    /// <summary>
    /// Items placed since the last reveal; ADDitemData fills it and ADDitemDataTime empties it.
    /// </summary>
    List<GameObject> Listitem=new List<GameObject>();
    IEnumerator ADDitemDataTime()
    {
        Debug.Log("GameDataDictionary====" + GameDataDictionary.Count);

        // During a refresh update, the manager is switched to IMS_Init while the items are
        // revealed.
        if (Distributemessages.Instance.Globalstate == Globalstate.REFRESH_UPDATE)
        {
            ItemStoryManager.Instance.SetState<IMS_Init>();
        }
        for (int i = 0; i < Listitem.Count; i++)
        {
            // Each item runs in its own try, so a failing item is logged and the rest still
            // appear.
            try
            {
                // Items in the DIE state are skipped.
                if (  Listitem[i].GetComponent<ItemStory>().itemobjstate ==   Itemstoy_state.ITEMSTOY_DIE)
                {
                    continue;
                }
                GameObject obj = Listitem[i];
                obj.GetComponent<Animator>().Play("InitState");
                obj.SetActive(true);
                // Items in the HAVE state drop their texture and reload their info from their
                // story. Other items get the texture and frame set on cg and play the frame-show
                // animation.
                if (Listitem[i].GetComponent<ItemStory>().itemobjstate == Itemstoy_state.ITEMSTOY_HAVE)
                {
                    Listitem[i].GetComponent<ItemStory>().DeleteTexture();
                    Story _temp = Listitem[i].GetComponent<ItemStory>().Story;
                    Listitem[i].GetComponent<ItemStory>().PhotoUpdateInfo(_temp);
                }
                else
                {
                    obj.GetComponent<ItemStory>().cg.GetComponent<photoFrameTextrue>().SetTexture();
                    (obj.GetComponent<ItemStory>().cg.transform.FindChild("PhotoFrame")).GetComponent<photoFrameTextrue>().SetFeame();
                    if (Listitem[i].GetComponent<Animator>() != null)
                    {
                        Listitem[i].GetComponent<Animator>().enabled = true;
                        obj.GetComponent<Animator>().Play("1.FrameShow01");
                    }
                }
                obj.GetComponent<ItemStory>().nid_ = (obj.GetComponent<ItemStory>().Story.nid);
            }
            catch (System.Exception w)
            { Debug.LogError(w.ToString()); }
            // Items appear one every 0.1 seconds, so 10 items take about 1.1 seconds counting the
            // final wait.
            yield return new WaitForSeconds(0.1f);
         
        }
        Listitem.Clear();
        yield return new WaitForSeconds(0.1f);
        // Setting IsOk restarts UpdatePhotoRefresh's 3-second wait and 10-second countdown before
        // refresh checks run again.
        SkySceneManager.Instance.GetComponent<UpdatePhotoRefresh>().IsOk = true;
    }

    public void ADDitemData(ItemStory temp)
    {
        temp.gameObject.GetComponent<ItemStory>().rootObj = ItemStoryManager.Instance.gameObject;
        // The current position becomes the origin that B and C story coordinates are measured
        // from.
        x = SkySceneManager.Instance.GetComponent<UpdatePhotoRefresh>().CurrentN;
        y = SkySceneManager.Instance.GetComponent<UpdatePhotoRefresh>().CurrentE;
        // A items go to the origin cell.
        if (temp.Story.abc == ABCstate.A)
        {
            Vector2 Rootv2 = Vector2.zero;

            GameObject obj = GameDataDictionaryADD(Rootv2, 0);
            temp.rootObj = obj;
            obj.GetComponent<GridItemManager_1>().ADDitem(temp.gameObject);
            Listitem.Add(temp.gameObject);
        }
        else if (temp.Story.abc == ABCstate.B)
        {
            // B items: the GPS offset becomes a cell centre, which is then pushed out of the
            // fanweiA square.
            double x1 = temp.Story.address.latitude;
            double y1 = temp.Story.address.longitude;
            Vector3 _temp = GpsTOvector3(x, y, x1, y1, xisuM, yuanjinH);
            Vector2 v2 = new Vector2(_temp.x, _temp.z);
            v2 = SetVector2(v2, 1);
            GameObject obj = GameDataDictionaryADD(v2, 1);
            temp.rootObj = obj;
            obj.GetComponent<GridItemManager_1>().ADDitem(temp.gameObject);
            Listitem.Add(temp.gameObject);
        }
        else if (temp.Story.abc == ABCstate.C)
        {
            double x1 = temp.Story.address.latitude;
            double y1 = temp.Story.address.longitude;
            Vector3 _temp = GpsTOvector3(x, y, x1, y1, xisuM, yuanjinH);
            Vector2 v2 = new Vector2(_temp.x, _temp.z);
            // C items use the modulo-and-ManV2 placement instead.
            v2 = SetVector2(v2, 2);
            GameObject obj = GameDataDictionaryADD(v2, 2);
            temp.rootObj = obj;
            // Random.Range(0, 10) gives 0 to 9, so 5 to 9 (half the time) selects the Left child
            // as cg and 0 to 4 selects the Down child. The chosen child is hidden too.
            if (Random.Range(0, 10) > 4)
            {
                temp.cg.SetActive(false);
                temp.cg = temp.transform.FindChild("Left").gameObject;
            }
            else
            {
                temp.cg.SetActive(false);
                temp.cg = temp.transform.FindChild("Down").gameObject;
            }
            temp.cg.SetActive(false);
            obj.GetComponent<GridItemManager_1>().ADDitem(temp.gameObject);
            Listitem.Add(temp.gameObject);

        }

    }

    /// <summary>
    /// Returns every story whose cell is not named C, that is, the stories on A and B cells.
    /// </summary>
    public List<ItemStory> GetgridABC(int i)
    {
        List<ItemStory> listobj = new List<ItemStory>();
        foreach (KeyValuePair<string, ItemStory> _keyvalue in ItemStoryManager.Instance.StoryObject)
        {
            if (_keyvalue.Value.rootObj.name != "C")
            {
                listobj.Add(_keyvalue.Value);
            }
        }
        return listobj;
    }

    public void SetConrtoller(GameObject obj)
    {
        // Dispatches on the cell name set at creation to that cell's A, B or C controller; the A
        // controller also receives null as a second argument.
        if (obj.GetComponent<ItemStory>().rootObj.name == "A")
        {
            obj.GetComponent<ItemStory>().rootObj.GetComponent<AgridConrtoller>().SetItem(obj, null);
        }
        if (obj.GetComponent<ItemStory>().rootObj.name == "B")
        {
            obj.GetComponent<ItemStory>().rootObj.GetComponent<BgridConrtoller>().SetItem(obj);
        }
        if (obj.GetComponent<ItemStory>().rootObj.name == "C")
        {
            obj.GetComponent<ItemStory>().rootObj.GetComponent<CgridConrtoller>().SetItem(obj);
        }
    }
    #endregion
}
