/*
 * 实现UI界面的动画变化和显示隐藏的分配  
 */




using EvteTia;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class OptionsUiComponent : DistributBase
{

    #region 单例变量
    /// <summary>
    /// Set in Awake and exposed by Instance. ElvetMessaging and GuideMessaging reach this component
    /// only through it, so this Awake must have run before they do.
    /// </summary>
    private static OptionsUiComponent instance;
    #endregion

    #region 动画时间获取


    /// <summary>
    /// Refilled from layer 0 of animator on each Update while a close is pending.
    /// </summary>
    private AnimatorStateInfo animatorInfo;   //动画组件
    /// <summary>
    /// Animator of the last panel passed to SetAnimatorInfo. OffAnimator and Update drive and watch
    /// this one, and it need not belong to tmpUIobject.
    /// </summary>
    private Animator animator; //动画组件
    /// <summary>
    /// True while Update waits for the UIClose state to finish. OffAnimator sets it and Update
    /// clears it.
    /// </summary>
    private bool IsOffAnimator;
    /// <summary>
    /// Panel currently chosen by AllocationGuideState. OnAnimator shows it and Update hides it when
    /// a close ends.
    /// </summary>
    private GameObject tmpUIobject;
    /// <summary>
    /// Panel that was showing when the wait bubble took over. SetText hides it and RedctionBack
    /// makes it current again.
    /// </summary>
    private GameObject tmpUIobjectTow;
    #endregion

    #region 关闭组件
    public static OptionsUiComponent Instance { get { return instance; } }

    #endregion
    #region UI组件接口

    /// <summary>
    /// 忽略界面
    /// </summary>
    GameObject m_CanvasignoreButton;
    /// <summary>
    /// 陀螺仪
    /// </summary>
    GameObject m_CanvasGyro;
    GameObject m_GyroButton;
    /// <summary>
    /// 开场白
    /// </summary>
    GameObject m_StartdialogueButton;//开场白界面
    GameObject m_CanvasStartdialogue;
    /// <summary>
    /// 寻找精灵
    /// </summary>
    GameObject m_CanvasSearch;
    GameObject m_CanvasSearchTow;
    /// <summary>
    /// 提示返回
    /// </summary>
    GameObject m_CanvasBack;
    /// <summary>
    /// 请求超时
    /// </summary>
    GameObject m_CanvasTimeout;
    GameObject m_TimeoutButton;
    /// <summary>
    /// 竖起精灵
    /// </summary>
    GameObject m_CanvasErect;
    GameObject m_CanvasErectTow;
    /// <summary>
    /// 向右转
    /// </summary>
    GameObject m_CanvasRight;
    /// <summary>
    /// 向左转
    /// </summary>
    GameObject m_CanvasLeft;
    /// <summary>
    /// 寻找精灵界面
    /// </summary>
    GameObject m_CanvasFind;
    GameObject m_FindButton;
    /// <summary>
    /// 等待收集精灵
    /// </summary>
    GameObject m_CanvasGather;
    GameObject m_GatherButton;
    /// <summary>
    /// 分享
    /// </summary>
    GameObject m_CanvasShate;
    GameObject m_ShateButton;
    /// <summary>
    /// 拍照界面
    /// </summary>
    GameObject m_CanvasPhoto;
    GameObject m_PhotoButton;
    /// <summary>
    /// 日常拍照
    /// </summary>
    GameObject m_CanvasTake;
    /// <summary>
    /// 切换机制
    /// </summary>
    GameObject m_CanvasWait;
    /// <summary>
    /// 对话
    /// </summary>
    GameObject m_CanvasSay;
    GameObject m_SayButton;
    GameObject m_SayButton01;
    GameObject m_SayButton02;
    GameObject m_SayButton03;
    /// <summary>
    /// 拍照完成界面
    /// </summary>
    GameObject m_CanvasPhotoOK;
    GameObject m_PhotoOKButton;
    /// <summary>
    /// 退出引导界面
    /// </summary>
    GameObject m_CanvasBack01;
    #endregion


    #region 声明组件
    /// <summary>
    /// Callback for the pending close, replaced by every AnimFinish call. It is run either directly
    /// by OffAnimator or by Update after the close animation.
    /// </summary>
    private palyFinish tmpPalyFinish;
    /// <summary>
    ///  动画置空  
    /// </summary>
    private string tmpStrings;

    /// <summary>
    /// 所以按钮
    /// </summary>
    private List<GameObject> tmpButtonList = new List<GameObject>();

    /// <summary>
    /// Every panel registered in Start. OnAnimator deactivates each one before showing the current
    /// panel.
    /// </summary>
    private  List<GameObject> tmpnList = new List<GameObject>();

    #endregion

    #region 事件类型
    Text m_tmpText;

    /// <summary>
    /// Stops SetText from repeating its show-and-timer sequence within one bubble cycle.
    /// RedctionBack clears it.
    /// </summary>
    bool istmpText;
    /// <summary>
    /// Marks a bubble cycle in progress. It is set just before the cycle's first close and cleared
    /// in RedctionBack.
    /// </summary>
    bool istmpNative_event;
    bool isBack;
    #endregion


    #region
    /// <summary>
    /// Only assigns the singleton, so Instance is valid for other components' Start methods. The
    /// panel references stay null until this component's Start runs.
    /// </summary>
    private void Awake()
    {

        instance = this;

    }

    /// <summary>
    /// Looks each panel and button up by name through UiManager, hides the panels and hooks the
    /// button clicks. Panels go into tmpnList and buttons into tmpButtonList. A message reaching
    /// AllocationGuideState before Start has run finds null references.
    /// </summary>
    private void Start()
    {
        //-------------------------------
        m_CanvasignoreButton = UiManager.Instance.GetGameObject("Canvasignore");//忽略界面
        // The ignore canvas itself carries the button listener. It goes into tmpButtonList, not
        // tmpnList, so OnAnimator's hide pass does not touch it.
        m_CanvasignoreButton.GetComponent<UIBehaviour>().AddButtonListener(cb: SignoreButton);//按钮点击事件监听

        tmpButtonList.Add(m_CanvasignoreButton);
        m_CanvasignoreButton.SetActive(false);
        m_CanvasGyro = UiManager.Instance.GetGameObject("CanvasGyro");//陀螺仪界面
        m_CanvasGyro.SetActive(false);
        m_GyroButton = UiManager.Instance.GetGameObject("GyroButton");
        m_GyroButton.GetComponent<UIBehaviour>().AddButtonListener(cb: GyroButtonClick);//按钮点击事件监听
        tmpButtonList.Add(m_GyroButton);
        tmpnList.Add(m_CanvasGyro);
        m_StartdialogueButton = UiManager.Instance.GetGameObject("StartdialogueButton");
        m_StartdialogueButton.GetComponent<UIBehaviour>().AddButtonListener(cb: StartdialogueButtonClick);//按钮点击事件监听
        tmpButtonList.Add(m_StartdialogueButton);
        m_CanvasStartdialogue = UiManager.Instance.GetGameObject("CanvasStartdialogue");//开场白界面
        m_CanvasStartdialogue.SetActive(false);
        tmpnList.Add(m_CanvasStartdialogue);
        m_CanvasSearch = UiManager.Instance.GetGameObject("CanvasSearch");//寻找精灵
        m_CanvasSearch.SetActive(false);
        tmpnList.Add(m_CanvasSearch);
        m_CanvasSearchTow = UiManager.Instance.GetGameObject("CanvasSearch01");//寻找精灵
        m_CanvasSearchTow.SetActive(false);
        tmpnList.Add(m_CanvasSearchTow);
        m_CanvasBack = UiManager.Instance.GetGameObject("CanvasBack");//返回提示
        m_CanvasBack.SetActive(false);
        tmpnList.Add(m_CanvasBack);
        //----------------------
        m_CanvasTimeout = UiManager.Instance.GetGameObject("CanvasTimeout");//请求超时
        m_CanvasTimeout.SetActive(false);
        tmpnList.Add(m_CanvasTimeout);
        m_TimeoutButton = UiManager.Instance.GetGameObject("TimeoutButton");
        m_TimeoutButton.GetComponent<UIBehaviour>().AddButtonListener(cb: TimeoutButtonClick);//按钮点击事件监听
        tmpButtonList.Add(m_TimeoutButton);
        m_CanvasErect = UiManager.Instance.GetGameObject("CanvasErect");//竖起精灵
        m_CanvasErect.SetActive(false);
        tmpnList.Add(m_CanvasErect);

        m_CanvasErectTow = UiManager.Instance.GetGameObject("CanvasErect01");//竖起精灵
        m_CanvasErectTow.SetActive(false);
        tmpnList.Add(m_CanvasErectTow);

        m_CanvasRight = UiManager.Instance.GetGameObject("CanvasRight");//向右转
        m_CanvasRight.SetActive(false);
        tmpnList.Add(m_CanvasRight);
        m_CanvasLeft = UiManager.Instance.GetGameObject("CanvasLeft");//向左转
        m_CanvasLeft.SetActive(false);
        tmpnList.Add(m_CanvasLeft);
        m_CanvasFind = UiManager.Instance.GetGameObject("CanvasFind");//寻找精灵界
        m_CanvasFind.SetActive(false);
        tmpnList.Add(m_CanvasFind);
        m_FindButton = UiManager.Instance.GetGameObject("FindButton");
        m_FindButton.GetComponent<UIBehaviour>().AddButtonListener(cb: FindButtonClick);//按钮点击事件监听
        tmpButtonList.Add(m_FindButton);
        m_CanvasGather = UiManager.Instance.GetGameObject("CanvasGather");//收集界面
        m_CanvasGather.SetActive(false);
        tmpnList.Add(m_CanvasGather);
        m_GatherButton = UiManager.Instance.GetGameObject("GatherButton");
        m_GatherButton.GetComponent<UIBehaviour>().AddButtonListener(cb: GatherButtonClick);//按钮点击事件监听
        tmpButtonList.Add(m_GatherButton);
        m_CanvasShate = UiManager.Instance.GetGameObject("CanvasShate");//分享界面
        m_CanvasShate.SetActive(false);
        tmpnList.Add(m_CanvasShate);

        m_ShateButton = UiManager.Instance.GetGameObject("ShateButton");
        m_ShateButton.GetComponent<UIBehaviour>().AddButtonListener(cb: ShateButtonClick);//按钮点击事件监听
        tmpButtonList.Add(m_ShateButton);
        //-----------------------------
        m_CanvasPhoto = UiManager.Instance.GetGameObject("CanvasPhoto");//拍照
        m_CanvasPhoto.SetActive(false);
        tmpnList.Add(m_CanvasPhoto);
        m_PhotoButton = UiManager.Instance.GetGameObject("PhotoButton");
        m_PhotoButton.GetComponent<UIBehaviour>().AddButtonListener(cb: PhotoButtonClick);//按钮点击事件监听
        tmpButtonList.Add(m_PhotoButton);
        m_CanvasTake = UiManager.Instance.GetGameObject("CanvasTake");//日常拍照
        m_CanvasTake.SetActive(false);

        m_CanvasWait = UiManager.Instance.GetGameObject("CanvasWait");//等待交互
        m_CanvasWait.SetActive(false);
        tmpnList.Add(m_CanvasWait);
        m_CanvasSay = UiManager.Instance.GetGameObject("CanvasSay");//对话
        m_CanvasSay.SetActive(false);
        tmpnList.Add(m_CanvasSay);
        m_SayButton = UiManager.Instance.GetGameObject("SayButton");
        m_SayButton.GetComponent<UIBehaviour>().AddButtonListener(cb: SayButtonClick);//按钮点击事件监听
        tmpButtonList.Add(m_SayButton);
        m_SayButton01 = UiManager.Instance.GetGameObject("SayDialogButton01");
        m_SayButton01.GetComponent<UIBehaviour>().AddButtonListener(cb: SayButtonClick01);//按钮点击事件监听
        m_SayButton02 = UiManager.Instance.GetGameObject("SayDialogButton02");//点击进入商城
        m_SayButton02.GetComponent<UIBehaviour>().AddButtonListener(cb: SayButtonClick02);//按钮点击事件监听
        m_SayButton03 = UiManager.Instance.GetGameObject("SayDialogButton03");//戳一戳
        m_SayButton03.GetComponent<UIBehaviour>().AddButtonListener(cb: SayButtonClick03);//按钮点击事件监听

        m_CanvasPhotoOK = UiManager.Instance.GetGameObject("CanvasPhotoOK");//拍照完成
        m_CanvasPhotoOK.SetActive(false);
        tmpnList.Add(m_CanvasPhotoOK);
        m_PhotoOKButton = UiManager.Instance.GetGameObject("PhotoOKButton");
        m_PhotoOKButton.GetComponent<UIBehaviour>().AddButtonListener(cb: PhotoOKButtonClick);//按钮点击事件监听

        m_CanvasBack01 = UiManager.Instance.GetGameObject("CanvasBack01");//上传回退
        m_CanvasBack01.SetActive(false);
        tmpnList.Add(m_CanvasBack01);
        //---------------------------------
    }

    #endregion



    #region  界面控制



    /// <summary>
    /// 播放关闭动画
    /// </summary>
    private void OffAnimator()
    {
        // With no current panel there is nothing to animate, so the callback runs at once.
        if (tmpUIobject == null)
        {
            tmpPalyFinish();
            Debug.Log("tmpUIobject  null");
            return;
        }

        // Only an active animator object can play the close: AnimatorInt 3 starts it, and Update
        // polls for its end. An inactive one is hidden and its callback run immediately, or left
        // alone when no callback was given.
        if (animator.gameObject.activeSelf)
        {
            Debug.Log("播放关闭动画" + animator.name);
            animator.SetInteger("AnimatorInt", 3);
            IsOffAnimator = true;
        }
        else
        {
            if (tmpPalyFinish != null)
            {
                tmpUIobject.SetActive(false);
                tmpPalyFinish();
            }
        }

    }

    /// <summary>
    /// Switches panels without a close animation. Every tmpnList panel is deactivated first, then
    /// tmpUIobject is activated, so no earlier panel from that list stays on screen.
    /// </summary>
    public void OnAnimator()
    {
     
          
        for (int i = 0; i < tmpnList.Count; i++)
        {
            tmpnList[i].SetActive(false);
        }
        if (tmpUIobject.name != m_CanvasSay.name)
        {
            Debug.Log("(tmpUIobject.name-         ------false-------");
            m_CanvasSay.SetActive(false);
        }

      
        // Reactivated only if the hide pass turned it off, which happens for any panel in
        // tmpnList.
        if (!tmpUIobject.activeSelf)
        {
            Debug.Log("tmpUIobject.activeSelf-         ------false-------");
            tmpUIobject.SetActive(true);
        }
    }
    /// <summary>
    /// Keeps the previous animator when tmpobj has none, so later closes act on the older panel's
    /// animator.
    /// </summary>
    private void SetAnimatorInfo(GameObject tmpobj)
    {
        if (tmpobj.GetComponent<Animator>() == null) { Debug.Log("SetAnimatorInfo  动画错误"); return; }
        Debug.Log("SetAnimatorInfo-         -------------");
        animator = tmpobj.GetComponent<Animator>();

    }
    #endregion

    #region 按钮事件




    /// <summary>
    /// Marks the photo as taken in ItemStoryManager and persists UPLOAD2 = 1 in PlayerPrefs. It
    /// then sends NPC_UPLOAD_PHOTOOK, which ElvetMessaging pairs with UI_UPLOAD_BACK.
    /// </summary>
    private void PhotoOKButtonClick()
    {
        Debug.Log("----------PhotoOKButtonClick-----------");
        ItemStoryManager.Instance.isPhoto = true;
        PlayerPrefs.SetInt("UPLOAD2", 1);
        MsgBase tmpMsg = new MsgBase((ushort)Npc_Guide_State.NPC_UPLOAD_PHOTOOK);
        SendMsg(tmpMsg);
        // Reports the step to native code as a key/value pair. The other guide buttons send the
        // same call with their own step tag.
        SkyNativeManager.Instance.Native_Call("Scene_UMENG", new string[2] { "value", "Unity_Guide_08" });
    }

    /// <summary>
    /// Skipping the guide does the same work as the photo button, then hides the ignore canvas.
    /// </summary>
    private void SignoreButton()
    {
       
        PhotoButtonClick();
        
        m_CanvasignoreButton.SetActive(false);
    }


    private void SayButtonClick()
    {
        // Sends a Nav_State message. Neither ElvetMessaging nor GuideMessaging registers Nav_State
        // ids.
        MsgBase tmpMsg = new MsgBase((ushort)Nav_State.Nav_GUIDE_DAILY);
        SendMsg(tmpMsg);

    }


    /// <summary>
    /// Return-home path: clears the photo-refresh flag and resets ItemStoryManager to IMS_Init. It
    /// then sends Scene_Controlui with value 4 to native code and posts Nav_HOMEPAGE.
    /// </summary>
    private void SayButtonClick01()
    {
        Debug.Log("ffffffffffffffff");
        SkySceneManager.Instance.GetComponent<UpdatePhotoRefresh>().IsOk = false;
        ItemStoryManager.Instance.SetState<IMS_Init>();
        SkyNativeManager.Instance.Native_Call("Scene_Controlui", new string[2] { "value", "4" });
        MsgBase tmpMsg = new MsgBase((ushort)Nav_State.Nav_HOMEPAGE);
        SendMsg(tmpMsg);
        // The close has no callback: an earlier bubble cycle's must not run again.
        AnimFinish(null);
    }

    private void SayButtonClick02()
    {
        // Falls back to a fixed address only when HttpUrl is null.
        string tmpHttpUrl = Distributemessages.Instance.HttpUrl;
        if (tmpHttpUrl == null)
        {
            Debug.Log("null");
            Application.OpenURL("http://www.vendor.example/");
            return;
        }
        Application.OpenURL(tmpHttpUrl);

    }
    private void SayButtonClick03()
    {
        // ElvetMessaging exempts NPC_DAILY_NAUGHTY from its repeat filter, so pressing this
        // repeatedly triggers the reaction each time.
        MsgBase tmpMsg = new MsgBase((ushort)Npc_Guide_State.NPC_DAILY_NAUGHTY);
        SendMsg(tmpMsg);

    }
    public void StartdialogueButtonClick()
    {
        Debug.Log("ButtonClick2");

        MsgBase tmpMsg = new MsgBase((ushort)Nav_State.Nav_GUIDE_GTRO);
        SendMsg(tmpMsg);
        SkyNativeManager.Instance.Native_Call("Scene_UMENG", new string[2] { "value", "Unity_Guide_01" });
    }

    public void GyroButtonClick()
    {
        Debug.Log("GyroButtonClick");
        MsgBase tmpMsg = new MsgBase((ushort)Nav_State.Nav_GUIDE_SEARCH);
        SendMsg(tmpMsg);
        SkyNativeManager.Instance.Native_Call("Scene_UMENG", new string[2] { "value", "Unity_Guide_02" });
    }
    private void GatherButtonClick()
    {
        // Guide buttons chain the tutorial through Npc_Guide_State messages. Gather moves on to
        // the share step, and share, below, moves on to the photo step.
        MsgBase tmpMsg = new MsgBase((ushort)Npc_Guide_State.NPC_GUIDE_SHATE);
        SendMsg(tmpMsg);
        SkyNativeManager.Instance.Native_Call("Scene_UMENG", new string[2] { "value", "Unity_Guide_05" });
    }
    private void ShateButtonClick()
    {
        MsgBase tmpMsg = new MsgBase((ushort)Npc_Guide_State.NPC_GUIDE_PHOTOS);
        SendMsg(tmpMsg);
        SkyNativeManager.Instance.Native_Call("Scene_UMENG", new string[2] { "value", "Unity_Guide_06" });
    }
    private void PhotoButtonClick()
    {
        // Calls Distributemessages.OffFeatures and hides the ignore canvas before announcing
        // GuideGameObject, so SignoreButton ends in the same state.
        Distributemessages.Instance.OffFeatures();
        m_CanvasignoreButton.SetActive(false);
        MsgBase tmpMsg = new MsgBase((ushort)UiGlobalMsg.GuideGameObject);
        SendMsg(tmpMsg);

        SkyNativeManager.Instance.Native_Call("Scene_UMENG", new string[2] { "value", "Unity_Guide_07" });
    }

    /// <summary>
    /// 请求超时
    /// </summary>
    private void TimeoutButtonClick()
    {
        MsgBase tmpMsg = new MsgBase((ushort)Nav_State.Nav_GUIDE_ITEM);
        SendMsg(tmpMsg);
        SkyNativeManager.Instance.Native_Call("Scene_UMENG", new string[2] { "value", "Unity_Guide_03" });
    }

    private void FindButtonClick()
    {
        MsgBase tmpMsg = new MsgBase((ushort)Nav_State.Nav_GUIDE_SHATE);
        SendMsg(tmpMsg);
        SkyNativeManager.Instance.Native_Call("Scene_UMENG", new string[2] { "value", "Unity_Guide_04" });
    }
    #endregion
    /// <summary>
    /// Entry point for closing the current panel. It stores the callback, dropping any pending one,
    /// and starts the close through OffAnimator. GuideMessaging calls it for UI_GUIDE_OFFUI, and
    /// the bubble cycle uses it twice, with SetText and RedctionBack.
    /// </summary>
    public void AnimFinish(palyFinish _palyFinish)
    {
        tmpPalyFinish = _palyFinish;
        OffAnimator();
    }

    public void SetSignoreButton(bool isActive)
    {
    }
    /// <summary>
    /// 分配状态数据
    /// </summary>
    /// <param name="tmpGuideState"></param>
    public void AllocationGuideState(ui_Guide_State tmpGuideState)
    {
        // Set for every state before the switch, including the UI_NATIVE_EVENT paths that return
        // early.
        Ui_Configure_Object.isxia = true;
        Debug.Log("AllocationGuideState-         -------------");
        // Most cases only choose tmpUIobject; the shared tail then swaps panels at once through
        // SetAnimatorInfo and OnAnimator. UI_GUIDE_OFFUI leaves the choice unchanged, so the
        // current panel is shown again.
        switch (tmpGuideState)
        {
            case ui_Guide_State.UI_GUIDE_START:      //开始  
                Debug.Log("开始");
                tmpUIobject = m_CanvasStartdialogue;

                break;
            case ui_Guide_State.UI_GUIDE_OFFUI:      //隐藏引导界面
              

                break;
            case ui_Guide_State.UI_GUIDE_IGNORE://忽略引导界面
             
                tmpUIobject = m_CanvasignoreButton;
                break;
            case ui_Guide_State.UI_GUIDE_GTRO://陀螺仪引导界面
        
                tmpUIobject = m_CanvasGyro;
                break;
            case ui_Guide_State.UI_GUIDE_SEARCH:    //寻找精灵       
                Debug.Log("ffffffffffff");
                tmpUIobject = m_CanvasSearch;
                break;
            case ui_Guide_State.UI_DAILY_SEARCH:       //日常寻找精灵                 

                tmpUIobject = m_CanvasSearchTow;
                break;
            case ui_Guide_State.UI_GUIDE_BACK:         //提示返回
                Debug.Log("m_CanvasBack");
     

                tmpUIobject = m_CanvasBack;
                break;
            case ui_Guide_State.UI_GUIDE_TIMEOUT:       //请求超时
  

                tmpUIobject = m_CanvasTimeout;
                break;
            case ui_Guide_State.UI_GUIDE_ERECT:         //竖起精灵
                Debug.Log("UI_GUIDE_ERECT-         -------------"); 
    

                tmpUIobject = m_CanvasErect;
                break;
            case ui_Guide_State.UI_DAILY_ERECT:    //日常竖起精灵        

                tmpUIobject = m_CanvasErectTow;
                break;
            case ui_Guide_State.UI_GUIDE_FIND:       //寻找精灵
   

                tmpUIobject = m_CanvasFind;
                break;
            case ui_Guide_State.UI_GUIDE_RIGHT:        //向右转    

                tmpUIobject = m_CanvasRight;
                break;

            case ui_Guide_State.UI_GUIDE_LEFT:        //向左转     

                tmpUIobject = m_CanvasLeft;
                break;
            case ui_Guide_State.UI_GUIDE_GATHER:       //收集精灵   

                tmpUIobject = m_CanvasGather;
                break;
            case ui_Guide_State.UI_GUIDE_SHATE:       //分享  
      

                tmpUIobject = m_CanvasShate;
                break;
            case ui_Guide_State.UI_GUIDE_PHOTOS:       //拍照 

                tmpUIobject = m_CanvasPhoto;
                break;
            case ui_Guide_State.UI_DAILY_TAKE://日常拍照   

                tmpUIobject = m_CanvasTake;
                break;
            case ui_Guide_State.UI_DAILY_SAY://对话    
              
                tmpUIobject = m_CanvasSay;
                break;
            //-----------------------------------
            case ui_Guide_State.UI_UPLOAD_PHOTOOK: //拍照后事件       
      
                tmpUIobject = m_CanvasPhotoOK;
                break;
            case ui_Guide_State.UI_UPLOAD_BACK:  //上传成功后  
                // UI_UPLOAD_BACK and UI_DAILY_BACK both show CanvasBack01.
                tmpUIobject = m_CanvasBack01;
                break;
            case ui_Guide_State.UI_DAILY_BACK:  //日常回退     
                tmpUIobject = m_CanvasBack01;
                break;
            //--------------------------------
            case ui_Guide_State.UI_NATIVE_EVENT:  //等待事件 
                // Before any guide panel there is none for the bubble to cover and bring back.
                if (tmpUIobject == null) { return; }
                // If the bubble is already current, the saved panel is kept rather than
                // overwritten with the bubble. RedctionBack can then still restore the real panel.
                if (tmpUIobject.name== m_CanvasWait.name)
                {

                }
                else
                {
                    tmpUIobjectTow = tmpUIobject;
                }
               
                tmpUIobject = m_CanvasWait;
                // A bubble cycle already under way ends here, with tmpUIobject left on the bubble.
                if (istmpNative_event) { return; }

                if (tmpUIobject!=null)
                {
                    istmpNative_event = true;
                    // The bubble is not shown yet; AnimFinish first closes what is on screen.
                    // animator still holds the component SetAnimatorInfo last took, normally the
                    // covered panel's, so that panel's close plays and SetText follows. The return
                    // skips the immediate panel swap at the end.
                    AnimFinish(SetText);
                     
                    return;
                }
                break;
        }


        SetAnimatorInfo(tmpUIobject);
        OnAnimator();

    }

    /// <summary>
    /// Shows the wait bubble next to the sprite. It clears the arrows, hides the covered panel
    /// (Update hid only tmpUIobject, which is the bubble by now), places the bubble by
    /// ElvetManager's move state, shows it, and schedules its close.
    /// </summary>
    private void SetText()
    {
        offArrow();
        tmpUIobjectTow.SetActive(false);
        if (istmpText == false)
        {
            istmpText = true;
            // With TmpMoveState Right, the bubble moves to local (-147, 530, 0) and child
            // Dialogarrow2 is shown. Null and Back set neither, so the bubble keeps its last
            // position with all arrows off.
            switch (ElvetManager.Instance.TmpMoveState)
            {
                case ElveMoveState.Null:
                    break;
                case ElveMoveState.middle:
                    m_CanvasWait.GetComponent<RectTransform>().localPosition = new Vector3(0, 78, 0);
                    openArrow("Dialogarrow1");
                    break;
                case ElveMoveState.Right:

                    m_CanvasWait.GetComponent<RectTransform>().localPosition = new Vector3(-147, 530, 0);
                    openArrow("Dialogarrow2");
                    break;
                case ElveMoveState.Left:

                    m_CanvasWait.GetComponent<RectTransform>().localPosition = new Vector3(167, 530, 0);
                    openArrow("Dialogarrow3");
                    break;
                case ElveMoveState.Shate:

                    m_CanvasWait.GetComponent<RectTransform>().localPosition = new Vector3(126, -349, 0);
                    openArrow("Dialogarrow5");
                    break;
                case ElveMoveState.Photos:

                    m_CanvasWait.GetComponent<RectTransform>().localPosition = new Vector3(0f, -550f, 0);
                    openArrow("Dialogarrow1");
                    break;
                case ElveMoveState.Gather:

                    m_CanvasWait.GetComponent<RectTransform>().localPosition = new Vector3(-120, -343, 0);
                    openArrow("Dialogarrow4");
                    break;
                case ElveMoveState.Back:
                    break;
                default:
                    break;
            }
            // The bubble becomes the animator target here, so the later close in ReductionText
            // animates the bubble itself.
            SetAnimatorInfo(tmpUIobject);
            OnAnimator();
            // Invoke looks the method up by name after 3 seconds, so ReductionText must keep the
            // name given in this string.
            Invoke("ReductionText", 3);
        }
    }
    /// <summary>
    /// 动画事件
    /// </summary>
    private void ReductionText()
    {
        // Closes the bubble with its own animation; RedctionBack runs once that close completes.
        AnimFinish(RedctionBack);
    }

    /// <summary>
    /// Ends the bubble cycle. It clears both guards so the next UI_NATIVE_EVENT can show a bubble,
    /// and makes the covered panel current and visible again.
    /// </summary>
    private void RedctionBack()
    {
        Debug.Log("RedctionBack -----------------------");
        istmpText = false;
        istmpNative_event = false;
        tmpUIobject = tmpUIobjectTow;
        Debug.Log("            tmpUIobject------" + tmpUIobject);
        SetAnimatorInfo(tmpUIobject);
        OnAnimator();

    }

    private void TextBack()
    {

    }
    private void setButton(bool IsButton)
    {
        if (tmpButtonList.Count != 0)
        {
            for (int i = 0; i < tmpButtonList.Count; i++)
            {
                tmpButtonList[i].SetActive(IsButton);
            }
        }
    }

    /// <summary>
    /// Activates each direct child of the bubble with exactly this name. foreach over a Transform
    /// does not descend into grandchildren.
    /// </summary>
    private void openArrow(string tmpName)
    {
        foreach (Transform tmp in m_CanvasWait.transform)
        {
            if (tmp.name == tmpName)
            {
                tmp.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Hides every direct child except the dialog body and its text, clearing whichever arrow the
    /// previous cycle opened.
    /// </summary>
    private void offArrow()
    {
        foreach (Transform tmp in m_CanvasWait.transform)
        {
            if (tmp.name != "Dialog" && tmp.name != "DialogText")
            {
                tmp.gameObject.SetActive(false);
            }
        }
    }


    /// <summary>
    /// Polls only while a close is pending. When layer 0 is in state UIClose past 90 percent of its
    /// length, about 0.45 s into a 0.5 s clip, the current panel is hidden and the callback runs.
    /// The flag is cleared before the callback, so a callback that starts a new close is not cut
    /// short.
    /// </summary>
    private void Update()
    {
        if (IsOffAnimator)
        {
            animatorInfo = animator.GetCurrentAnimatorStateInfo(0);
            if (animatorInfo.normalizedTime > 0.9f && animatorInfo.IsName("UIClose"))
            {
                IsOffAnimator = false;
                tmpUIobject.SetActive(false);
                if (tmpPalyFinish != null)
                {
                    tmpPalyFinish();
                }

            }

        }
    }
}
