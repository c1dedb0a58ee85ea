/*
 * Moves and animates the guide sprite in response to steps from Distributemessages. NpcSetMove
 * records the requested move state, UI step and ConfigureNpc target, then Dstribution picks a
 * handler from Distributemessages.Instance.Globalstate. Each handler either sends
 * PLAY_FINISH_CALLBACK with PalyFinishCallBack or starts the back move. PalyFinishCallBack starts
 * a move when the target state differs from the current one. Update then drives SetMove each frame
 * until position and scale reach the target, after which NpcSetMoveCallBack plays the pose and
 * sends the UI step as a message id. After a back move, OnMouseUpClick sends DISTRIBUT_STATE_INIT
 * so Distributemessages can advance its phase.
 */
using UnityEngine;
using DG.Tweening;



/// <summary>
///     精灵管理器 
/// 1. 初始化
/// 2 显示精灵
/// 3 当前状态进行 移动
/// 4 移动结束后通知 游戏引导 Ui 显示
/// 5 下一条状态出现的 问题
/// </summary>
public class ElvetManager : UIBase {

        /// <summary>
        /// Indices 0, 1 and 2 are used, so the array needs at least three entries.
        /// </summary>
        public GameObject[] gameobject;
        /// <summary>
        /// Shown only while the guide is at UI_GUIDE_SEARCH.
        /// </summary>
        public GameObject LoadRfeshObj;
        private Tweener m_pos;
        private Tweener m_rota;
        private Animator m_animator;
        private Animation m_animation;

        private static ElvetManager instance;
      
        /// <summary>
        /// Last UI step accepted by NpcSetMove; a repeat of the same step starts no new move.
        /// </summary>
        private ui_Guide_State tmpGuideState;
        private Globalstate tmpglobals;
        /// <summary>
        /// Move state the NPC has reached or is heading to. PalyFinishCallBack compares it with
        /// tmpMoveState to decide whether a move is needed.
        /// </summary>
        private ElveMoveState tmpElveMoveState;

        private ElveMoveState tmpMoveState;
        /// <summary>
        /// Supplies the target position, rotation and per-frame speed that SetMove reads.
        /// </summary>
        private ConfigureNpc tmpConfigure;
        /// <summary>
        /// Start point of the position Lerp, captured just before a move begins.
        /// </summary>
        private Vector3 tmpPos = Vector3.zero;

    private bool isDailyBack;
    /// <summary>
    /// While true, Distributemessages.SetText sends no text and Update calls SetMove.
    /// </summary>
    public bool isMove;
    bool isNpcBackState;
    private bool isguide_back;


    /// <summary>
    /// Hides every entry, then shows index t unless isActive is false. With isActive false, this
    /// leaves all of them hidden.
    /// </summary>
    void OpenObject(int t,bool isActive = true)
    {
        for (int i = 0; i < gameobject.Length; i++)
        {
            gameobject[i].SetActive(false);

        }
        if (isActive)
        {
         gameobject[t].SetActive(true);
        }

    }

    public ElveMoveState TmpMoveState
    {
        get { return tmpMoveState; }
    }

    public static ElvetManager Instance {
            get { return instance; }
        }

    bool isSetText;
    /// <summary>
    /// Npc 移动  进入 RestoreQueueMove 对列
    /// </summary>
    /// <param name="_tmpMoveState"> Npc 窗囗 类型</param>
    /// <param name="_tmpGuideState">Npc 内容类型</param>
    /// <param name="_tmpConfigure">类型对应消息</param>
    public void NpcSetMove(ElveMoveState _tmpMoveState, ui_Guide_State _tmpGuideState, ConfigureNpc _tmpConfigure)
    {
        // Any step other than the start step blocks SetText until SetMove finishes a move.
        if (_tmpGuideState != ui_Guide_State.UI_GUIDE_START)
        {
            isSetText = true;
        }
        OpenObject(1, false);

        tmpConfigure = _tmpConfigure;
        // The configure is updated before this check, so a repeated step still replaces the target
        // but triggers nothing.
        if (tmpGuideState == _tmpGuideState)
        {
                return;
        }
        tmpGuideState = _tmpGuideState;
            if (isNpcBackState)
            {
                isNpcBackState = false;

                m_animation.Play("09");
                tmpMoveState = _tmpMoveState;

                return;
            }
            tmpMoveState = _tmpMoveState;
            isNpcBack = false;
            Dstribution();
        }


