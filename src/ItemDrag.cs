/*
 * Lets the user drag a photo card with the pointer and tracks whether the card is being drawn. The
 * component sits on a child and moves its parent, which holds the ItemStory, ItemRotation and
 * Animator. OnMouseDown runs as a coroutine while the button is held; once the pointer has moved
 * far enough and the states allow it, it removes the Animator and follows the pointer. OnMouseUp
 * restores an Animator, the stay states and the hidden highlights.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using EvteTia;
public class ItemDrag : NpcBase
{
    /*级联拖拽*/
    /*事件：确立针对级联拖拽的一系列事件操作，赋值、影响、和结束事件*/
    /*赋值：isdragMove仅仅可以在本地调用拖拽事件*/
    public bool ISdragMove=false;
    /*赋值：kk自身判断是不是被拖拽出去了*/
    bool kk=false;
    /*赋值： 对画面的淡入和淡出的完成情况确立拖拽事件是否能可以释放*/
    public bool isM;
    /*赋值：画面是否渲染完成*/
    public bool Istouming = false;
    private float f = 0;
    /*赋值：动画的控制脚本*/
    public RuntimeAnimatorController controller1;

    public bool isRendering = false;

    void Start()
    {
        
	}

	/// <summary>
	/// isRendering is true when OnWillRenderObject stamped a new time since the last Update. An
	/// item in IS_Drag whose child has moved over 0.5 from its local origin switches to
	/// IS_DragMove.
	/// </summary>
	void Update ()
    {
	    /*结束：标准时间赋值操作*/
        isRendering = this.curtTime != this.lastTime ? true : false;
        this.lastTime = this.curtTime;
        //获取父物体，判断父物体的移动装填属性，如果是拖拽物体，那么就直接进行装填页面刷新头得到对应的结果
        if ((transform.parent).GetComponent<ItemStory>().IsState<IS_Drag>() && Vector3.Distance(transform.localPosition, Vector3.zero) > 0.5f)
        {
            (transform.parent).GetComponent<ItemStory>().SetState<IS_DragMove>();
        }

        //当被拖拽的值进行渲染 
            if (Istouming)
            {
                //alpha获取值操作
                if ((transform).GetComponent<Renderer>().material.color.a >= 0.7f)
                {
                    // Alpha rises by Sum each frame. The flag clears on the first frame that
                    // starts at 0.7 or more, and that frame still adds one step.
                    Istouming = false;
                }
                (transform).GetComponent<Renderer>().material.color = new Color((transform).GetComponent<Renderer>().material.color.r, (transform).GetComponent<Renderer>().material.color.g, (transform).GetComponent<Renderer>().material.color.b, (transform).GetComponent<Renderer>().material.color.a + Sum);
            }


        }
    /*dragmove值的赋值操作,动画的赋值操作，透明度的改变  ， 动画的取消 ，计数器的变化。 */
    void OnMouseUp()//松开鼠标后，拖放检测才会触发这个事件。
    {

        // Only a press that became a drag does the drop work; a plain click changes nothing.
        if (ISdragMove == true)
        {
            Debug.Log("ssssssOnMouseUpssssss");
            //取消操作--判断  按键Down次数  释放  按键Up次数
            v1 = Vector3.zero;


            ItemStoryManager.Instance.SetState<IMS_Stay>();
            if (Distributemessages.Instance.IsItemEvent)
            {
                Distributemessages.Instance.IsItemEvent = false;
                Distributemessages.Instance.OpenFeatures();
            }

            #region 添加动画控制器
            // The drag start destroyed the parent's Animator, so a new one with the Phototemp
            // controller from Resources is added.
            if (transform.parent.gameObject.GetComponent<Animator>() == null)
            {
                Animator an = transform.parent.gameObject.AddComponent<Animator>();
                an.runtimeAnimatorController = Resources.Load("Phototemp") as RuntimeAnimatorController;
            }
            #endregion

            #region 判断模型是否可以移动
            SkySceneManager.Instance.GetComponent<UpdatePhotoRefresh>().IsOk = true;
            
            (transform.parent).GetComponent<ItemStory>().SetState<IS_Stay>();
            transform.FindChild("Buff").gameObject.SetActive(false);
            transform.FindChild("BoderGlow").gameObject.SetActive(false);



            ISdragMove = false;
            #endregion
        }


    }
    void OnMouseExit()//当鼠标退出时的监听事件
    {
    }

    /*测试-拖动结构*/
    IEnumerator OnMouseDown()
    {
        Debug.Log("--------OnMouseDown--------------");
        Transform photoTrans = transform.parent.gameObject.transform;
        // The card's screen depth is kept for the whole drag, and offset keeps the grab point
        // under the pointer rather than the card's centre.
        Vector3 screenSpace = SkySceneManager.Instance.MainCamera.WorldToScreenPoint(photoTrans.position);//三维物体坐标转屏幕坐标
        Vector3 offset = photoTrans.position-SkySceneManager.Instance.MainCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenSpace.z));
        v1 = Vector3.zero;
        if (v1 == Vector3.zero)
        {
            v1 = Input.mousePosition;
        }
        while (Input.GetMouseButton(0))
        {
            // Dragging needs fewer than two touches, the manager in Stay and not Photo, a global
            // state other than FIRST_UPLOAD, and the item in Stay; otherwise the loop just waits.
            if (Input.touchCount < 2 && ItemStoryManager.Instance.IsState<IMS_Stay>()&& !ItemStoryManager.Instance.IsState<IMS_Photo>()&&Distributemessages.Instance.Globalstate!=Globalstate.FIRST_UPLOAD && transform.parent.gameObject.GetComponent<ItemStory>().IsState<IS_Stay>())
            {
                // Movement under 3% of screen width is treated as a tap: on a 1080-pixel-wide
                // screen the pointer must travel 32.4 pixels from v1.
                if (Vector2.Distance(v1, Input.mousePosition) < Screen.width * 0.03f)
                {

                    yield return new WaitForFixedUpdate();
                }
                else
                {
                    Debug.Log("--------OnMouseDown------IS_Drag--------"+ v1);
                    if (gameObject.transform.parent.GetComponent<Animator>())
                        Destroy(transform.parent.GetComponent<Animator>());

                    photoTrans.GetComponent<ItemRotation>().offAnimation();
                    SkySceneManager.Instance.GetComponent<UpdatePhotoRefresh>().IsOk = false;
                    /*移动：查到进行移动功能*/

                    ISdragMove = true;
                    transform.FindChild("Buff").gameObject.SetActive(true);
                    transform.FindChild("BoderGlow").gameObject.SetActive(true);

                    Vector3 curScreenSpace = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenSpace.z);
                    Vector3 curPosition = SkySceneManager.Instance.MainCamera.ScreenToWorldPoint(curScreenSpace) + offset;
                    photoTrans.position = curPosition;
                    yield return new WaitForFixedUpdate();
                }
            }
            yield return new WaitForFixedUpdate();
        }
    }



    private void OnBecameVisible()
    {
        if (ItemStoryManager.Instance.IsState<IMS_FlyMany>())
            return;
        // Only resting items get their camera response toggled; isRendet tracks visibility either
        // way.
        if (transform.parent.GetComponent<ItemStory>().IsState<IS_Stay>())
        {
            transform.parent.GetComponent<ItemRotation>().SetrespondOnToOff(true);
            //开始操作
        }
        isRendet = true;
    }
    private void OnBecameInvisible()
    {
        if (transform.parent.GetComponent<ItemStory>().IsState<IS_Stay>())
        {
            transform.parent.GetComponent<ItemRotation>().SetrespondOnToOff(false);
            transform.parent.GetComponent<ItemRotation>().endLookCamera();

        }
        isRendet = false;
    }

    /*事件：当对象渲染完成时得出时间戳*/
    private float lastTime;
    private float curtTime;
    /// <summary>
    /// Called for each camera about to draw this object.
    /// </summary>
    void OnWillRenderObject()
    {
        curtTime = Time.time;
    }

    private bool IsSlerp = false;
    private Quaternion r;
    public bool isRendet = false;
    private float Sum = 0.1f;
    /// <summary>
    /// Pointer position at press, the origin for the tap threshold.
    /// </summary>
    private Vector3 v1 = Vector3.zero;
    private float speed = 0.1f;
}
