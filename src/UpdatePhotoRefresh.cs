/*
 * Decides when to request a fresh set of photos for the current position, and starts that request.
 * SetUpdateHttp stores a new position. Each frame, Update waits until refreshing is allowed: IsOk
 * is set, 3 seconds have passed since it was set, a further 10-second countdown has run out, and
 * the manager is in IMS_Stay. It then refreshes after a long timeout, after a two-second hold on
 * empty screen, or when the stored position has moved far enough since the last request.
 * updatePhotos records the new baseline, switches refreshing off and calls UpdateHttp.GpsUpdate;
 * other code turns refreshing back on through IsOk.
 */
using UnityEngine;
using EvteTia;

public class UpdatePhotoRefresh : MonoBehaviour
{
    /// <summary>
    /// Seconds after the last request at which a refresh happens whether or not the position has
    /// moved.
    /// </summary>
    public static float UPDATETIME = 1000;
    /// <summary>
    /// Time of the last request, restamped by SetOLDtiem; the large negative start lets the first
    /// movement check pass the UpdateTime gate at once.
    /// </summary>
    private float OLDtiem = -999999;
    private float m_oldTime;
    private float m_oldN;
    private float m_oldE;
    private float m_currentN;
    private float m_currentE;
    private bool isOk = true;

    private static UpdatePhotoRefresh instance;
    public static UpdatePhotoRefresh Instance
    {
        get { return instance; }
    }

    public float CurrentN
    {
        get { return m_currentN;}
    }
    public float CurrentE
    {
        get { return m_currentE; }
    }
    public bool IsOk
    {
        get { return isOk;}
        // Setting either value restarts both waits: Update ignores the first 3 seconds and then
        // counts m_TimeOnUpdate down from 10, so checks resume about 13 seconds later.
        set
        {
            m_isOkTime = Time.time;
            m_TimeOnUpdate = 10;
            isOk = value;
        }
    }
    /// <summary>
    /// Turns refreshing on with the 3-second wait shortened by deltaTime, so deltaTime 2 leaves 1
    /// second; zero or negative keeps the full 3 seconds. The 10-second countdown is left
    /// unchanged.
    /// </summary>
    public void OpenRefresh(float deltaTime = 0)
    {
        if (deltaTime <= 0)
        {
            m_isOkTime = Time.time;
            isOk = true;
            return;
        }
        m_isOkTime = Time.time - deltaTime;
        isOk = true;
    }

    void Awake()
    {
        // Assigned in Awake, which runs before any Start.
        instance = this;
    }
    private float m_isOkTime;

    void Start()
    {
        // Starts in the stay state. Off mobile, a fixed position is set so a first request can
        // happen without GPS.
        ItemStoryManager.Instance.SetState<IMS_Stay>();

        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
        }
        else
        {
            SetUpdateHttp(39.90634f, 116.42815f, 0, 0, 0);
        }

