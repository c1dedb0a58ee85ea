/*
 * Base class for animated objects loaded from an asset bundle. Awake caches references, maps state
 * hashes to names, adds an AudioSource and finds the Animator before calling the subclass's
 * OnAwake. Update runs a small state machine on layer 0: it applies queued changes when no
 * transition runs and replays the wanted state until the Animator reaches it. It also fires a
 * one-shot callback at 90% progress, falls back to Idle after Birth, Provoke or Attack, and closes
 * the object after Disapper. Init must supply the bundle before PlaySound or PlayParticle.
 */
using UnityEngine;
using System.Collections;

public abstract class ElviLorObject : MonoBehaviour {
  //关闭时响应
	protected abstract void OnClose();

  //更新时响应
	protected abstract void OnUpdate();

  //awake时响应
	protected abstract void OnAwake();

  //start时响应
	protected abstract void OnStart();

  //设置存储
	Hashtable hashName = new Hashtable();

  //动画名称
  public static readonly int  BORN = Animator.StringToHash("Base Layer.Birth");
  /// <summary>
  /// These are full-path hashes, compared with the layer-0 nameHash, so each string must match the
  /// Animator's state path exactly.
  /// </summary>
  public static readonly int  IDLE= Animator.StringToHash("Base Layer.Idle");
  public static readonly int  ATTACK= Animator.StringToHash("Base Layer.Attack");
  public static readonly int  PROVOKE= Animator.StringToHash("Base Layer.Provoke");
  public static readonly int  RUN= Animator.StringToHash("Base Layer.Run");
  public static readonly int  WALK= Animator.StringToHash("Base Layer.Walk");
  public static readonly int  DISAPPER= Animator.StringToHash("Base Layer.Disapper");
  //用于存储名称
  public string m_curAnimName = string.Empty;

  private GameObject m_gameobject;
  [HideInInspector]
	public Transform m_transform;
	Animator m_ani;//基础动画
  AssetBundle m_assetbundle;//资源包
  AudioSource m_audio;//音效

	int m_curAnimState;//当前动画名称
	/// <summary>
	/// -1 means no change is queued.
	/// </summary>
	int m_nextAnimState = -1;//将要动画的名称

  //存储当前动画状态是否完成
  bool m_curAnimStateFinish = false;
  //存储下一个动画状态进入
  bool m_nextAnimationReady = false;

  Callback m_callback = null;

  /// <summary>
  /// A Hashtable returns null for a missing key, so states not in the table leave m_curAnimName
  /// null.
  /// </summary>
  private string GetAnimName(int hash)
  {
    return (string)hashName[hash];
  }

	void Awake()
	{
    m_gameobject = gameObject;
		m_transform = gameObject.transform;
    hashName.Add(BORN,"Birth");
    hashName.Add(IDLE,"Idle");
    hashName.Add(ATTACK,"Attack");
    hashName.Add(PROVOKE,"Provoke");
    hashName.Add(DISAPPER,"Disapper");
    hashName.Add(RUN,"Run");
    hashName.Add(WALK,"Walk");

    m_audio = gameObject.AddComponent<AudioSource>();

		m_ani = GetComponent<Animator>();
		if(m_ani == null)
		{
			Debug.LogError("Animator is null");
		}
    OnAwake();
	}
	void Start()
	{
    OnStart();
	}

  //初始化
  public void Init(AssetBundle assetbundle)
  {
    m_assetbundle = assetbundle;
  }

