/*
 * Reads the mouse or touch each frame while ItemStoryManager is in IMS_Stay and decides whether a
 * press on a card is a tap or a drag. On release with no drag, a hit on the UI layer switches to
 * IMS_Init and notifies the NPC. Otherwise a card in IS_Stay or IS_DragMove outside the "C" root
 * is handed to IMS_FlyOne, while cards under "C" only count the click. A press clears isgrag and
 * records the start point; holding over such a card past 3% of the screen width sets isgrag, so
 * the next release is not treated as a tap. Start sets isgrag, so a release seen before any press
 * is ignored.
 */
using UnityEngine;
using EvteTia;
using DG.Tweening;


public class FlyOneEventClick : MonoBehaviour
{
    Vector3 v1;
    private GameObject dargobj;
    private bool isEvenClick;//触发点击事件
    // Use this for initialization
    void Start()
    {
        Debug.Log("===================isgrag");
        ItemStoryManager.Instance.isgrag = true;
    }
    // Update is called once per frame
    void Update()
    {
        
        // Nothing below runs unless the manager is in IMS_Stay.
        if (ItemStoryManager.Instance.IsState<IMS_Stay>())
        { isEvenClick = true; }
        else return;
        // Multi-touch input is ignored altogether.
        if (Input.touchCount > 1)
        {
            return;
        }


        if ((!ItemStoryManager.Instance.isgrag && Input.GetMouseButtonUp(0)))
        {
            Ray ray = Distributemessages.Instance.transform.FindChild("Camera").GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
            RaycastHit hitInfo;
            if (Physics.Raycast(ray, out hitInfo))
            {
                Debug.Log("hitInfo.transform.gameObject.layer--------" + hitInfo.transform.gameObject.layer);
                // Layer 5 is Unity's built-in UI layer.
                if (hitInfo.transform.gameObject.layer == 5) {
                    ItemStoryManager.Instance.SetState<IMS_Init>();
                    ElvetManager.Instance.Npc_Click();
                    return;
                }
            }
            Ray ray1 = SkySceneManager.Instance.MainCamera.ScreenPointToRay(Input.mousePosition);
            Debug.Log("hitInfo.-----");
            RaycastHit hitInfo1;
            // This ray is limited to 1000 units, unlike the hold check below.
            if (Physics.Raycast(ray1, out hitInfo1, 1000))
            {
                if (hitInfo1.transform.tag == "UI")
                {
                    return;
                }
                if (ItemStoryManager.Instance.IsState<IMS_FlyMany>() || ItemStoryManager.Instance.IsState<IMS_Photo>() || ItemStoryManager.Instance.IsState<IMS_Drag>() || hitInfo1.transform.parent.gameObject.GetComponent<ItemStory>().IsState<IS_init>() || hitInfo1.transform.parent.gameObject.GetComponent<ItemStory>().IsState<IS_Drag>())
                {
                    return;
                }
                else
                {
                    if (hitInfo1.transform.parent.gameObject.GetComponent<ItemStory>().rootObj.name != "C")
                    {
                        // Only cards carrying an IS_Stay or IS_DragMove component fly; for a
                        // DragMove card, ItemDrag.isM is cleared first.
                        if (hitInfo1.transform.parent.gameObject.GetComponent<IS_Stay>() != null || hitInfo1.transform.parent.gameObject.GetComponent<IS_DragMove>() != null)
                        {
                        if (hitInfo1.transform.parent.gameObject.GetComponent<IS_DragMove>() != null)
                            {
                                hitInfo1.transform.GetComponent<ItemDrag>().isM = false;
                            }
                            //点击触发事件
                            SkySceneManager.Instance.GetComponent<UpdatePhotoRefresh>().IsOk = false;
                            // SetState returns the new state instance, which then receives the
                            // tapped card.
                            IMS_FlyOne imState = ItemStoryManager.Instance.SetState<IMS_FlyOne>();
                            imState.AddItem(hitInfo1.transform.gameObject);
                        hitInfo1.transform.FindChild("BoderGlow").gameObject.SetActive(false);
                    }
                }
                    else
                    {
                        // Cards whose rootObj is named "C" do not fly; the tap only sets isStatr
                        // and increments clickSum.
                        hitInfo1.transform.parent.gameObject.GetComponent<ItemStory>().isStatr = true;
                        hitInfo1.transform.parent.gameObject.GetComponent<ItemStory>().clickSum++;
                    }
                }
                
            }
        }
       
        if (Input.GetMouseButtonDown(0))
        {
            ItemStoryManager.Instance.isgrag = false;
            // Start point of the press, used for the drag threshold below.
            v1 = Input.mousePosition;
        }

        if(Input.GetMouseButton(0))
        {
            Ray ray = Distributemessages.Instance.transform.FindChild("Camera").GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
            RaycastHit hitInfo;
            if (Physics.Raycast(ray, out hitInfo))
            {
                Debug.Log("hitInfo.transform.gameObject.layer--------" + hitInfo.transform.gameObject.layer);
                if (hitInfo.transform.gameObject.layer == 5)
                    return;
            }
            Ray ray1 = SkySceneManager.Instance.MainCamera.ScreenPointToRay(Input.mousePosition);
            RaycastHit hitInfo1;
            if (Physics.Raycast(ray1, out hitInfo1))
            {
                // Hits on objects without a parent are skipped, since the checks below read
                // ItemStory from the parent.
                if (hitInfo1.transform.parent == null) return;
                if (hitInfo1.transform.parent.gameObject.GetComponent<ItemStory>().IsState<IS_poto>() || hitInfo1.transform.parent.gameObject.GetComponent<ItemStory>().IsState<IS_Delete>() ||
                    hitInfo1.transform.parent.gameObject.GetComponent<ItemStory>().IsState<IS_init>())
                {
                    return;
                }
                else
                {
                    
                    if (hitInfo1.transform.parent.gameObject.GetComponent<ItemStory>().IsState<IS_Stay>() || hitInfo1.transform.parent.gameObject.GetComponent<ItemStory>().IsState<IS_DragMove>())
                    {
                        // The threshold scales with the screen width: at 1080 px wide, the pointer
                        // must move more than 32.4 px.
                        if (Vector2.Distance(v1, Input.mousePosition) > Screen.width * 0.03f)
                        {
                            // DailyPhotoBack runs only while IsItemEvent is false; the flag stays
                            // set here.
                            if (!Distributemessages.Instance.IsItemEvent)
                            {
                                Distributemessages.Instance.IsItemEvent = true;
                                Distributemessages.Instance.DailyPhotoBack();
                            }
                            // isgrag is set before the touch-count check, so even a multi-touch
                            // drag stops the release from counting as a tap.
                            ItemStoryManager.Instance.isgrag = true;
                            if (Input.touchCount > 1)
                            {
                                return;
                            }
                            SkySceneManager.Instance.GetComponent<UpdatePhotoRefresh>().IsOk = false;
                            // Sent on every frame the held pointer stays past the threshold over
                            // such a card.
                            SkyNativeManager.Instance.Native_Call("Scene_UMENG", new string[] { "value", "Unity_Gesture_01" });
                        }
                    }
                }
               
                
            }
        }
    }
}
