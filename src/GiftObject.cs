/*
 * Drives a spawned gift creature by its Type. Type 1 appears with a sound; when its ten-second
 * countdown in OnUpdate ends, it plays DISAPPER, moves to a neighbouring slot and closes. Type 2
 * idles for three seconds or until clicked, then is moved out of view while a voucher UI showing
 * credit plays, and closes three seconds later. Closing removes its entry from GoldballScene's
 * goldball manager. The other classes hold gift, counter and share data.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;
public class GiftObject : ElviLorObject
{
    public string Title = String.Empty;
    public int Type = 1;
    public string credit = string.Empty;
    public string entity_id_human = String.Empty;
    public bool isDestroyTime;
    public bool isRendering;
    /// <summary>
    /// Seconds left before the timed action: type 1 uses the initial 10, and Show resets it to 3
    /// for type 2.
    /// </summary>
    private float DestroyTime = 10;
    private float lastTime;
    private float curtTime;

    protected override void OnClose()
    {
        if (m_tmpObjUI != null)
        {
            GameObject.Destroy(m_tmpObjUI);
        }
        // FindGoldball returns this gift's index in the manager, and DeleteGodball removes the
        // entry at that index.
        int num = GoldballScene.Instance.goldballManager.FindGoldball(this);
        GoldballScene.Instance.goldballManager.DeleteGodball(num);
    }

    protected override void OnAwake()
    {
        Messenger.AddListener<GameObject, Vector2>("EventClick", EventClick);
    }
    protected override void OnStart()
    {
    }
    void OnDestroy()
    {
        Messenger.RemoveListener<GameObject, Vector2>("EventClick", EventClick);
    }
    /// <summary>
    /// Unity calls this for each camera that renders the object, so curtTime only advances on
    /// frames where the object is drawn.
    /// </summary>
    void OnWillRenderObject()
    {
        curtTime = Time.time;
    }
    public void Show()
    {
        gameObject.SetActive(true);
        // Faces a fixed world point; the two entity ids compared next get an extra 30-degree turn
        // about Y.
        gameObject.transform.LookAt(new Vector3(0, -2.5f, 0));
        if (entity_id_human == "VIRTUAL_ANDROID_TIGERDRAGO" || entity_id_human == "VIRTUAL_IOS_TIGERDRAGO")
        {
            gameObject.transform.Rotate(new Vector3(0, -30f, 0));
        }
        switch (Type)
        {
            case 1:
                ChangeAnimation(BORN, null);
                PlaySound("call");
                isDestroyTime = true;
                break;
            case 2:
                ChangeAnimation(IDLE, null);
                isDestroyTime = true;
                DestroyTime = 3;
                break;
            default:
                break;

        }
    }

    protected override void OnUpdate()
    {
        if (isDestroyTime)
        {
            DestroyTime -= Time.deltaTime;
            if (DestroyTime <= 0)
            {
                switch (Type)
                {
                    case 1:
                        Excape();
                        isDestroyTime = false;
                        break;
                    case 2:
                        Invoke("Red", 1.1f);
                        ChangeAnimation(PROVOKE, null);
                        isDestroyTime = false;
                        break;
                    default:
                        break;
                }                
            }
        }
        // A change in curtTime since the previous update means the object was drawn in between.
        // For example, if it was drawn at time 5.0 and then not drawn, curtTime stays at 5.0,
        // equals lastTime, and isRendering turns false.
        isRendering = (curtTime != lastTime) ? true : false;
        lastTime = curtTime;

    }

    private void Excape()
    {
        // OnClose runs by name after two seconds, the same length as the DOMove tween below; the
        // two listed entity ids disappear in place instead of moving.
        Invoke("OnClose", 2);
        ChangeAnimation(DISAPPER, null);
        if (entity_id_human != "VIRTUAL_ANDROID_TIGERDRAGO" && entity_id_human != "VIRTUAL_IOS_TIGERDRAGO")
        {
            int index = GoldballScene.Instance.goldballManager.FindGoldball(this);
            int pos = GoldballScene.Instance.goldballManager.m_goldball[index].goldball.posindex;
            int i = Random.Range(0, 2);
            if (i == 0)
            {
                pos++;
            }
            else
            {
                pos--;
            }
            // Wraps the neighbour index around the ring of positions: with 8 positions, 0 minus
            // one becomes 7, and 7 plus one becomes 0.
            pos = (pos + GoldballScene.Instance.goldballManager.poss.Length) % GoldballScene.Instance.goldballManager.poss.Length;
            Debug.Log("pos" + pos);
            Vector3 toPos = GoldballScene.Instance.goldballManager.poss[pos];
            m_transform.LookAt(toPos);
            transform.DOMove(toPos, 2f);
        }
  
    }
    public void Delete()
    {
        UIManager.instance.uiViewManager.PopView();
        GameObject.Destroy(this.gameObject);
    }
    private void EventClick(GameObject go, Vector2 pos)
    {
        if (go == this.gameObject)
        {
            switch (Type)
            {
                case 1:
                    ChangeAnimation(PROVOKE, null);
                    PlaySound("call");
                    break;
                case 2:
                    // Only a click made before the timer fires schedules Red; clearing
                    // isDestroyTime also stops the countdown in OnUpdate.
                    if(isDestroyTime)
                    {
                        Invoke("Red", 0.9f);
                        ChangeAnimation(PROVOKE, null);
                        isDestroyTime = false;
                    }
                    break;
                default:
                    break;
            }

        }
       
    }
    GameObject m_tmpObjUI;
    Animation tmpAnimation;
    private void Red()
    {
        Invoke("OnClose", 3);
        // Moving the object far away takes it out of view while the voucher UI plays.
        gameObject.transform.position = new Vector3(1000, 1000, 1000);
        // The voucher is parented under UIManager's g transform, centred at unit scale, and its
        // Text1 child shows credit.
        m_tmpObjUI = GameObject.Instantiate(Resources.Load("UI/GodballUI/Vouchers")) as GameObject;
        m_tmpObjUI.transform.SetParent(UIManager.instance.g.transform);
        m_tmpObjUI.GetComponent<RectTransform>().localPosition = Vector3.zero;
        m_tmpObjUI.GetComponent<RectTransform>().localScale = Vector3.one;
        m_tmpObjUI.transform.FindChild("Text1").GetComponent<Text>().text = credit;
        tmpAnimation = m_tmpObjUI.GetComponent<Animation>();
        tmpAnimation.Play("VouchersIn");
    }
}
/// <summary>
/// A record linking a gift id and an entity id to a goldball object and a gift object; type starts
/// at -1 until it is set.
/// </summary>
public class GodballStructure
{
    public bool isOpen = false;
    public string gift_id = string.Empty;
    public string entity_id = string.Empty;
    public string CreateTime;
    public GoldballObject goldball;
    public GiftObject gif;
    public int type = -1;
}
/// <summary>
/// Holds pairs of current count and maximum for startup, share and node upload, plus a used count.
/// </summary>
public class GoldballCounter
{
    public int used_count;
    public int startup_max_count;
    public int startup_count;
    public int share_max_count;
    public int share_count;
    public int node_upload_max_count;
    public int node_upload_count;
}
public class GoldballShare
{
    public string h5_uri = string.Empty;
    public string icon_uri = string.Empty;
    public string title = string.Empty;
    public string content = string.Empty;
    public string weibo_content = string.Empty;
}