    /// <summary>
    /// 分发消息
    /// </summary>
    void Dstribution()
    {

        // Records the start point in case the handler begins a move.
        tmpPos =  transform.position;
        switch (Distributemessages.Instance.Globalstate)
        {
            case Globalstate.GUIED:
                    Guide();
                    break;
                case Globalstate.DAILY:
                    Daily();
                    break;
                case Globalstate.FIRST_UPLOAD:
                    UpLoad();
                    break;
            

            }
        }
    void Awake()
    {
        m_animation = GetComponent<Animation>();
        instance = this;
        tmpElveMoveState = ElveMoveState.Null;
        // Initialises DOTween with errors-only logging and room for 200 tweeners and 10 sequences.
        DG.Tweening.DOTween.Init(true, true, LogBehaviour.ErrorsOnly).SetCapacity(200,10);
    }
    /// <summary>
    /// 日常模式
    /// </summary>
    void Daily()
    {

        // UI_DAILY_BACK starts the back move. UI_DAILY_SEARCH calls PalyFinishCallBack directly.
        // Any other step waits for PLAY_FINISH_CALLBACK first.
        m_animation.wrapMode = WrapMode.Loop;



        //日常拍照返回 日常状态 
        if(tmpGuideState == ui_Guide_State.UI_DAILY_BACK)
        {
        
            tmpElveMoveState = ElveMoveState.Back;
                NpcBack();
            Debug.Log("tmpElveMoveState00000000000000");

        }else if(tmpGuideState == ui_Guide_State.UI_DAILY_SEARCH)
        {
            Debug.Log("PalyFinishCallBack00000000000000");
            PalyFinishCallBack();
        }
        else
        {
                Debug.Log("tmpMsgBase00000000000000");
                MsgBase _tmpMsgBase = new MsgBase(UIMsg.PLAY_FINISH_CALLBACK, PalyFinishCallBack);
                SendMsg(_tmpMsgBase);

            }
    }

    void Guide()
    {
        if (tmpGuideState ==ui_Guide_State.UI_GUIDE_START)
        {
                Debug.Log("sssssssssssssssss===========UI_GUIDE_START");
            // On a first launch the start step skips the move and plays its pose after 1 second.
            if (PlayerPrefs.GetInt("GUIED2") == 0)
            {
                Invoke("NpcSetMoveCallBack", 1f);
            }
            else
            {
                    Debug.Log("sssssssssssss");
                    MsgBase _tmpMsgBase = new MsgBase(UIMsg.PLAY_FINISH_CALLBACK, PalyFinishCallBack);
                SendMsg(_tmpMsgBase);
            }
               
            return;
        }

        if (tmpGuideState == ui_Guide_State.UI_GUIDE_SEARCH)
        {
            LoadRfeshObj.SetActive(true);
        }
        else
        {
                    LoadRfeshObj.SetActive(false);
        }
            MsgBase _tmpMsgBase1 = new MsgBase(UIMsg.PLAY_FINISH_CALLBACK, PalyFinishCallBack);
        SendMsg(_tmpMsgBase1);
    }

    void UpLoad()
    {
            //UI引导
            MsgBase _tmpMsgBase1 = new MsgBase(UIMsg.PLAY_FINISH_CALLBACK, PalyFinishCallBack);
            SendMsg(_tmpMsgBase1);
        
    }

