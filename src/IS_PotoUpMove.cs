/*
 * Flies an uploaded photo toward its target point and then settles it. SetStartRun launches along
 * an upward-tilted direction at a speed that decays, while a homing speed toward the target grows.
 * It also attaches trailing and upgrade effect objects. Update moves the photo, turns its yaw
 * toward the camera and, within 1 unit of the target, snaps it there, swaps the effects and stops.
 * After one second, endState returns the ItemData to waiting, may trigger a reload or PHOTO_UP_OK,
 * and destroys the effects and this component. startState must run first, since Update and
 * SetStartFlashRun use m_Camera.
 */
using UnityEngine;
using System.Collections;

//图片上传飞行脚本
public class IS_PotoUpMove : MonoBehaviour {

    //开始速度
    private float m_startSpeed;

    //飞行速度
    private float m_gotoTargetSpeed;

    //方向
    private Vector3 m_direction;

    //目标点
    private Vector3 m_targetPoint;

    //目标旋转
    private Quaternion m_targetRotation;

    //升级点
    private readonly Vector3 UPGRADE_POINT = new Vector3(0, 0, -11.8f);

    //升级对象
    private GameObject m_Upgrade;

    //拖尾对象
    private GameObject m_Trailing;

    /// <summary>
    /// 1 means the photo is moving; 2 means it has arrived, and Update does nothing more.
    /// </summary>
    private int m_state = 1;

    private readonly float SLOW_DOWN_SPEED = 120;
    private readonly float SPEED_UP = 10;
    private readonly float START_SPEED = 0.1f;
    /// <summary>
    /// Despite the name, this caps the homing speed at 20.
    /// </summary>
    private readonly float MIN_SPEED = 20;
    private readonly float MAX_SPEED = 120;
    private readonly float NEAR = 1;
    private readonly float ROTATION_SPEED = 0.1f;
    private readonly float TRAILING_TIME = 1f;
    private readonly float FIRST_DIRECTION_UP = 0.5f;
    public float unclampedSpeed = 1;
    private GameObject m_Camera;

    ItemData m_tiemData;

    //结束状态
    public void endState()
    {
        m_tiemData.SetItemSate(ItemState.ITEM_WAIT);
        m_tiemData.AddRotation();
        m_tiemData.OffLookRotation(true);
        m_tiemData.isPhoto = false;
        // When no item objects remain, PhotoScene reloads items through EventLoadUPdate.
        if (PhotoScene.Instance.itemManager.GetItmeDataObjectCount() == 0)
        {
            PhotoScene.Instance.StartCoroutine(PhotoScene.Instance.itemManager.EventLoadUPdate(1));
        }
		// PHOTO_UP_OK, which GoldballScene answers with an upload egg, is sent only while the
		// stored UPLOAD2 value is non-zero.
		if (PlayerPrefs.GetInt("UPLOAD2") != 0) {
			Messenger.Broadcast (GoldballEvent.PHOTO_UP_OK);
		}
		Destroy(m_Upgrade);
		Destroy(m_Trailing);
        Destroy(this);
    }

    //开始状态调用
    public void startState(ItemData tmptiemData)
    {
        m_tiemData = tmptiemData;
        m_Camera = ElviLorManager.instance.camera.gameObject;
    }

    /// <summary>
    /// Places the photo on the target with its yaw toward the camera and no pitch. m_state is not
    /// changed here, so while it is 1 the next Update finds distance 0 and goes straight to
    /// arrival, with the null checks covering the missing effects.
    /// </summary>
    public void SetStartFlashRun(Vector3 targetPoint)
    {
        transform.position = targetPoint;
        m_targetPoint = targetPoint;
        Quaternion tmpRot = this.transform.rotation;
        transform.LookAt(m_Camera.transform.position);
        Quaternion targRot = this.transform.rotation;
        this.transform.rotation = tmpRot;
        // Only the yaw of the look-at rotation is kept, so the photo stays upright.
        this.transform.rotation = Quaternion.Euler(0, targRot.eulerAngles.y, 0);

        StartCoroutine(Rotation_End());

    }

