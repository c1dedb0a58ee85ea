/*
 * Handles touch gestures on photo cards through FingerGestures callbacks. A press in Update
 * raycasts from the main camera and keeps the hit object's parent as the pinch target when its
 * ItemStory is in Drag or Stay. A pinch parents that target to the camera, steps it along the view
 * depth within set limits, and returns it under its rootObj when the pinch ends. In the photo
 * state an upward swipe sends the next queued photo off at the swipe speed.
 */
using UnityEngine;
using DG.Tweening;
using EvteTia;
public class PhotoSwipe : MonoBehaviour
{
    //是否可以放大缩小
    public bool isSwitch;
    //放大照片的对象模型
    public GameObject PhotoOBj;
    //是否可以拉动
    public bool ishuadong = true;
    //缩放时的Y轴
    public float MoustY;
    //是否移动放大过
    private bool isPotoMove = false;
    //放大的父物体
    private GameObject pinchObj;
    private GameObject PhotoCjild;
    /// <summary>
    /// Set from pinch start to pinch end; while it is set, a new press keeps the current targets.
    /// </summary>
    private GameObject photoparent;

    private void OnSwipe(SwipeGesture gesture)
    {
        Vector2 PoorP = gesture.Move;
        Debug.Log("move"+ PoorP);
        float Hspeed = gesture.Velocity;

        FingerGestures.SwipeDirection direction = gesture.Direction;

        if (!ItemStoryManager.Instance.IsState<IMS_Photo>())
        {
            Debug.Log("状态错误");
            return;
        }
        // Left, right, down and both lower diagonals are refused, so Up and the upper diagonals
        // get through.
        if(direction == FingerGestures.SwipeDirection.Left || direction == FingerGestures.SwipeDirection.Right || direction == FingerGestures.SwipeDirection.LowerLeftDiagonal || direction == FingerGestures.SwipeDirection.LowerLeftDiagonal || direction == FingerGestures.SwipeDirection.LowerRightDiagonal || direction == FingerGestures.SwipeDirection.Down)
        {
            Debug.Log("方向错误");
            return;
        }
        if (ItemStoryManager.Instance.PhotoItemQueue.Count == 0)
        {
            Debug.Log("数据错误");
            return;
        }
        // Dequeue takes the photo queued earliest, and startMove receives the swipe velocity.
        PhotoOBj = ItemStoryManager.Instance.PhotoItemQueue.Dequeue().gameObject;
        PhotoOBj.GetComponent<ItemStory>().SetState<IS_PotoMove>().startMove(Hspeed);
        PhotoOBj = null;
        isSwitch = false;
        ItemStoryManager.Instance.isPhotoGraph = true;

        Destroy(ItemStoryManager.Instance.mouseObj);
        ItemStoryManager.Instance.mouseObj = null;
    }
    private void OnDrag(DragGesture gesture)
    {
        ContinuousGesturePhase phase = gesture.Phase;
        Vector2 DeltaMove = gesture.DeltaMove;
        Vector2 ToatalDel = gesture.TotalMove;
        if (phase == ContinuousGesturePhase.Ended && ishuadong)
        {
            
        }
    }
    private void OnPinch(PinchGesture gesture)
    {
        ContinuousGesturePhase phase = gesture.Phase;
        float pos = gesture.Gap;
        float pos2 = gesture.Delta;

        /*begining-开始照片的缩放，做基础的赋值准备*/
        if (phase == ContinuousGesturePhase.Started)
        {
            if (pinchObj == null)
            {
                return;
            }

            SkySceneManager.Instance.GetComponent<UpdatePhotoRefresh>().IsOk = false;
            photoparent = pinchObj.transform.parent.gameObject;
            // Under the camera, localPosition.z is the distance along the view direction, so the
            // steps below move the card straight toward or away from the camera.
            pinchObj.transform.parent = SkySceneManager.Instance.MainCamera.transform;
            PhotoCjild.transform.FindChild("Buff").gameObject.SetActive(true);
            PhotoCjild.transform.FindChild("BoderGlow").gameObject.SetActive(true);

        }

        if (phase == ContinuousGesturePhase.Updated)
        {
            if (pinchObj == null)
            {
                return;
            }

            // Within 15 units the photo's details are requested on every update step.
            if (Vector3.Distance(SkySceneManager.Instance.MainCamera.transform.position, pinchObj.transform.position) < 15)
            {
                pinchObj.GetComponent<ItemStory>().PhotoUpdateInfo(pinchObj.GetComponent<ItemStory>().Story);
            }
            /*Canny照片的缩放-进行向量确立进行远程和近程的变化*/
            if (pos2 < 0 &&  Vector3.Distance(SkySceneManager.Instance.MainCamera.transform.position, pinchObj.transform.position) < 70)
            {
                // Closing fingers (negative Delta) push the card 1 unit away while it is under 70
                // units off. Spreading fingers pull it 1 unit closer while it is over 8 away: from
                // 9.5 it goes to 8.5, then 7.5, then stops.
                pinchObj.transform.localPosition = new Vector3(pinchObj.transform.localPosition.x, pinchObj.transform.localPosition.y, pinchObj.transform.localPosition.z + 1.0f);
            }
            else 
            if(pos2 >0 && Vector3.Distance(SkySceneManager.Instance.MainCamera.transform.position, pinchObj.transform.position) > 8)
            {
                pinchObj.transform.localPosition = new Vector3(pinchObj.transform.localPosition.x, pinchObj.transform.localPosition.y, pinchObj.transform.localPosition.z - 1.0f);
            }
            
        }
        /*ending照片的缩放-关闭之前的相关定义*/
        if (phase == ContinuousGesturePhase.Ended)
        {
            if (pinchObj == null)
            {
                return;
            }

            // The card goes back under ItemStory.rootObj. Clearing photoparent lets the next press
            // pick a new target.
            pinchObj.transform.parent = pinchObj.GetComponent<ItemStory>().rootObj.transform;
            pinchObj = null;
            photoparent = null;
            SkySceneManager.Instance.GetComponent<UpdatePhotoRefresh>().IsOk = true;
            PhotoCjild.transform.FindChild("Buff").gameObject.SetActive(false);
            PhotoCjild.transform.FindChild("BoderGlow").gameObject.SetActive(false);
            PhotoCjild = null;
            SkyNativeManager.Instance.Native_Call("Scene_UMENG", "value", "Unity_Gesture_02");
        }
        
    }
    /*确立照片是否进入了可移动区域-确立父物体对象和子物体对象可以进行便利的储存*/
    void Update()
    {
        // A hit child becomes PhotoCjild, whose Buff and BoderGlow children are shown during a
        // pinch.
        if (Input.GetMouseButtonDown(0))
        {
            // A new touch forgets the previous card unless a pinch is still running on it.
            if (photoparent == null)
            {
                pinchObj = null;
                PhotoCjild = null;
            }
            Ray ray = SkySceneManager.Instance.MainCamera.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.transform.parent.gameObject.GetComponent<ItemStory>().IsState<IS_Drag>()||hit.transform.parent.gameObject.GetComponent<ItemStory>().IsState<IS_Stay>())
                {
                    pinchObj = hit.transform.parent.gameObject;
                    PhotoCjild = hit.transform.gameObject;
                }
            }
        }
    }

    
}