    /// <summary>
    /// Back steps send their id, play "02" and start the back move after 4 seconds. Other steps set
    /// the pose for the move state and send the step id.
    /// </summary>
    void NpcSetMoveCallBack()
    {
        if (tmpGuideState == ui_Guide_State.UI_GUIDE_BACK || tmpGuideState == ui_Guide_State.UI_UPLOAD_BACK)
        {


            MsgBase _tmpMsgBase = new MsgBase((ushort)tmpGuideState);
            SendMsg(_tmpMsgBase);
            m_animation.Play("02");
                Invoke("NpcBack", 4f);
                return;
        }
            SetAnimaton();
        
        Debug.Log("   tmpGuideState==="+tmpGuideState);
            MsgBase _tmpMsgBase2 = new MsgBase((ushort)tmpGuideState);
            SendMsg(_tmpMsgBase2);
        
        
    }
       
        /// <summary>
        /// The Right state shows entry 1 and the Left state shows entry 0; every other state leaves
        /// them hidden.
        /// </summary>
        void SetAnimaton()
        {
        OpenObject(1, false);
        switch (tmpMoveState)
        {
            case ElveMoveState.Null:
                m_animation.Play("02");
                break;
            case ElveMoveState.middle:
                m_animation.Play("02");
                break;
            case ElveMoveState.Right:
                    m_animation.Play("05");
                    m_animation.wrapMode = WrapMode.Loop;
                    OpenObject(1);

                    break;
            case ElveMoveState.Left:
                    m_animation.Play("04");
                    m_animation.wrapMode = WrapMode.Loop;
                    OpenObject(0);


                    break;
            case ElveMoveState.Shate:
                m_animation.Play("02");
                break;
            case ElveMoveState.Photos:
                m_animation.Play("02");
                break;
            case ElveMoveState.Gather:
                m_animation.Play("02");
                break;
            case ElveMoveState.Back:
                break;
        }
    }

    bool isAnim07;
    bool isAnim06;
    bool isNpcBack;
    /// <summary>
    /// UI 引导
    /// </summary>
    void PalyFinishCallBack()
    {
            Debug.Log("PalyFinishCallBack");
        // If the NPC already holds the requested state, the move is skipped. For example, Left
        // followed by Left goes straight to NpcSetMoveCallBack.
        if (tmpElveMoveState == tmpMoveState)
        {
            Debug.Log("tmpElveMoveState--------" + tmpElveMoveState);
            NpcSetMoveCallBack();
            return;
        }
        //摄入前数据
        tmpPos = transform.position;
        tmpElveMoveState = tmpMoveState;
        //时实走路线
        isMove = true;
    }

    Vector3 m_Scale;
    void NpcBack()
    {
        Debug.Log(" NpcSetMoveCallBack    NpcBack 1"+tmpGuideState);
        MsgBase _tmpMsgBase = new MsgBase(UIMsg.PLAY_FINISH_CALLBACK, NpCallBack);
        SendMsg(_tmpMsgBase);
    }

    /// <summary>
    /// Replaces the target with SetNpcBack and marks the move as a back move, so SetMove shrinks
    /// the scale.
    /// </summary>
    void NpCallBack()
    {
            Debug.Log(" NpCallBack    NpCallBack" + tmpGuideState);

            tmpElveMoveState = tmpMoveState;
        //摄入前数据
        tmpPos = transform.position;
        tmpConfigure = new SetNpcBack();
        isMove = true;
        isNpcBack = true;
    }

    void Update()
    {

        // After clip "07" passes 0.2 seconds, "08" loops and entry 2 is shown. After "06" passes 3
        // seconds, the NPC loops "02" again.
        if (m_animation["07"].time > 0.2f)
        {
            isAnim07 = true;
        }
        if (m_animation["06"].time > 3f)
        {
            isAnim06 = true;
        }
        if (isAnim07)
        {
            m_animation.Play("08");
            OpenObject(2);
            m_animation.wrapMode = WrapMode.Loop;
            isAnim07 = false;

        }
        if (isAnim06)
        {
            m_animation.Play("02");
            m_animation.wrapMode = WrapMode.Loop;
            isAnim06 = false;
        }
        if (isMove)
        {
            SetMove();

        }
    }