    /// <summary>
    /// 设置开始飞行
    /// </summary>
    /// <param name="initSpeed">速度</param>
    /// <param name="direction">方向</param>
    /// <param name="targetPoint">目标点</param>
    /// <param name="targetRotation">目标旋转</param>
    public void SetStartRun(float initSpeed,Vector3 direction, Vector3 targetPoint, Quaternion targetRotation)
    {
        // The unclamped value is kept in unclampedSpeed. The working speed is capped at MAX_SPEED
        // (120).
        m_startSpeed = initSpeed;
        unclampedSpeed = m_startSpeed;
        if (m_startSpeed >= MAX_SPEED)
        {
            m_startSpeed = MAX_SPEED;
        }
        m_direction = direction.normalized;
        // Lifts the launch upward. For example, direction (1,0,0) becomes (1,0.5,0), about
        // (0.894,0.447,0) after normalizing.
        m_direction += new Vector3(0, FIRST_DIRECTION_UP, 0);
        m_direction.Normalize();
        m_targetPoint = targetPoint;
        m_targetRotation = targetRotation;

        m_gotoTargetSpeed = START_SPEED;
        m_state = 1;

        m_Upgrade = (GameObject)Instantiate(Resources.Load("Substrate/Upgrade"));
        m_Trailing = (GameObject)Instantiate(Resources.Load("Substrate/Trailing"));

        // The trailing effect sits at local offset (0,0,-11.8) behind the photo and shows during
        // flight; the upgrade effect waits hidden at the origin until arrival.
        m_Trailing.transform.SetParent(transform);
        m_Trailing.transform.localRotation =  Quaternion.Euler(Vector3.zero);
        m_Trailing.transform.localPosition =  UPGRADE_POINT;
        m_Trailing.SetActive(true);

        m_Upgrade.transform.SetParent(transform);
        m_Upgrade.transform.localRotation =Quaternion.Euler(Vector3.zero);
        m_Upgrade.transform.localPosition =  Vector3.zero;
        m_Upgrade.SetActive(false);
    }

    void Update()
    {
        if (m_state == 2)
        {
            return;
        }

        Vector3 targDirection = (m_targetPoint - transform.position).normalized;

        // Velocity is the decaying launch push plus the homing pull. At initSpeed 60 the push
        // drops by 120 per second and is gone after 0.5 seconds. The pull grows by 10 per second
        // from 0.1 and reaches its cap of 20 after about 2 seconds.
        transform.position += (m_startSpeed * Time.deltaTime) * m_direction + ( m_gotoTargetSpeed * Time.deltaTime) * targDirection;

        m_startSpeed -= Time.deltaTime * SLOW_DOWN_SPEED;
        m_gotoTargetSpeed += Time.deltaTime * SPEED_UP;
        if (m_startSpeed <= 0)
        {
            m_startSpeed = 0;
        }

        if (m_gotoTargetSpeed >= MIN_SPEED)
        {
            m_gotoTargetSpeed = MIN_SPEED;
        }

    

        // The look-at rotation is computed and then undone, so only its yaw feeds the Lerp. The
        // Lerp moves 10% of the way per frame.
        Quaternion tmpRot = this.transform.rotation;
        transform.LookAt(m_Camera.transform.position);
        Quaternion targRot = this.transform.rotation;
        this.transform.rotation = tmpRot;
        this.transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(0, targRot.eulerAngles.y, 0), ROTATION_SPEED);

        //升级
        if (Vector3.Distance(m_targetPoint, transform.position) <= NEAR)
        {
            //设置位置
            this.transform.position = m_targetPoint;
            if (m_Upgrade != null) m_Upgrade.SetActive(true);
            if (m_Trailing != null) m_Trailing.SetActive(false);
            m_state = 2;
            StartCoroutine(Upgrade_End());
        }
    }

    //升级结束
    private IEnumerator Upgrade_End()
    {
        yield return new WaitForSeconds(TRAILING_TIME);
        endState();
    }
    //旋转结束
    private IEnumerator Rotation_End()
    {
        // Only waits ROTATION_SPEED, 0.1 seconds, and does nothing after it.
        yield return new WaitForSeconds(ROTATION_SPEED);
    }
    void OnGUI()
    {
    }
}