        // Loaded once, detached from any parent and hidden; it is shown at the touch point during
        // a hold.
        flashObject = (GameObject)Instantiate(Resources.Load("Scene/UpdatePhotoRefreshObject"));
        flashObject.transform.SetParent(null);
        flashObject.SetActive(false);
    }

    private float InptTime;
    bool ISupdate;
    public void Update()
    {
        // Number keys 0, 9 and 8 set fixed positions on any platform.
        if (Input.GetKeyDown(KeyCode.Alpha0))
        {
            SetUpdateHttp(39.8f, 116.7f, 0, 0, 0);
        }
        else if (Input.GetKeyDown(KeyCode.Alpha9))
        {
             SetUpdateHttp(39.90634f, 116.42815f, 0, 0, 0);
        }  
        else if (Input.GetKeyDown(KeyCode.Alpha8))
             SetUpdateHttp(39.9063f,116.42815f, 0, 0, 0);

        // The gates are: refreshing allowed, 3 seconds since IsOk was set, the countdown run out,
        // and the manager in IMS_Stay.
        if (!isOk) return;
        if (Time.time - m_isOkTime < 3) return;
        m_TimeOnUpdate -= Time.deltaTime;
        if (m_TimeOnUpdate > 0 || !isOk) return;
        if (!ItemStoryManager.Instance.IsState<IMS_Stay>())
            return;
        bool IsMan = false;

        // Only a single touch that starts on empty space (the ray hits nothing) can become a
        // manual refresh; lifting the finger ends it.
        if (Input.touchCount == 1 && Input.touches[0].phase == TouchPhase.Began)
        {
            touchPoint = Input.touches[0].position;
            Ray ray = Camera.main.ScreenPointToRay(touchPoint);
            RaycastHit[] hits;
            hits = Physics.RaycastAll(ray);//对所有碰撞到的物体返回标志  
            if (hits.Length <= 0)
            {
                isTouchObject = true;
            }
            else
            {
                isTouchObject = false;
            }
        }
        if (Input.touchCount == 1 && Input.touches[0].phase == TouchPhase.Ended)
        {
            isTouchObject = false;
        }
        bool isInputManuallyRefresh = false;
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            // On mobile, the hold must stay within 100 pixels of where it began; on desktop,
            // holding the left mouse button counts.
            isInputManuallyRefresh = Input.touchCount == 1 && isTouchObject && Vector2.Distance(touchPoint, Input.touches[0].position) < 100; ;
        }
        else
        {
             isInputManuallyRefresh = Input.GetMouseButton(0);
             touchPoint = Input.mousePosition;
        }

        if (isInputManuallyRefresh)
        {

            // Holding for 0.5 to 2 seconds shows the flash object 10 units in front of the camera
            // at the touch point; at 2 seconds it is hidden and a manual refresh fires.
            if (touchTime >= 0.5f && touchTime < 2)
            {
                flashObject.SetActive(true);
                flashObject.transform.position = SkySceneManager.Instance.MainCamera.ScreenToWorldPoint(new Vector3(touchPoint.x, touchPoint.y, 10));
            }
            else if (touchTime >= 2)
            {
                flashObject.SetActive(false);
                IsMan = true;
                touchTime = 0;
            }
            touchTime += Time.deltaTime;
        }
        else
        {
            flashObject.SetActive(false);
            touchTime = 0;
        }

        // A refresh fires when UPDATETIME seconds have passed since the last one, or after a
        // manual hold.
        if (Time.time - m_oldTime >= UPDATETIME || IsMan)
        {
            updatePhotos(m_currentN, m_currentE);
            return;
        }

        // Otherwise only a position given since the last request counts. It also needs UpdateTime
        // to have passed since OLDtiem and a move of at least Gpsfanwei and at least lAccuracy *
        // 0.00001, so lAccuracy 50 needs a move of 0.0005.
        if (!updateRefresh) return;
        
        Vector2 current = new Vector2(m_currentN, m_currentE);
        Vector2 oldV2 = new Vector2(m_oldN, m_oldE);

        if (Time.time - OLDtiem < ItemStoryManager.Instance.gridobj.GetComponent<DsposeData>().UpdateTime) return;
        if (Vector3.Distance(current, oldV2) < ItemStoryManager.Instance.gridobj.GetComponent<DsposeData>().Gpsfanwei) return;
        if (Vector3.Distance(current, oldV2) < lAccuracy *0.00001 ) return;
        updatePhotos(m_currentN, m_currentE);
    }

    /// <summary>
    /// Restarts the UpdateTime interval from now, but only once a first request has been made.
    /// </summary>
    public void SetOLDtiem()
    {
        if (ISupdate) OLDtiem = Time.time;
    }
    private bool updateRefresh;

    private GameObject flashObject;
    /// <summary>
    /// Stores the position and marks it as new. A negative accuracy counts as 0, which leaves only
    /// Gpsfanwei to limit the movement check.
    /// </summary>
    public void SetUpdateHttp(float GpsN, float GpsE, float Hiehgt, float LAccuracy, float HAccuracy)
    {
        updateRefresh = true;
        m_currentN = GpsN;
        m_currentE = GpsE;
        lAccuracy = LAccuracy;
        if (lAccuracy <= 0)
        {
            lAccuracy = 0;
        }
    }

    /// <summary>
    /// The position and time become the baseline for later movement and timeout checks. isOk is
    /// cleared through the field, so the waits are not restarted until something sets IsOk.
    /// </summary>
    void updatePhotos(float N, float E)
    {
        m_oldN = N;
        m_oldE = E;
        OLDtiem = Time.time;
        m_oldTime = Time.time;
        updateRefresh = false;
        isOk = false;
        this.ceshi = false;

        // SkyDataManager's ABCitem is cleared before UpdateHttp is asked for data at N, E.
        SkyDataManager.Instance.ABCitem.Clear();
        SkySceneManager.Instance.GetComponent<UpdateHttp>().GpsUpdate(N, E);
        ISupdate = true;
    }

    private float lAccuracy;
    private float touchTime;
    private Vector2 touchPoint = Vector2.zero;
    private bool isTouchObject = false;
    private bool ceshi = true;
    private float m_TimeOnUpdate;
}