    float m_Speed;
    /// <summary>
    /// m_Speed starts at 0 and grows by GetMoveSpeed each frame. Vector3.Lerp clamps t to 1, so
    /// with a speed of 0.25 the position hits the target on the fifth frame (t = 0, 0.25, 0.5,
    /// 0.75, 1). The scale uses m_Speed + 1, which is already at least 1, so it jumps straight to
    /// its end value.
    /// </summary>
    void SetMove()
    {
        m_animation.Play("03");

        transform.position = Vector3.Lerp(tmpPos, tmpConfigure.GetMovePos(), m_Speed);
        transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(tmpConfigure.GetMoveRot()), m_Speed);

        if (isNpcBack)
        {
            m_Scale = new Vector3(-5, 5, -5);

            transform.localScale = Vector3.Lerp(new Vector3(-10, 10, -10), m_Scale, m_Speed+1);
        }
        else
        {
            m_Scale = new Vector3(-10, 10, -10);

            transform.localScale = Vector3.Lerp(new Vector3(-5, 5, -5), new Vector3(-10, 10, -10), m_Speed+1);
        }

            float tmp = tmpConfigure.GetMoveSpeed();

        m_Speed += tmp;


        // Unity's Vector3 equality allows a tiny tolerance, so the clamped Lerp end counts as
        // arrival.
        if(transform.position == tmpConfigure.GetMovePos() && transform.localScale == m_Scale)
        {
            isSetText = false;
            Debug.Log("==============SetMove===============");
            m_Speed = 0;
            isMove = false;
            if (isNpcBack)
            {
                Debug.Log("==============OnMouseUpClick===============");
                tmpElveMoveState = ElveMoveState.Back;
                OnMouseUpClick();
                isNpcBack = false;
            }
            else
            {
                Debug.Log("==============OnMouseUpClick========2=======");

                NpcSetMoveCallBack();
            }
        }
        
    }

   /// <summary>
   /// Only back steps play "07" and send DISTRIBUT_STATE_INIT.
   /// </summary>
   public  void OnMouseUpClick()
    {
        if ( tmpGuideState == ui_Guide_State.UI_DAILY_BACK || tmpGuideState == ui_Guide_State.UI_GUIDE_BACK || tmpGuideState == ui_Guide_State.UI_UPLOAD_BACK)
        {
            m_animation.Play("07");
                //发送消息
                MsgBase _msgBase = new MsgBase(UIMsg.DISTRIBUT_STATE_INIT);
            SendMsg(_msgBase);
        }

        Debug.Log("==================OnMouseUp" + tmpGuideState);
    }

    /// <summary>
    /// 玩法介绍
    /// </summary>

    public void Npc_Click()
    {
            // Clicks count only after a back move has finished.
            if (tmpElveMoveState != ElveMoveState.Back)
            {
                return;
            }
            //临时添加 Say 切换
                MsgBase _msgBase = new MsgBase(UIMsg.DISTRIBUT_DAILY_SAY);
                SendMsg(_msgBase);
    
}
    /// <summary>
    /// Plays "06" once; Update returns to looping "02" after 3 seconds.
    /// </summary>
    public void Npc_Daily_Naughty()
    {
        m_animation.Play("06");
        m_animation.wrapMode = WrapMode.Once;
        //吐舌动作
    }

    public void SetText()
    {

        // Text is held back while a move is pending, then forwarded only for the listed guide
        // steps.
        if (isSetText) return;

        if(tmpGuideState== ui_Guide_State.UI_GUIDE_START || tmpGuideState== ui_Guide_State.UI_GUIDE_PHOTOS || tmpGuideState == ui_Guide_State.UI_GUIDE_GATHER || tmpGuideState == ui_Guide_State.UI_GUIDE_SHATE || tmpGuideState == ui_Guide_State.UI_GUIDE_FIND)
        {
            Distributemessages.Instance.SetText();
        }
        
    }
}