	void Update () 
  {
    if (m_ani != null)
    {

      AnimatorStateInfo animatorInfo = m_ani.GetCurrentAnimatorStateInfo(0);
      int nameHash = animatorInfo.nameHash;
      float progress = animatorInfo.normalizedTime;

      //状态切换中,这个状态无视所有
      if (m_ani.IsInTransition(0))
      {
        // While a transition runs the rest of Update is skipped, including OnUpdate.
        return;
      }

      //检查，修改下一个动画状态
      if (m_nextAnimationReady)
      {
        // A queued change is applied before the comparison below, so it takes effect in this same
        // frame.
        RealChangeAnimation();
        m_nextAnimationReady = false;
      }

      // Until the wanted state is first reached, Play is forced every frame; afterwards the
      // Animator may move elsewhere without being pulled back.
      if (nameHash != m_curAnimState)
      {
        if (!m_curAnimStateFinish)
        {
          m_ani.Play(m_curAnimState);
        }
      }
      else
      {
        m_curAnimStateFinish = true;
      }

      //检查，动画播放完毕抛出回调
      if (nameHash == m_curAnimState && progress >= 0.9f)
      {
        // The callback fires once and is then cleared. A later ChangeAnimation replaces a callback
        // that has not fired yet.
        if (m_callback != null)
        {
          m_callback();
          m_callback = null;
        }
      }

      //出生、生气和攻击动画播放完毕后切换为闲置
      if (nameHash == BORN || nameHash == PROVOKE  || nameHash == ATTACK )
      {
        // For example, Attack at 0.9 first fires its callback above, then queues Idle with no
        // callback.
        if (progress >= 0.9f)
        {
          ChangeAnimation(IDLE);
        }
      }

      //消失时候移除
      if (nameHash == DISAPPER && progress >= 0.9f)
      {
        // OnUpdate below still runs this frame, because Destroy takes effect at the end of the
        // frame.
        Close();
      }
    }
    OnUpdate();
	}

  //即时改变动画状态(只有播放开始,播放完成时使用)
  public void ImmediatelyChangeAnimation(int next_state)
  {
    // Play is not called here; Update sees the mismatch and plays the new state on its next
    // non-transition frame.
    m_curAnimState = next_state;
    m_curAnimName = GetAnimName(m_curAnimState);

    m_curAnimStateFinish = false;
    m_nextAnimationReady = false;
  }

  // 预先改变动画（置状态位，非立即）
	void PreChangeAnimation(int next_state)
	{
    m_nextAnimationReady = true;
    m_nextAnimState = next_state;
	}

  //实际改变动画
  void RealChangeAnimation()
  {
    if (m_curAnimState != m_nextAnimState)
    {
      ImmediatelyChangeAnimation(m_nextAnimState);
    }
    // A request for the current state only resets the finished flag, so Play is forced again until
    // the Animator reports that state.
    m_curAnimStateFinish = false;
    m_nextAnimState = -1;
  }

  //改变播放动画
  //tmpCallback 回调函数
	public void ChangeAnimation(int next_state, Callback tmpCallback = null)
	{
    // The callback is stored even when there is no Animator, but then Update never fires it.
    m_callback = tmpCallback;
		if(m_ani == null)
			return ;

    //触发即刻改变动画状态 包括出生动画 退出动画  还有生气动画
    if (next_state == BORN)
    {
      // Birth plays at once and is also queued, so the next Update makes it the current state.
      m_ani.Play(next_state);
      PreChangeAnimation(next_state);
    }
    else if (next_state == DISAPPER|| next_state == ATTACK|| next_state == PROVOKE)
    {
      ImmediatelyChangeAnimation(next_state);
    }
    else
    {
      PreChangeAnimation(next_state);
    }
	}


	public void PlaySound(string soundName)
	{
		// m_assetbundle is set only by Init, so calling this before Init fails.
		AudioClip ac = m_assetbundle.LoadAsset<AudioClip>(soundName);
		if (ac != null)
		{
			m_audio.clip = ac;
			m_audio.Play ();
			ac = null;
		}
	}
 
	public GameObject PlayParticle(string particleName)
	{

    GameObject o = (GameObject)Instantiate(m_assetbundle.LoadAsset<GameObject>(particleName));
    if (o != null)
    {
      o.transform.parent = m_transform;
      o.transform.position = m_transform.position;
			// The first ParticleSystem found among the spawned object's children is played.
			ParticleSystem ps = o.GetComponentInChildren<ParticleSystem> ();
			ps.Play ();
			return o;
    }
		return null;
	}

	public void Close()
	{
		// OnClose runs before Destroy, so subclasses can still use the object there.
		OnClose();
		Destroy (gameObject);
	}
}
