/*
 * Steps a photo item through its Animator states and the matching ItemStory states. SetStateInfo
 * reads the current state on layer 0 and moves on: FrameShow01 goes to Down_DownLoad,
 * Down_DownLoad goes to 2.RotateLoad when ISAnimation is set, and 2.RotateLoad ends in IS_Stay
 * with the frame shown and InitState playing. Items whose rootObj is named "C" take another path:
 * their frame shows and turns transparent at once, and Load plays 3.RotateLoad for them. Each
 * public method re-reads the Animator first.
 */
using EvteTia;
using UnityEngine;
using UnityEngine.UI;


public class ItemAnimation : MonoBehaviour
{
    /*Animator.Animator特有属性，专门用作动画条状调控器*/
    public bool ISAnimation = false;
    private Animator An;
    private AnimatorStateInfo StateInfo;
    public  bool ISLook = false;
    void Start()
    {
        InitAnimator();
    }
    /*初始化动画的调用情况*/
    public void InitAnimator()
    {
        An = GetComponent<Animator>();
        StateInfo = An.GetCurrentAnimatorStateInfo(0);
    }
    public void SetStateInfo()
    {
        InitAnimator();
        // The state is read before any Play call, so the checks below all see the state current on
        // entry, and only one of them can match.
        StateInfo = An.GetCurrentAnimatorStateInfo(0);
        
        /*动画1-挂接到2*/
        if (StateInfo.IsName("Base Layer.1.FrameShow01"))
        {
            An.Play("Down_DownLoad");
            if (gameObject.GetComponent<ItemStory>().rootObj.name.Equals("C"))
            {
                gameObject.GetComponent<ItemStory>().cg.transform.FindChild("PhotoFrame").gameObject.SetActive(true);
                gameObject.GetComponent<ItemStory>().cg.transform.FindChild("DownLoad").gameObject.SetActive(false);
                // Moving cg and both PhotoFrame materials to a transparent shader lets the colour
                // alpha set on them show.
                gameObject.GetComponent<ItemStory>().cg.GetComponent<Renderer>().material.shader = Shader.Find("Legacy Shaders/Transparent/Diffuse");
                gameObject.GetComponent<ItemStory>().cg.transform.FindChild("PhotoFrame").GetComponent<MeshRenderer>().materials[0].shader = Shader.Find("Legacy Shaders/Transparent/Diffuse");
                gameObject.GetComponent<ItemStory>().cg.transform.FindChild("PhotoFrame").GetComponent<MeshRenderer>().materials[1].shader = Shader.Find("Legacy Shaders/Transparent/Diffuse");
            }
            else
            {
                gameObject.GetComponent<ItemStory>().SetState<IS_init>();
                gameObject.GetComponent<ItemStory>().SatrtLoad();
            }
            
        }
        /*动画2-是否需要继续进行轮询播放动画3*/
        if (StateInfo.IsName("Base Layer.Down_DownLoad"))
        {
            if (ISAnimation)
                An.Play("2.RotateLoad");
        }
        /*动画转换到3的待机状态*/
        if (StateInfo.IsName("Base Layer.2.RotateLoad"))
        {
            gameObject.GetComponent<ItemStory>().SetState<IS_Stay>();
            gameObject.GetComponent<ItemStory>().cg.transform.FindChild("PhotoFrame").gameObject.SetActive(true);
            gameObject.GetComponent<ItemStory>().cg.transform.FindChild("DownLoad").gameObject.SetActive(false);
            AnimatotPlay("InitState");
            gameObject.GetComponent<ItemStory>().cg.gameObject.transform.FindChild("LoadFlash").gameObject.SetActive(true);
        }
        /*轮询动画3*/
        if (StateInfo.IsName("Base Layer.3.RotateLoad"))
        {
            
        }

    }
    //初始化信息
    public void OpenItem()
    {
        InitAnimator();
        gameObject.GetComponent<ItemStory>().cg.SetActive(true);
    }
    /*播放动画*/
    public void AnimatotPlay(string name)
    {
        InitAnimator();
        An.Play(name);
    }
    /*触发外界加载UI进度进度条*/
    public void Load()
    {
        InitAnimator();
        if (gameObject.GetComponent<ItemStory>().rootObj.name.Equals("C"))
        {
            // "C" items loop their own load animation and return here instead of calling
            // loadImageOK_A.
            An.Play("3.RotateLoad");
            return;
        }
        gameObject.GetComponent<ItemStory>().loadImageOK_A();
    }
    public void xiazaitupian()
    {
        InitAnimator();
        gameObject.GetComponent<ItemStory>().PhotoUpdateInfo(gameObject.GetComponent<ItemStory>().Story);
    }

}
