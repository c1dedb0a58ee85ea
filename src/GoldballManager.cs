/*
 * Manages the eggs placed around the camera and the gifts inside them. GiveGift asks the server
 * for a gift. GiveGiftCallBack then loads the gift bundle and either fills an existing empty egg
 * or loads the Egg bundle and places a new egg in a free slot. Each m_goldball entry pairs an egg
 * object with its gift object, the server ids, a type code and an open flag. When an awl is
 * visible and an EventAngleHit message arrives, the currently targeted egg opens, its gift is
 * shown and SendReceive reports it. That reply refreshes the counters and may request a share egg.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using System;
using LitJson;


/// <summary>
/// Keeps the egg list, slot bookkeeping, counters and share data that both the server replies and
/// the GoldballObject visibility coroutines read and change.
/// </summary>
public class GoldballManager
{
    /// <summary>
    /// 当前被选中的宝箱对象
    /// </summary>
    public GoldballObject goldball;

    /// <summary>
    /// 宝箱计数器
    /// </summary>
    public GoldballCounter counter = new GoldballCounter();

    /// <summary>
    /// Filled by SetShare from the give reply; Alert(1) reads its fields to build the share
    /// request.
    /// </summary>
    public GoldballShare share = new GoldballShare();

    /// <summary>
    /// One entry per placed egg. CreateGoldball and GiveGiftCallBack stop adding entries once the
    /// count reaches poss.Length. Indices returned by FindGoldball are used by DeleteGodball,
    /// EventAngleHit and GoldballObject.Handle.
    /// </summary>
    public List<GodballStructure> m_goldball = new List<GodballStructure>();

    private GameObject m_tmpObjUI;

    static Callback cg;

    /// <summary>
    /// 当前宝箱针的gameobject对象
    /// </summary>
    public AwlObject m_awlObj;
    private GameObject m_awl_anim;
    /// <summary>
    /// Four slots at height -2.5, each 2 units from the point (0,-2.5,0) along an axis. Its length,
    /// 4, is also the egg limit.
    /// </summary>
    public Vector3[] poss = { new Vector3(0f, -2.5f, -2f), new Vector3(2f, -2.5f, 0), new Vector3(0f, -2.5f, 2f), new Vector3(-2f, -2.5f, 0f) };

    /// <summary>
    /// Slot indices currently taken by eggs. A slot is released when its egg is removed through
    /// DeleteGodball or DeleteAllExpired.
    /// </summary>
    public List<int> m_goldaballPosList = new List<int>();

    /// <summary>
    /// Id returned by the reminder for the case-1 prompt. -1 means no such prompt is open, and
    /// CloseUI2 returns early while it is -1.
    /// </summary>
    private int reminderItemID = -1;
    private UIView m_view;

    /// <summary>
    /// Subscribes to the click, hit and share messages, then starts the asynchronous awl load.
    /// m_awlObj stays null until the Awl bundle callback has run.
    /// </summary>
    public GoldballManager()
    {
        Messenger.AddListener<GameObject, Vector2>("EventClick", GoldballEventClick);
        Messenger.AddListener("EventAngleHit", EventAngleHit);
        Messenger.AddListener<JsonData>(GoldballEvent.Scene_Share, Scene_Share_CallBack);
        CreateAwl();
    }

    public int GetGoldballCount()
    {
        return m_goldball.Count;
    }

    /// <summary>
    /// Compares by reference against both the egg and its gift object, so either object finds its
    /// entry. Returns the first matching index, or -1.
    /// </summary>
    public int FindGoldball(ElviLorObject tmpElviLorObject)
    {
        for (int i = 0; i < m_goldball.Count; i++)
        {
            if (m_goldball[i].goldball == tmpElviLorObject)
            {
                return i;
            }
            else if (m_goldball[i].gif == tmpElviLorObject)
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// An index outside 0..Count-1 returns false and changes nothing. Otherwise the entry's slot is
    /// released, its egg and gift are destroyed, the entry is removed and the keep-reminders are
    /// closed.
    /// </summary>
    public bool DeleteGodball(int i)
    {
        Debug.Log("DeleteGodball index:" + i);
        if (m_goldball.Count > i && i>=0)
        {
            if (m_goldball[i].goldball != null)
            {
                // Releases the slot so that GetGoldballPos can hand it out again.
                m_goldaballPosList.Remove(m_goldball[i].goldball.posindex);
                m_goldball[i].goldball.Delete();
            }

            if (m_goldball[i].gif != null)
            {
                m_goldball[i].gif.Delete();
            }
            m_goldball.RemoveAt(i);
            ColseReminderKeep();
            return true;
        }
        return false;
    }

    /// <summary>
    /// Removes every egg whose CreateTime TimeTools reports as belonging to an earlier day,
    /// together with its gift and slot.
    /// </summary>
    public void DeleteAllExpired()
    {
        Debug.LogWarning("DeleteAllExpired");
        for (int i = 0; i < m_goldball.Count;i++ )
        {
            if (m_goldball[i].goldball != null && TimeTools.IfSystemTimeIsNewDay(m_goldball[i].CreateTime))
            {
                m_goldaballPosList.Remove(m_goldball[i].goldball.posindex);
                m_goldball[i].goldball.Delete();
                if(m_goldball[i].gif!=null)
                {
                    m_goldball[i].gif.Delete();
                }
                m_goldball.Remove(m_goldball[i]);
                // Removing shifts the later entries down, so the scan restarts from index 0 after
                // each removal. The loop's i++ turns -1 into 0.
                i = -1;
            }
        }
    }

    private void CreateAwl()
    {
        // The awl is instantiated once, parented to the camera so that it follows the view, and
        // kept hidden until an egg calls for it.
        ResourceManager.instance.LoadBundleFromStreamingAssets("Awl", delegate(AssetBundle assetbudle)
        {
            GameObject go = MonoBehaviour.Instantiate(assetbudle.LoadAsset("Awl") as GameObject) as GameObject;
            m_awlObj = go.AddComponent<AwlObject>();
            // The animation child is kept so that GoldballEventClick can recognise taps on the
            // awl.
            m_awl_anim = go.transform.FindChild("Awl_anim").gameObject;
            m_awlObj.Init(assetbudle);
            go.transform.SetParent(ElviLorManager.instance.camera.transform);
            m_awlObj.gameObject.SetActive(false);
        }
        );
    }
    /// <summary>
    /// Places a type 0 egg with no gift. Type 0 makes GoldballObject.Handle show the login alert. A
    /// later give_type 1 reply fills this egg, and a failed give reply deletes it. The entry joins
    /// m_goldball only once the bundle has loaded.
    /// </summary>
    public void CreateEmptyGoldball()
    {
      GodballStructure  tmpGodballStructure =new GodballStructure();
        ResourceManager.instance.LoadBundleFromStreamingAssets("Egg", delegate(AssetBundle assetbudle)
        {
            tmpGodballStructure.goldball = Goldball(assetbudle, "Egg");
            tmpGodballStructure.goldball.Show();
            tmpGodballStructure.type = 0;
            Messenger.Broadcast("Firstgoldball");
            m_goldball.Add(tmpGodballStructure);
        }
        );
    }

    /// <summary>
    /// Refuses once poss.Length eggs exist. Otherwise it asks the server for a gift, passing
    /// give_type as a string.
    /// </summary>
    public void CreateGoldball(int give_type)
    {
        if (m_goldball.Count >= poss.Length)
        {
            ElviLorManager.instance.DebugShowReminder("蛋的数量多于" + poss.Length + ",不能再添加了");
            return;
        }
        
        GiveGift(give_type.ToString());
    }

    //随机一个空的位置
    private int GetGoldballPos()
    {
        // Picks a random free slot index, records it as taken and returns it. With all four slots
        // taken, it returns 0 without recording anything.
        bool flag = false;
        int k = 0;
        if (m_goldaballPosList.Count == poss.Length)
        {
            return 0;
        }
        while (!flag)
        {
            // The int overload of Random.Range excludes its upper bound, so j is 0 to 3.
            int j = UnityEngine.Random.Range(0, poss.Length);
            if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor)
            {j = 2; flag = true; } 
            if (ISchongfu(j))
            {
                m_goldaballPosList.Add(j);
                flag = true;
                k = j;
            }
        }
        return k;
    }

    //判断位置重复
    private bool ISchongfu(int j)
    {
        for (int i = 0; i < m_goldaballPosList.Count; i++)
        {
            if (m_goldaballPosList[i] == j)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// 创建宝箱 动画对象
    /// </summary>
    public GoldballObject Goldball(AssetBundle ab, string GoldballName)
    {
        // Instantiates the named prefab from the bundle and places it at a free slot under the
        // scene object.
        GameObject go = MonoBehaviour.Instantiate(ab.LoadAsset(GoldballName) as GameObject) as GameObject;
        int pos = GetGoldballPos();
        go.transform.position = poss[pos];
        go.transform.parent = GoldballScene.Instance.gameObject.transform;
        // Turns the egg toward the circle's centre. For example, the egg in slot 1 at (2,-2.5,0)
        // faces the -x direction.
        go.transform.LookAt(new Vector3(0, -2.5f, 0));
        GoldballObject goldballObject = go.AddComponent<GoldballObject>();
        // Storing the slot on the egg lets DeleteGodball and DeleteAllExpired release it later.
        goldballObject.posindex = pos;
        goldballObject.Init(ab);

        return goldballObject;
    }

    /// <summary>
    /// Instantiates the gift prefab under the scene object. The gift stays inactive until
    /// EventAngleHit places and shows it.
    /// </summary>
    public GiftObject CreateGift(AssetBundle ab, string GiftName)
    {
        GameObject go = null;
        try
        {
            go = MonoBehaviour.Instantiate(ab.LoadAsset(GiftName) as GameObject) as GameObject;
        }
        catch (Exception)
        { 
        }
         
        
        go.transform.parent = GoldballScene.Instance.gameObject.transform;

        GiftObject giftObject = go.AddComponent<GiftObject>();
        go.SetActive(false);
        giftObject.Init(ab);

        return giftObject;
    }

    /// <summary>
    /// Handles the hit gesture on the egg currently targeted by GoldballObject.OnBecameVisible.
    /// </summary>
    void EventAngleHit()
    {
        int index = FindGoldball(this.goldball);
        if (index < 0)
        {
            return;
        }
        // Eggs that are already opened, empty (type 0) or waiting for a share (type 3) cannot be
        // hit. A share egg becomes hittable once Scene_Share_CallBack turns it into type 4.
        if (m_goldball[index].isOpen||m_goldball[index].type==0 || m_goldball[index].type == 3)
        {
            return;
        }
        // A hit counts only while the awl is on screen.
        if(!m_awlObj.isShow)
        {
            return;
        }
        m_awlObj.Hit();

        
        // The egg is marked open before its gift is revealed. Later hit events then return early,
        // and IsGoldaballVisible stops counting this egg.
        m_goldball[index].isOpen = true;
        goldball.Explode();
        ElviLorManager.instance.ShowNativeUi(true);
        if (m_goldball[index].gif != null)
        {
            CloseUI2();

            // The gift appears where the egg was. Type 1 gifts also rise 0.5 units over 1 second
            // through a DOTween move.
            m_goldball[index].gif.transform.position = m_goldball[index].goldball.transform.position;
            m_goldball[index].gif.Show();
            if(m_goldball[index].gif.Type==1)
            {
                m_goldball[index].gif.transform.DOMoveY(m_goldball[index].gif.transform.position.y+0.5f,1f);
            }

            // Reports the opened gift to the server; the reply is handled by RecriveBack.
            SendReceive(m_goldball[index].gift_id, m_goldball[index].entity_id);
            if (m_goldball[index].gif.Type == 1)
            {
                ShowReminderKeep(2, m_goldball[index].gif.Title);
            }
            else if (m_goldball[index].gif.Type == 2)
            {
                ShowReminderKeep(3, m_goldball[index].gif.Title);
            }
            // After a shared egg opens, the scene share flag is reset to "0" and the message that
            // today's tries are used up is shown.
            if(m_goldball[index].type==4)
            {
                GoldballScene.Instance.SetShare("0");
                ShowReminderKeep(6, string.Empty);
            }
        }
        else
        {
            ElviLorManager.instance.DebugShowReminder("礼物不存在");
            // An egg without a gift is removed one second later, on a coroutine run by the scene
            // object.
            GoldballScene.Instance.StartCoroutine(GoldballDestroy(index));
        }
    }

    System.Collections.IEnumerator GoldballDestroy(int index)
    {
        yield return new WaitForSeconds(1f);
        GoldballScene.Instance.goldballManager.DeleteGodball(index);
    }

    /// <summary>
    /// Builds a Native_Http request whose data is a list of key/value pairs. Both ids go out as
    /// longs, so long.Parse throws if either id string is not an integer.
    /// </summary>
    private void SendReceive(string gift_id, string entity_id)
    {
        JsonData jd = new JsonData();
        jd["event"] = ("Native_Http");
        jd["fun"] = ("Recrive");
        jd["type"] = 4;
        jd["userinfo"] = 1;
        jd["url"] = ("v1/game/gift/receive.json");

        JsonData jdata = new JsonData();
        JsonData jd1 = new JsonData();
        jd1["key"] = ("gift_id");
        jd1["value"] = (long.Parse(gift_id));

        JsonData jd2 = new JsonData();
        jd2["key"] = ("entity_id");
        jd2["value"] = (long.Parse(entity_id));

        jdata.Add(jd1);
        jdata.Add(jd2);
        jd["data"] = jdata;
        ConnectionManager.instance.SendMessage(ConnectionType.Native_Http, "Recrive", jd, RecriveBack);
    }

    /// <summary>
    /// Success needs a non-negative ret_code both at the outer level and inside data. On success
    /// the counters are refreshed, and a give_type 3 (share) egg is requested when IfNeedShare
    /// allows it.
    /// </summary>
    private void RecriveBack(JsonData jd)
    {
        string ret_code = (string)jd["ret_code"];
        string err_msg = (string)jd["err_msg"];
        int b;
        int.TryParse(ret_code, out b);

        if (b > -1)
        {
            JsonData jddata = jd["data"];
            string ret_code_jddata = (string)jddata["ret_code"];
            string err_msg_jddata = (string)jd["err_msg"];

            int ret_code_jd;
            int.TryParse(ret_code_jddata, out ret_code_jd);
            if (ret_code_jd > -1)
            {
                JsonData result = jddata["result"];
                SetCounter(result);

                if (IfNeedShare())
                {
                    CreateGoldball(3);
                    ElviLorManager.instance.DebugShowReminder("创建了一个分享的蛋");
                }
            }
        }
    }

    /// <summary>
    /// Clears isRendering on every egg. Each GoldballObject.Update recomputes the flag on its next
    /// frame.
    /// </summary>
    public void ClearGoldaballVisible()
    {
        for (int i = 0; i < m_goldball.Count; i++)
        {
            m_goldball[i].goldball.isRendering = false;
        }
    }

    /// <summary>
    /// True as soon as any egg is currently rendered and not yet opened.
    /// </summary>
    public bool IsGoldaballVisible()
    {
        for (int i = 0; i < m_goldball.Count; i++)
        {
            if (m_goldball[i].goldball.isRendering && !m_goldball[i].isOpen)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Requests one gift for the BREAK_EGG scene with the given give_type and the platform name;
    /// the reply is handled by GiveGiftCallBack.
    /// </summary>
    public void GiveGift(string give_type)
    {
        JsonData jbbb = new JsonData();
        jbbb["event"] = ("Native_Http");
        jbbb["fun"] = ("GiveGift");
        jbbb["type"] = 1;
        jbbb["userinfo"] = 1;
        jbbb["url"] = ("v1/game/gift/give.json");
        JsonData jdInfo2 = new JsonData();
        jdInfo2["key"] = ("count");
        jdInfo2["value"] = ("1");
        JsonData jdInfo = new JsonData();
        jdInfo["key"] = ("scene_id_human");
        jdInfo["value"] = ("BREAK_EGG");

        JsonData jdInfo3 = new JsonData();
        jdInfo3["key"] = ("give_type");
        jdInfo3["value"] = give_type;

        JsonData jdInfo4 = new JsonData();
        jdInfo4["key"] = ("os");
        jdInfo4["value"] = ResourceManager.PlatformName;

        JsonData jdInfo1 = new JsonData();
        jdInfo1.Add(jdInfo2);
        jdInfo1.Add(jdInfo);
        jdInfo1.Add(jdInfo3);
        jdInfo1.Add(jdInfo4);

        jbbb["data"] = (jdInfo1);

        ConnectionManager.instance.SendMessage(ConnectionType.Native_Http, "GiveGift", jbbb, GiveGiftCallBack);
    }

    /// <summary>
    /// Main egg creation path. It checks both ret_codes, refreshes the counters and share data,
    /// then attaches the returned gift to an egg.
    /// </summary>
    public void GiveGiftCallBack(JsonData jd)
    {
        int flag = 0;
        bool isEmpty = false;
        string ret_code = (string)jd["ret_code"];
        string err_msg = (string)jd["err_msg"];
        int b;
        int.TryParse(ret_code, out b);

        if (b > -1)
        {
            JsonData jddata = jd["data"];
            string ret_code_jddata = (string)jddata["ret_code"];
            string err_msg_jddata = (string)jddata["err_msg"];

            int ret_code_jd;
            int.TryParse(ret_code_jddata, out ret_code_jd);
            if (ret_code_jd > -1)
            {
                // With all slots full the reply is dropped before any counter or share data is
                // read.
                if (m_goldball.Count >= poss.Length)
                {
                    return;
                }
                JsonData result = jddata["result"];
                JsonData gift = result["gift"];

                JsonData counter = result["counter"];
                SetCounter(counter);

                JsonData share = result["share"];
                SetShare(share);

                string gift_id = ((long)gift["gift_id"]).ToString();
                JsonData gift_entity = gift["gift_entity"];
                int give_type = (int)gift["give_type"];
                GodballStructure tmpGodballStructure = new GodballStructure();

                // A give_type 1 gift reuses the first empty (type 0) egg instead of placing a new
                // one. Because the existing entry object is edited in place, the egg already in
                // the list receives the gift. For example, list [type 0 egg] plus give_type 1
                // gives one type 1 egg, not two eggs.
                if (give_type == 1)
                {
                    for (int i = 0; i < m_goldball.Count; i++)
                    {
                        if (m_goldball[i] != null && m_goldball[i].type == 0)
                        {
                            tmpGodballStructure = m_goldball[i];
                            ElviLorManager.instance.DebugShowReminder("发现空蛋填充礼物");
                            isEmpty = true;
                            break;
                        }
                    }
                }

                tmpGodballStructure.gift_id = gift_id;
                tmpGodballStructure.CreateTime = (string)gift["give_time"];
                tmpGodballStructure.type = give_type;

                string entity_id = ((long)gift_entity["entity_id"]).ToString();
                string entity_id_human = (string)gift_entity["entity_id_human"];
                string dowload_all_uri = ((string)gift_entity["dowload_all_uri"]).ToString();
                string version = ((int)gift_entity["version"]).ToString();

                tmpGodballStructure.entity_id = entity_id;
                GoldballScene.Instance.SetLastGoldBallCreateTime(tmpGodballStructure.CreateTime);
                // Loads the gift bundle from the server, keyed by entity_id_human and version. The
                // Coin_1 prefab is used whatever the gift is.
                ResourceManager.instance.LoadBundleFromSever(entity_id_human, dowload_all_uri, delegate(AssetBundle assetbudle)
                {
                    tmpGodballStructure.gif = CreateGift(assetbudle, "Coin_1");
                    tmpGodballStructure.gif.Type = (int)gift_entity["type"];
                    tmpGodballStructure.gif.Title = gift_entity["title"].ToString();
                    tmpGodballStructure.gif.credit = (string)gift_entity["credit"];
                    tmpGodballStructure.gif.entity_id_human = entity_id_human;

                    // For a new egg, the entry is added to m_goldball only after the Egg bundle
                    // has loaded. Until then, FindGoldball and the slot-count checks do not see
                    // it.
                    if (!isEmpty)
                    {
                        ResourceManager.instance.LoadBundleFromStreamingAssets("Egg", delegate(AssetBundle assetbudle1)
                        {
                            tmpGodballStructure.goldball = Goldball(assetbudle1, "Egg");
                            tmpGodballStructure.goldball.Show();

                            //如果有宝箱呼叫出现 
                            CheckIfShowAwl_UI();

                            GoldballScene.Instance.goldballManager.AlertClose();


                            m_goldball.Add(tmpGodballStructure);

                            try
                            {
                                // Type 1 broadcasts Firstgoldball, type 2 broadcasts
                                // UPLOADgoldball, and type 3 resets the scene share flag to "0".
                                // Any exception thrown here is stored as text in the scene's aa
                                // field.
                                switch (tmpGodballStructure.type)
                                {
                                    case 1:
                                        Messenger.Broadcast("Firstgoldball");
                                        break;
                                    case 2:
                                        Messenger.Broadcast("UPLOADgoldball");
                                        break;
                                    case 3:
                                        GoldballScene.Instance.SetShare("0");
                                        break;
                                }
                            }
                            catch (Exception e)
                            {
                                GoldballScene.Instance.aa = e.ToString();
                            }
                        }
                        );
                    }
                    else
                    {
                        // When an empty egg was filled, the guide panel is shown instead of
                        // placing a new egg.
                        Guide();
                        //如果有宝箱呼叫出现 
                        CheckIfShowAwl_UI();

                        GoldballScene.Instance.goldballManager.AlertClose();
                    }
                }
                , version);
            }
            else
            {
                // If the inner ret_code is negative, empty type 0 eggs waiting for a gift are
                // deleted.
                for (int i = 0; i < m_goldball.Count; i++)
                {
                    if (m_goldball[i] != null && m_goldball[i].type == 0 )
                    {
                        DeleteGodball(i);
                    }
                }
            }
        }
        else
        {
            // A negative outer ret_code is handled the same way as an inner failure.
            for (int i = 0; i < m_goldball.Count; i++)
            {
                if (m_goldball[i] != null && m_goldball[i].type == 0)
                {
                    DeleteGodball(i);
                }
            }
        }
    }

    public void SetCounter(JsonData jd)
    {
        // In the editor the counters are never taken from the server and keep their current
        // values.
        if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor)
        {
            return;
        }
        counter.used_count = (int)jd["used_count"];
        counter.startup_max_count = (int)jd["startup_max_count"];
        counter.startup_count = (int)jd["startup_count"];

        counter.share_max_count = (int)jd["share_max_count"];
        counter.share_count = (int)jd["share_count"];

        counter.node_upload_max_count = (int)jd["node_upload_max_count"];
        counter.node_upload_count = (int)jd["node_upload_count"];
    }

    /// <summary>
    /// Reads the share links and the nested social and media texts; nothing is read in the editor.
    /// </summary>
    public void SetShare(JsonData jd)
    {
        if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor)
        {
            return;
        }
        share.h5_uri = (string)jd["h5_uri"];
        share.icon_uri = (string)jd["icon_uri"];

        JsonData social = jd["social"];
        share.title = (string)social["title"];
        share.content = (string)social["content"];

        JsonData media = jd["media"];
        share.weibo_content = (string)media["content"];
    }
    public bool IfNeedShare()
    {
        // Uploads must be exactly exhausted, shares must remain and a slot must be free. For
        // example, uploads 3/3, shares 0/1 and 2 eggs gives true, while uploads 2/3 gives false.
        if (counter.node_upload_count == counter.node_upload_max_count && counter.share_count < counter.share_max_count && m_goldball.Count < poss.Length)
        {
            return true;
        }

        return false;
    }

    public bool IfCanUpload()
    {
        // True when nothing has been used yet, or when the upload count is still below its
        // maximum.
        if (counter.used_count == 0 || counter.node_upload_count < counter.node_upload_max_count)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// 显示绘制提示内容
    /// </summary>
    public void showUI()
    {
        // Only the case-1 prompt records its id, which later lets CloseUI2 close the prompt and
        // pop the view pushed here.
        ShowReminderKeep(1);
        m_view = UIManager.instance.uiViewManager.PushView<UIView>();
    }

    /// <summary>
    /// i chooses the message. Cases 2 and 3 put the gift title into the text, cases 4 to 6 are
    /// 3-second timed notices, and any other value shows nothing.
    /// </summary>
    public void ShowReminderKeep(int i, string title = "")
    {
        switch (i)
        {
            case 1:
                //第一个界面提示
                reminderItemID = UIManager.instance.reminder.ShowReminderKeep("发现宝物，用锤子砸开有惊喜哦！\n（向下挥动手机砸开宝物）");
                break;
            case 2:
                //第二个界面提示 （砸到物体提示内容）
                UIManager.instance.reminder.ShowReminderKeep(  "恭喜您！砸到了一个" + title);
                break;
            case 3:
                //第二个界面提示 （砸到物体提示内容）
                UIManager.instance.reminder.ShowReminderKeep("恭喜您！砸到了" + title + "代金券，可以去兑换奖品哦~");
                break;
            case 4:
                UIManager.instance.reminder.ShowReminder("分享成功，您可以砸开宝物了", 3f);
                break;
            case 5:
                UIManager.instance.reminder.ShowReminder("分享失败，请重试", 3f);
                break;
            case 6:
                UIManager.instance.reminder.ShowReminder("您今天寻宝的次数已经用完了，\n明天再来玩吧！", 3f);
                break;
        }
    }

    /// <summary>
    /// 关闭提示内容面板
    /// </summary>
    public void ColseReminderKeep()
    {
        UIManager.instance.reminder.ColseReminderKeep(-1);
    }

    /// <summary>
    /// Acts at most once per showUI, because reminderItemID is reset here and the early return then
    /// blocks repeated calls.
    /// </summary>
    public void CloseUI2()
    {
        if (reminderItemID == -1)
        {
            return;
        }
        reminderItemID = -1;
        UIManager.instance.reminder.ColseReminderKeep(reminderItemID);
        m_view = null;
        UIManager.instance.uiViewManager.PopView();
    }
    /// <summary>
    /// Unlike CloseUI2, it pops the view and closes the reminders whether or not a prompt is
    /// recorded.
    /// </summary>
    public void CloseUI()
    {
        UIManager.instance.reminder.ColseReminderKeep(-1);
        m_view = null;
        UIManager.instance.uiViewManager.PopView();
    }

    /// <summary>
    /// 显示Alert(用户提示是否确认操作)
    /// </summary>
    /// <param name="i">0 砸蛋时发生错误(未登录或者没有分享) 1 分享或是登录</param>
    public void Alert(int i)
    {
        switch (i)
        {
            case 0:
                // Confirming the login alert requests a give_type "1" gift, which GiveGiftCallBack
                // places into the waiting empty egg.
                UIManager.instance.elviLorAlert.ShowAlert(
                    "发现宝物，登录后砸开有惊喜",
                    delegate()
                    {
                        GoldballScene.Instance.goldballManager.GiveGift("1");
                        GoldballScene.Instance.goldballManager.AlertClose();
                    },
                    "登录");
                break;
            case 1:
                UIManager.instance.elviLorAlert.ShowAlert(
                    "发现宝物，分享活动可获得开宝机会。",
                     delegate()
                     {
                         // Confirming the share alert sends the share data stored by SetShare to
                         // the native side.
                         GoldballScene.Instance.goldballManager.AlertClose();
                         JsonData jd = new JsonData();
                         jd["fun"] = GoldballEvent.Scene_Share;
                         JsonData jddata = new JsonData();
                         jddata["url"] = share.h5_uri;
                         jddata["title"] = share.title;
                         jddata["content"] = share.content;
                         jddata["weibo_content"] = share.weibo_content;
                         jddata["imagepath"] = share.icon_uri;
                         jd["data"] = jddata;
                         Send_Share(jd);
                     },
                    "分享");
                break;
        }
    }

    /// <summary>
    /// 关闭Alert
    /// </summary>
    public void AlertClose()
    {
        UIManager.instance.elviLorAlert.CloseAll();
    }

    private void Send_Share(JsonData jd)
    {
        // No callback is passed; the result arrives as a Scene_Share message, to which the
        // constructor subscribed Scene_Share_CallBack.
        ConnectionManager.instance.SendMessage(ConnectionType.Native, GoldballEvent.Scene_Share, jd);
    }

    public void Scene_Share_CallBack(JsonData jd)
    {
        GoldballScene.Instance.goldballManager.AlertClose();
        string ret_code = (string)jd["ret_code"];
        int b;
        int.TryParse(ret_code, out b);
        // A ret_code of 0 turns every waiting share egg (type 3) into a hittable type 4 egg and
        // shows the awl if an unopened egg is in view. Any other code shows the share-failed
        // notice.
        if (b == 0)
        {
            for (int i = 0; i < m_goldball.Count; i++)
            {
                if (m_goldball[i] != null && m_goldball[i].type == 3)
                {
                    m_goldball[i].type = 4;
                    GoldballScene.Instance.SetShare("1");
                }
            }

            
                CheckIfShowAwl_UI();
            ShowReminderKeep(4);
        }
        else
        {
            ShowReminderKeep(5);
        }
    }

    //如果有宝箱呼叫出现 
    public void CheckIfShowAwl_UI()
    {
        // Shows the prompt, hides the native UI and shows the awl only while some unopened egg is
        // being rendered.
        if (IsGoldaballVisible())
        {
            GoldballScene.Instance.goldballManager.showUI();

            ElviLorManager.instance.ShowNativeUi(false);
            
            GoldballScene.Instance.goldballManager.m_awlObj.Show();
        }
    }

    void Guide()
    {
        // Instantiates the guide panel under the UI root, centred at unit scale. Tapping the panel
        // destroys it and clears m_tmpObjUI.
        m_tmpObjUI = (GameObject)GameObject.Instantiate(Resources.Load("UI/GodballUI/Guide"));
        m_tmpObjUI.transform.SetParent(UIManager.instance.g.transform);
        m_tmpObjUI.GetComponent<RectTransform>().localPosition = Vector3.zero;
        m_tmpObjUI.GetComponent<RectTransform>().localScale = Vector3.one;

        m_tmpObjUI.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(
            delegate()
            {
                GameObject.Destroy(m_tmpObjUI);
                m_tmpObjUI = null;
            }
            );
    }

    void GoldballEventClick(GameObject obj, Vector2 v)
    {
        if (obj == m_awl_anim || obj.GetComponent<GoldballObject>())
        {
            // A tap on the awl animation or on an egg opens the guide only when none is open, so
            // this path shows at most one guide at a time.
            if (m_tmpObjUI == null)
            {
                Guide();
            }
        }
    }


}


/// <summary>
/// Message keys; Scene_Share is both the native share function name and the message the share
/// result arrives on.
/// </summary>
public class GoldballEvent
{
    public static string GUIDE_OK = "GUIDE_OK";
    public static string PHOTO_UP_OK = "PHOTO_UP_OK";

    public static string Scene_Share = "Scene_Share";
}
