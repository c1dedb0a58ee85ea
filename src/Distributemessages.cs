/*
 * Drives the guide sprite's guidance flow as a message hub. Awake registers for the DISTRIBUT_*
 * ids. Start fetches a server parameter and, if the sprite switch is "enable" or the request
 * fails, Init starts either the first-time guide or the daily guide depending on the GUIED2
 * PlayerPrefs flag. ProcessEvent turns each incoming DISTRIBUT_* message into a UI_* message and
 * records the current NPC step in tmpNpc_Guide_State, which SetText, the network timeouts and the
 * angle checks read later. Update polls scene checks each frame behind boolean gates that
 * OffFeatures clears and OpenFeatures or DailyData set. SetGlobalstate, triggered by
 * DISTRIBUT_STATE_INIT, moves every phase into DAILY.
 */
using DG.Tweening;
using LitJson;
using EvteTia;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;


    /// <summary>
    /// 分步生成 信息
    /// </summary>
    public class Distributemessages : DistributBase {

        /// <summary>
        /// Init activates this object in both the guide branch and the daily branch.
        /// </summary>
        public GameObject jingling;
        /// <summary>
        /// Set in Awake; ElvetManager reaches Globalstate, SetText and the feature switches through
        /// it.
        /// </summary>
        private static Distributemessages instance;
        /// <summary>
        /// Current phase. It chooses the branch taken by SetGlobalstate, FindMesges and
        /// UserAngleFeatures, and ElvetManager.Dstribution reads it through the Globalstate
        /// property.
        /// </summary>
        private Globalstate m_globalstate;

        //精灵开关
        public bool isOpen;
        /// <summary>
        /// Filled from newbie_guide.sprite_click_uri when the server answers with ret_code "0".
        /// </summary>
        public string HttpUrl;
        private bool IsFeatures = true; //初始化Item 效果



        /// <summary>
        /// Step of the NPC prompt last sent. SetText reads it to suppress text during moves,
        /// NetworkError and NetworkErrorTow read it to tell whether the search step is still
        /// current, and FindMesges reads it to hold back the daily back prompt.
        /// </summary>
        public Npc_Guide_State tmpNpc_Guide_State;

       
         /// <summary>
         /// Step saved by UserAngleFeatures in the GUIED phase before it switches to
         /// NPC_GUIDE_ERECT; it is re-sent as a message id once the angle recovers.
         /// </summary>
         private Npc_Guide_State tmpNpc_Guide_StateTow;
        //引导完成 步骤
        private int GuideProcess;




        //是否软解面向
        private bool m_isUserAngle;
        //是否初始化
        private bool m_IsInit;

        /// <summary>
        /// Set when the gyro check passes; Update then calls GuiedData every frame until item data
        /// is present.
        /// </summary>
        private bool isGuiedData;
        /// <summary>
        /// Together with isAboutFeatures and isDetectItemFeatures, this gates the per-frame checks
        /// in Update. OpenFeatures, DailyData and the loaded branch of DISTRIBUT_GUIDE_LOAD set all
        /// three; OffFeatures clears them.
        /// </summary>
        private bool isUserAngleFeatures;
        private bool isAboutFeatures;
        private bool isFindAboutFeatures;
        private bool isDetectItemFeatures;
        /// <summary>
        /// Set by DISTRIBUT_DAILY_GAZE; DailyData is polled until item data loads and then opens
        /// the feature gates.
        /// </summary>
        private bool isDailyData;
        /// <summary>
        /// Set by DISTRIBUT_DAILY_SAY and DISTRIBUT_GUIDE_BACK; the DAILY case of SetGlobalstate
        /// consumes it to reopen the features once.
        /// </summary>
        private bool isNpcClick;
        private bool isItemEvent;

        public Text ttt;
        /// <summary>
        /// Snapshot of the step taken whenever NPC_TEXT is sent.
        /// </summary>
        private Npc_Guide_State m_textGuideState;
        /// <summary>
        /// SetText only sends NPC_TEXT while this is true; DISTRIBUT_GUIDE_START sets it and
        /// DISTRIBUT_GO_GHIED clears it.
        /// </summary>
        private bool isSetText;

        
        public Distributemessages() { }

        public static Distributemessages Instance {
            get { return instance; }
        }

        /// <summary>
        /// The public setter lets other code change the phase directly, bypassing SetGlobalstate.
        /// </summary>
        public Globalstate Globalstate
        {
            get { return m_globalstate; }
            set { m_globalstate = value; }
        }

        /// <summary>
        /// Registration happens in Awake so the component can receive the listed ids before any of
        /// them are sent.
        /// </summary>
        void Awake()
        {
            instance = this;
            msgIds = new ushort[] {
                UIMsg.DISTRIBUT_STATE_INIT,
                UIMsg.DISTRIBUT_GUIDE_START,
                UIMsg.DISTRIBUT_GUIDE_GTRO,
                UIMsg.DISTRIBUT_GUIDE_LOAD,
                UIMsg.DISTRIBUT_GUIDE_ERECT,
                UIMsg.DISTRIBUT_GUIDE_FIND,
                UIMsg.DISTRIBUT_GUIDE_GATHER,
                UIMsg.DISTRIBUT_GUIDE_SHATE,
                UIMsg.DISTRIBUT_DAILY_GAZE,
                UIMsg.DISTRIBUT_DAILY_SAY,
                UIMsg.DISTRIBUT_GUIDE_BACK,
                UIMsg.DISTRIBUT_GO_GHIED

            };
            RegistSelf(this, msgIds);
        }


        void Start()
        {
            StartCoroutine(SpruteSwutch());

        }

        /// <summary>
        /// There are four outcomes. A request error still calls Init. A ret_code of "0" with
        /// sprite_switch "enable" calls Init. A ret_code of "0" with any other switch sets
        /// Null_GUIED. Any other ret_code changes nothing. In the last two cases isOpen stays
        /// false.
        /// </summary>
        IEnumerator SpruteSwutch()
        {
            string URL = "/v1/sys/get_sys_parameter.json";
            string PROTOCOL_TYPE = "http://";
            string path = PROTOCOL_TYPE + FileConfig.SERVER_URL + URL;
            Debug.Log(path);
            WWW www = new WWW(path);
            // Suspends the coroutine until the download finishes or fails.
            yield return www;
            if (www.error==null)
            {
                Debug.Log("dddddddddddddddd"+www.text);
                JsonData jd = JsonMapper.ToObject(www.text);
               
                // Only a string ret_code equal to "0" counts as success.
                if ((string)(jd["ret_code"]) == "0")
                {
                    JsonData data = jd["parameter"];
                    JsonData dataTmp = data["newbie_guide"];
                    Debug.Log(dataTmp["sprite_switch"].ToJson());
                    HttpUrl = dataTmp["sprite_click_uri"].ToString();
                    if ((string)(dataTmp["sprite_switch"]) == "enable")
                    {
                       
                            Init();
                    }
                    else
                    {
                        m_globalstate = Globalstate.Null_GUIED;
                    }

                }
                
            }
            else
           {
                // A failed request still starts the sprite.
                Init();
                Debug.Log(" 请求 精灵引导 服务器出错" + www.error);

            }
           
        }

        /// <summary>
        /// Sets isOpen, then chooses the flow. PlayerPrefs.GetInt returns 0 for a missing key, so a
        /// first launch has GUIED2 at 0 and starts the guide. The GUIED case of SetGlobalstate
        /// stores 1, so later launches take the daily branch.
        /// </summary>
        void Init()
        {

            isOpen = true;
          

            if (PlayerPrefs.GetInt("GUIED2") == 0)
            {
                m_globalstate = Globalstate.GUIED;
                SkyNativeManager.Instance.Native_Call("Scene_Controlui", "value", "4");
                jingling.SetActive(true);
                MsgBase msg = new MsgBase(UIMsg.DISTRIBUT_GUIDE_START);
                SendMsg(msg);
                //新手引导
            }
            else
            {
                Debug.Log("bbbbbbbbbbbbbbbbbbbbbbbbbb");
                // Marking init here makes Features skip its one-time setup in the daily flow.
                m_IsInit = true;
                m_globalstate = Globalstate.DAILY;
                jingling.SetActive(true);
                MsgBase msg = new MsgBase(UIMsg.DISTRIBUT_DAILY_GAZE);
                SendMsg(msg);
                //每日引导
            }

        }
        //拍照后引导
        public void PhotographUpload()
        {
          // Until Init has run, an upload only marks the phase as Null_GUIED.
          if (!isOpen)
          {
              m_globalstate = Globalstate.Null_GUIED;
              return;
          }
            Debug.Log("layerPrefs.GetIntUPLOAD2)" + PlayerPrefs.GetInt("UPLOAD2"));
            //判断之前为开启 物品
            if (PlayerPrefs.GetInt("UPLOAD2") == 0)
            {
                // While UPLOAD2 is 0, each upload runs the first-upload prompt. Features stop, the
                // phase becomes FIRST_UPLOAD, and SetGlobalstate later returns it to DAILY.
                OffFeatures();
                ItemStoryManager.Instance.isPhoto = true;
                SkyNativeManager.Instance.Native_Call("Scene_Controlui", "value", "4");
                m_globalstate = Globalstate.FIRST_UPLOAD;
                tmpNpc_Guide_State = Npc_Guide_State.NPC_UPLOAD_PHOTOOK;
                // The NPC id that brings up the first-upload panel (ElvetMessaging pairs NPC_UPLOAD_BACK
                // with UI_UPLOAD_PHOTOOK); its OK button then sends NPC_UPLOAD_PHOTOOK (9019).
                MsgBase msg = new MsgBase((ushort)Npc_Guide_State.NPC_UPLOAD_BACK);
                SendMsg(msg);

            }
            else
            {
               
                // Otherwise features resume and ItemStoryManager is put in IMS_Stay, but only when
                // it is not already staying and no photo flow is flagged.
                if (!ItemStoryManager.Instance.IsState<IMS_Stay>() && !ItemStoryManager.Instance.isPhoto)
                {
                    OpenFeatures();
                    ItemStoryManager.Instance.SetState<IMS_Stay>();
                }
              
            }
        }


        /// <summary>
        /// Each case maps one DISTRIBUT id to a UI id and records the matching NPC step, so later
        /// checks know which prompt is showing.
        /// </summary>
        public override void  ProcessEvent(MsgBase tmpMsg)
        {
        switch (tmpMsg.msgId)
        {
            //发送状态
            case UIMsg.DISTRIBUT_GO_GHIED:
                // Stops SetText prompts once the guide is leaving.
                isSetText = false;
                MsgBase msgBase_1 = new MsgBase(UIMsg.UI_GUIDE_BACK);
                SendMsg(msgBase_1);

                break;
            //释放 精灵消息
            case UIMsg.DISTRIBUT_STATE_INIT:
                // ElvetManager.OnMouseUpClick sends DISTRIBUT_STATE_INIT after a back move, which
                // advances the phase here.
                SetGlobalstate();
                break;
            //数据为0发送检测成功消息
            case UIMsg.DISTRIBUT_GUIDE_GATHER:
                // Stops the angle and item polling while the gather prompt is showing.
                OffFeatures();
                tmpNpc_Guide_State = Npc_Guide_State.NPC_GUIDE_GATHER;
                MsgBase msgBase1 = new MsgBase(UIMsg.UI_GUIDE_GATHER);
                    SendMsg(msgBase1);
                break;
            //范围内消息
            case UIMsg.DISTRIBUT_GUIDE_SHATE:
                tmpNpc_Guide_State = Npc_Guide_State.NPC_GUIDE_SHATE;
                MsgBase msgBase = new MsgBase(UIMsg.UI_GUIDE_SHATE);
                SendMsg(msgBase);
                break;
            //开始检测 Vufaro
            case UIMsg.DISTRIBUT_GUIDE_START: {
                    Debug.Log("引导开始");
                    // Forces the guide phase even if the message arrives from elsewhere.
                    m_globalstate = Globalstate.GUIED;
                    isSetText = true;
                    OffFeatures();
                    tmpNpc_Guide_State = Npc_Guide_State.NPC_GUIDE_START;
                    //发送Ui 
                    MsgBase _msgBase = new MsgBase(UIMsg.UI_GUIDE_START);
                        SendMsg(_msgBase);
                    }
                    break;
            //发送开始Find 点击
            case UIMsg.DISTRIBUT_GUIDE_FIND:
                    // FindMesges sends DISTRIBUT_GUIDE_FIND when an item first becomes centred in
                    // the GUIED phase.
                    MsgBase findMsagBase = new MsgBase(UIMsg.UI_GUIDE_FIND);
                    SendMsg(findMsagBase);
                tmpNpc_Guide_State = Npc_Guide_State.NPC_GUIDE_FIND;
                break;

            //检测到 物品  检测到Vuforira 发送
            case UIMsg.DISTRIBUT_GUIDE_GTRO:
                //除了Ui 坐标 下是其他条件
                if (IsGtro())
                {
                    // With the gyro ready, DISTRIBUT_GUIDE_LOAD is sent at once. If item data is
                    // missing, that case shows the search prompt while GuiedData keeps polling,
                    // and GuiedData sends LOAD again when the data appears, this time taking the
                    // loaded branch.
                    isGuiedData = true;
                    Debug.Log("陀螺仪 数据去看看 是否 加载进来 Item 数据");

                    MsgBase _msgBase = new MsgBase(UIMsg.DISTRIBUT_GUIDE_LOAD);
                    SendMsg(_msgBase);
                }
                else
                {
                    Debug.Log("向NPC 发送 陀螺仪消息");
                        // 发送消息
                        ItemStoryManager.Instance.SetState<IMS_Init>();
                        MsgBase _msgBase_1 = new MsgBase(UIMsg.UI_GUIDE_GTRO);
                        SendMsg(_msgBase_1);
                   
                    tmpNpc_Guide_State = Npc_Guide_State.NPC_GUIDE_GTRO;
                    }
                
                break;
            //检测 到数据
            case UIMsg.DISTRIBUT_GUIDE_LOAD:

                if (IsLoader())
                {
                        Debug.Log("DISTRIBUT_GUIDE_LOAD   判断 手机是否   ");
                   
                        // Data is present, so polling stops and the three feature checks start.
                        // UpdatePhotoRefresh.IsOk is cleared until SetItmeStoryDtate sets it
                        // again.
                        isGuiedData = false;

                        isUserAngleFeatures = true;
                        isAboutFeatures = true;
                        isDetectItemFeatures = true;
                        ItemStoryManager.Instance.SetState<IMS_Init>();
                        Debug.Log("fffffffffffff判断fffffffffff");
                        SkySceneManager.Instance.GetComponent<UpdatePhotoRefresh>().IsOk = false;

                    }
                    else
                    {
                    
                    MsgBase _msgBase_2 = new MsgBase(UIMsg.UI_GUIDE_SEARCH);
                        SendMsg(_msgBase_2);

                        tmpNpc_Guide_State = Npc_Guide_State.NPC_GUIDE_SEARCH;
                        // After 15 seconds, NetworkError shows the fail prompt only if the step is
                        // still NPC_GUIDE_SEARCH. Any prompt that rewrites the step in the
                        // meantime prevents it.
                        Invoke("NetworkError", 15);
                    }
                break;
            //检测 到手机没有用面相 
            case UIMsg.DISTRIBUT_GUIDE_ERECT:

                MsgBase _msgBase_5 = new MsgBase(UIMsg.UI_GUIDE_GATHER);
                SendMsg(_msgBase_5);
                tmpNpc_Guide_State = Npc_Guide_State.NPC_GUIDE_GATHER;

                break;
            case UIMsg.DISTRIBUT_DAILY_GAZE:

                // DailyData now polls every frame; NetworkErrorTow checks after 15 seconds whether
                // the step is still NPC_DAILY_SEARCH.
                isDailyData = true;
                tmpNpc_Guide_State = Npc_Guide_State.NPC_DAILY_SEARCH;
                MsgBase _GazeMsgBase = new MsgBase(UIMsg.UI_DAILY_SEARCH);
                SendMsg(_GazeMsgBase);
                Invoke("NetworkErrorTow", 15);

                break;
            case UIMsg.DISTRIBUT_DAILY_SAY:
                // ElvetManager.Npc_Click sends this message only when the NPC is in its Back
                // state. isNpcClick makes the next SetGlobalstate reopen the features.
                OffFeatures();
                isNpcClick = true;
                ItemStoryManager.Instance.SetState<IMS_Init>();
                SkySceneManager.Instance.GetComponent<UpdatePhotoRefresh>().IsOk = false;
                tmpNpc_Guide_State = Npc_Guide_State.NPC_DAILY_SAY;

                EvteTia.SkyNativeManager.Instance.Native_Call("Scene_Controlui", "value", "4");
                //泡泡出来
                MsgBase _msgBase_8 = new MsgBase(UIMsg.UI_DAILY_SAY);
                SendMsg(_msgBase_8);
                break;
            //点击引导 退出引导 判断条件
            case UIMsg.DISTRIBUT_GUIDE_BACK: {

                        isNpcClick = true;
                        MsgBase _msgBase_dd = new MsgBase(UIMsg.UI_DAILY_BACK);
                        SendMsg(_msgBase_dd);

                    }

                break;
        }
      }

        void Guied()
        {
            
        }
        //是否加载 陀螺仪 数据
        bool IsGtro()
        {
        
            return SkySceneManager.Instance.IsGyro();
        }
        //是否加载视频数据
        bool IsLoader()
        {
            return SkySceneManager.Instance.IsDataItem();
        }
        //检测 Item 画面中心
        bool IsSvreenPhoto()
        {
            return SkySceneManager.Instance.IsSvreenPhoto();
        }
        //网体链接异常
        void NetworkError()
        {

            // Any step other than the search step means loading progressed, so no failure prompt
            // is shown.
            if (tmpNpc_Guide_State != Npc_Guide_State.NPC_GUIDE_SEARCH)
            {

               
                return;
            }

            MsgBase _msgBase_9 = new MsgBase(UIMsg.UI_GUIDE_NETFAIL);
            SendMsg(_msgBase_9);
        }
        void NetworkErrorTow()
        {
            // Same check as NetworkError, applied to the daily search step.
            if (tmpNpc_Guide_State != Npc_Guide_State.NPC_DAILY_SEARCH)
            {
                return;
            }
 

            MsgBase _msgBase_9 = new MsgBase(UIMsg.UI_DAILY_NETFAIL);
            
            SendMsg(_msgBase_9);
        }
        public bool IsItemEvent
        {
            get { return isItemEvent;}
            set { isItemEvent = value; }
        }

    
    /// <summary>
    /// Countdown used by SetText. It decreases every frame, and SetText resets it to 6, so NPC_TEXT
    /// can go out at most once every 6 seconds.
    /// </summary>
    float TextTime;

    /// <summary>
    /// AboutFeatures itself calls UserAngleFeatures and DetectItemFeatures, so with all gates open
    /// those checks run twice per frame. The final queue check comes last so it overrides any gate
    /// opened earlier in the same frame.
    /// </summary>
    void Update()
    {
        TextTime -= Time.deltaTime;

        if (isGuiedData)
        {
                Debug.Log("陀螺仪 isGuiedData数据");
            GuiedData();
        }

        if (isUserAngleFeatures)
        {
            UserAngleFeatures();
        }

        if (isAboutFeatures)
        {
            AboutFeatures();
        }

        if (isDetectItemFeatures)
        {
            DetectItemFeatures();
        }

        if (isDailyData)
        {
            DailyData();
        }

        // While either photo queue holds entries, the gates are cleared every frame.
        if (ItemStoryManager.Instance.PhotoItemQueueMove.Count != 0 || ItemStoryManager.Instance.PhotoItemQueue.Count != 0)
        {
            OffFeatures();
        }

    }

    /// <summary>
    /// All three cases end in DAILY, clear isPhoto, make the "5" native call and run
    /// SetItmeStoryDtate. They differ in when features reopen: after 1 second for GUIED and
    /// FIRST_UPLOAD, and for DAILY only if the NPC was clicked.
    /// </summary>
    void SetGlobalstate()
    {
        Debug.Log("-------------SetGlobalstate");
        switch (m_globalstate)
        {
            //GUIDE START ->DAILY SAY
            case Globalstate.GUIED:
                    Invoke("OpenFeatures", 1);
                        m_globalstate = Globalstate.DAILY;
                        ItemStoryManager.Instance.isPhoto = false;
                        SetItmeStoryDtate();
                        // Persisting the flag makes the next Init take the daily branch.
                        PlayerPrefs.SetInt("GUIED2", 1);
                        SkyNativeManager.Instance.Native_Call("Scene_Controlui", "value", "5");

                break;
            //DAIL SAY ->DAILY SEARCH 
            case Globalstate.DAILY:
                    if (isNpcClick)
                    {
                        Invoke("OpenFeatures", 1);
                        isNpcClick = false;
                    }
                    // Clearing the latch lets FindMesges send UI_DAILY_BACK again.
                    IsBack = false;
                    m_globalstate = Globalstate.DAILY;
                    Debug.Log("DAILY!!!!!!!!!!!!!!!!!!");
                    ItemStoryManager.Instance.isPhoto = false;
                    SkyNativeManager.Instance.Native_Call("Scene_Controlui", "value", "5");
                    SetItmeStoryDtate();

                break;
            //拍照消息 DAILY SAY ->  DAILY SEARCH
            case Globalstate.FIRST_UPLOAD:
                Invoke("OpenFeatures", 1);
                m_globalstate = Globalstate.DAILY;
                ItemStoryManager.Instance.isPhoto = false;
                SkyNativeManager.Instance.Native_Call("Scene_Controlui", "value", "5");
                SetItmeStoryDtate();



                break;
        }

    }

    /// <summary>
    /// Same as OpenFeatures, plus the "5" native call.
    /// </summary>
    void OpenFeatresTime()
    {
        OpenFeatures();
        SkyNativeManager.Instance.Native_Call("Scene_Controlui", "value", "5");
    }

    //设置生成物体方式
    void SetItmeStoryDtate()
    {
        // Switches to IMS_Stay when the story manager is in IMS_Init. It also switches from
        // IMS_Photo, but only when neither isPhotoBack nor isPhoto is set. In every other state it
        // leaves things unchanged.
        if (ItemStoryManager.Instance.IsState<IMS_Init>() ||( ItemStoryManager.Instance.IsState<IMS_Photo>() && !isPhotoBack && !ItemStoryManager.Instance.isPhoto))
        {

            ItemStoryManager.Instance.SetState<IMS_Stay>();
            SkySceneManager.Instance.GetComponent<UpdatePhotoRefresh>().IsOk = true;
            return;
        }

    }


    /// <summary>
    /// ElvetManager.SetText calls this for guide steps.
    /// </summary>
    public void SetText()
    {
        if (TextTime < 0f)
        {
            Debug.Log("                SetText");
            // The timer is reset before the early returns, so a suppressed call still waits
            // another 6 seconds.
            TextTime = 6;
            // 如果 在移动 停止发送消息
            if (ElvetManager.Instance.isMove)
            {
                return;
            }
            // 如果在移动 停止发送消息
            if (tmpNpc_Guide_State == Npc_Guide_State.NPC_GUIDE_LEFT || tmpNpc_Guide_State == Npc_Guide_State.NPC_GUIDE_RIGHT )
            {
                return;
            }
            
            // Back and ERECT prompts are also left without text.
            if (tmpNpc_Guide_State == Npc_Guide_State.NPC_DAILY_BACK || tmpNpc_Guide_State == Npc_Guide_State.NPC_UPLOAD_BACK || tmpNpc_Guide_State == Npc_Guide_State.NPC_GUIDE_ERECT)
            {
                return;
            }

            if (isSetText)
            {
                m_textGuideState = tmpNpc_Guide_State;
                MsgBase _msgBase = new MsgBase(UIMsg.NPC_TEXT);
                SendMsg(_msgBase);
            }
        }

    }

    void GuiedData()
    {
        // Called each frame while isGuiedData is set. Only loaded data hands control back to the
        // DISTRIBUT_GUIDE_LOAD case.
        bool isLoad = SkySceneManager.Instance.IsDataItem();

        if (isLoad)
        {
                Debug.Log("如果有数据");
     
            isGuiedData = false;
                
            ItemStoryManager.Instance.SetState<IMS_Init>();
            MsgBase _msgBase_0 = new MsgBase(UIMsg.DISTRIBUT_GUIDE_LOAD);
            SendMsg(_msgBase_0);
        }
    }

    void DailyData()
    {
        // On loaded data this opens the feature gates directly, without a message.
        bool isLoad = SkySceneManager.Instance.IsDataItem();

        if (isLoad)
        {
        
            isDailyData = false;
            isUserAngleFeatures = true;
            isAboutFeatures = true;
            isDetectItemFeatures = true;
            

        }
    }


    /// <summary>
    /// Runs the angle check first. A centred item ends the check. Otherwise, only while the angle
    /// is acceptable, Findphotos decides the hint: 0 sends nothing, 1 prompts left, and any other
    /// value prompts right.
    /// </summary>
    void AboutFeatures()
    {
            Debug.Log("AboutFeatures ====="+m_isUserAngle);
            UserAngleFeatures();
            //判断 检测到 Item 中心
            if (DetectItemFeatures())
            {
                return;
            }
            if (!m_isUserAngle)
            {
                Debug.Log("AboutFeatures ===2==" + SkySceneManager.Instance.Findphotos());
            if (SkySceneManager.Instance.Findphotos() == 0)
                {

                    return;
                }
                else if (SkySceneManager.Instance.Findphotos() == 1)
                {
                    MsgBase _msgBase_3 = new MsgBase(UIMsg.UI_GUIDE_LEFT);
                    SendMsg(_msgBase_3);

                    tmpNpc_Guide_State = Npc_Guide_State.NPC_GUIDE_LEFT;
                    return;
                }
                else
                {
                    MsgBase _msgBase_2 = new MsgBase(UIMsg.UI_GUIDE_RIGHT);
                    SendMsg(_msgBase_2);
                    tmpNpc_Guide_State = Npc_Guide_State.NPC_GUIDE_RIGHT;
                    return;
                }
            }
    }
    //头部面部朝向 数据
    void UserAngleFeatures()
    {
      
        //如果 在面相范围内  执行
        bool isAngle = SkySceneManager.Instance.IsUserAngle();
        // A wrong angle sets m_isUserAngle, which stops AboutFeatures' direction hints. Only the
        // GUIED phase saves the previous step for later restoring.
        if (false == isAngle)
        {
            Debug.Log("isAngle------false-----");
            //切换检测状态
            m_isUserAngle = true;
            if (m_globalstate == Globalstate.GUIED)
            {
                //发送开启检测步骤
                if (tmpNpc_Guide_State != Npc_Guide_State.NPC_GUIDE_ERECT)
                {
                    // The state becomes ERECT here, so this prompt and the save happen once
                    // while the angle stays wrong.
                    tmpNpc_Guide_StateTow = tmpNpc_Guide_State;
                    tmpNpc_Guide_State = Npc_Guide_State.NPC_GUIDE_ERECT;
                    MsgBase _msgBase_7 = new MsgBase(UIMsg.UI_GUIDE_ERECT);
                    SendMsg(_msgBase_7);
                }
            }
            else
            {
                Debug.Log("Globalstate.GUIED--------" + m_globalstate);
                // In other phases, ERECT is prompted once while the angle stays wrong.
                if (tmpNpc_Guide_State == Npc_Guide_State.NPC_GUIDE_ERECT)
                {
                    return;
                }

                tmpNpc_Guide_State = Npc_Guide_State.NPC_GUIDE_ERECT;
                MsgBase _msgBase_8 = new MsgBase(UIMsg.UI_GUIDE_ERECT);
                SendMsg(_msgBase_8);

            }


        }
        else
        {

            Debug.Log("isAngle------true-----");
            // This acts only on the first good reading after a bad one. DAILY sends UI_DAILY_BACK.
            // Other phases restore the saved step and send it as a message id, the same ushort
            // cast used in PhotographUpload.
            if (m_isUserAngle)
            {
                Debug.Log("m_isUserAngle------true-----");
                m_isUserAngle = false;
                if (m_globalstate == Globalstate.DAILY)
                {
                    MsgBase _msgBase = new MsgBase(UIMsg.UI_DAILY_BACK);
                    SendMsg(_msgBase);
                    return;
                }
                tmpNpc_Guide_State = tmpNpc_Guide_StateTow;
                MsgBase _msgBase_1 = new MsgBase((ushort)tmpNpc_Guide_StateTow);
                SendMsg(_msgBase_1);

            }
        }
    }

    public void OffFeatures()
    {
            // isDailyData is not cleared, so daily polling continues.
            Debug.Log("OffFeatures");
            isUserAngleFeatures = false;
            isAboutFeatures = false;
            isDetectItemFeatures = false;
            isGuiedData = false;
        
    }
    public void OpenFeatures()
    {

        // Resetting both latches lets FindMesges send again after features reopen.
        IsFind = false;
        IsBack = false;
        isUserAngleFeatures = true;
        isAboutFeatures = true;
        isDetectItemFeatures = true;
    }
    /// <summary>
    /// One-shot latch for the GUIED find message.
    /// </summary>
    bool IsFind;
    /// <summary>
    /// One-shot latch for the DAILY back prompt.
    /// </summary>
    bool IsBack;
    //如果 在 Item 屏幕中心  返回真
    bool DetectItemFeatures()
    {
        // Returns true while an item is centred on screen, and calls FindMesges in that case.
        bool isDetect = IsSvreenPhoto();
        if (false == isDetect)
        {
            Debug.Log("DetectItemFeatures   false");
            isAboutFeatures = true;
            // Losing the centred item clears both one-shot latches, so FindMesges sends once
            // each time an item becomes centred.
            IsFind = false;
            IsBack = false;
            return isDetect;
        }
        Debug.Log("DetectItemFeatures   true");
        FindMesges();
        return isDetect;
    }

    //发送检测到寻找物体
    public void FindMesges()
    {
        // The GUIED phase sends DISTRIBUT_GUIDE_FIND once per centring and stops AboutFeatures.
        // The DAILY phase sends UI_DAILY_BACK once unless the NPC is already back or speaking. The
        // FIRST_UPLOAD phase sends nothing.
        switch (m_globalstate)
        {
            case Globalstate.GUIED:
                if (!IsFind)
                {
                        Debug.Log("_________GUIED___________2____");
                        tmpNpc_Guide_State = Npc_Guide_State.NPC_GUIDE_FIND;
                    MsgBase _msgBase_0 = new MsgBase(UIMsg.DISTRIBUT_GUIDE_FIND);
                    SendMsg(_msgBase_0);
                    IsFind = true;
                    isAboutFeatures = false;
                }

                break;
            case Globalstate.DAILY:

                if (!IsBack)

                {
                    // Returning before IsBack is set means the prompt is retried on a later frame.
                    if (ElvetManager.Instance.TmpMoveState == ElveMoveState.Back || tmpNpc_Guide_State == Npc_Guide_State.NPC_DAILY_SAY)
                    {
                        return;
                    }
                    Debug.Log("_________DAILY__________DAILY___");
                    MsgBase _msgBase_0 = new MsgBase(UIMsg.UI_DAILY_BACK);
                    SendMsg(_msgBase_0);
                    IsBack = true;
                    isAboutFeatures = false;
                    tmpNpc_Guide_State = Npc_Guide_State.NPC_GUIDE_BACK;
                }

                break;
            case Globalstate.FIRST_UPLOAD:
                break;

        }
    }

        //日常状态拍照返回 引导Ui 

        public void DailyPhotoBack()
        {

            // Features stop and isPhotoBack is set, which keeps SetItmeStoryDtate from leaving
            // IMS_Photo.
            OffFeatures();
        isPhotoBack = true;
            tmpNpc_Guide_State = Npc_Guide_State.NPC_DAILY_BACK;
            MsgBase msgBase = new MsgBase(UIMsg.UI_DAILY_BACK);
            SendMsg(msgBase);
        
    }
    public bool isPhotoBack;


    //Item 检测效果开启
    void Features()
    {
        //检测效果开启
        if ( !m_IsInit && SkySceneManager.Instance.IsStoryObjectCount() != 0 && !ItemStoryManager.Instance.IsState<IMS_Init>())
        {

            // m_IsInit makes this run at most once, and Init's daily branch sets m_IsInit in
            // advance.
            ItemStoryManager.Instance.SetState<IMS_Init>();
            SkySceneManager.Instance.GetComponent<UpdatePhotoRefresh>().IsOk = false;
            m_IsInit = true;
        }
    }

   
}
