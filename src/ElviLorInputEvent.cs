/*
 * Each frame while not paused, Update checks the device motion first, then hands the first two
 * touches to DoubleTouch, or one touch (or the left mouse button when no finger is down) to
 * OneTouch. OneTouch is a small state machine over one press, kept in the m_ fields. The down
 * position and time, the last position and the drag and long-click flags decide which message each
 * later frame sends. The object hit on the down frame (for two fingers, under their midpoint) is
 * kept in m_target and sent with every message of that press.
 */
using System;
using UnityEngine;

/// <summary>
/// Turns touches (or the mouse) into the input messages the scenes listen for:
/// "EventClick" (down and up, and the finished tap), "EventDoubleClick", "EventLongClick",
/// "EventDrag" and "EventSlide" for one finger, "EventDoubleDrag" for two, and the shake hits of
/// the device ("EventAngleHit", and the listeners given to AddListener_OnAngularHit/OnLinearHit).
/// The object of a message is the one under the finger when it went down.
/// </summary>
public class ElviLorInputEvent : MonoBehaviour
{
    public enum ClickState
    {
        Down,
        Up
    }

    public enum DragState
    {
        Begin,
        Start = Begin,
        OnDrag,
        End
    }

    public static ElviLorInputEvent instance;

    /// <summary>
    /// Screen pixels beyond the down position the finger must move before a drag begins.
    /// </summary>
    private const float DRAG_DISTANCE = 10f;
    private const float LONG_CLICK_TIME = 1f;
    private const float DOUBLE_CLICK_TIME = 0.3f;
    /// <summary>
    /// Limits on the gyroscope's rotation-rate length and the accelerometer's vector length; a hit
    /// fires on every frame the value stays above them.
    /// </summary>
    private const float ANGULAR_HIT = 6f;
    private const float LINEAR_HIT = 2.5f;

    private Camera m_uiCamera;
    private Camera m_camera;
    private bool m_pause = false;

    private Action m_onAngularHit;
    private Action m_onLinearHit;

    private GameObject m_target;
    private Vector2 m_downPos;
    private Vector2 m_lastPos;
    private float m_downTime;
    private bool m_isDown = false;
    private bool m_isDrag = false;
    private bool m_isLongClick = false;
    private float m_lastClickTime = -1f;

    private bool m_isDoubleDrag = false;
    private float m_doubleStartDistance;
    private float m_doubleStartAngle;
    private Vector2 m_doubleLastCenter;

    void Awake()
    {
        instance = this;
    }

    public void SetUICamera(Camera camera)
    {
        m_uiCamera = camera;
    }

    public void SetCamera(Camera camera)
    {
        m_camera = camera;
    }

    /// <summary>
    /// Clearing the flags drops a press or two-finger gesture in progress without its Up or End
    /// message, and the next touch starts fresh.
    /// </summary>
    public void Pause(bool pause)
    {
        m_pause = pause;
        m_isDown = false;
        m_isDoubleDrag = false;
    }

    public void AddListener_OnAngularHit(Action callback)
    {
        m_onAngularHit += callback;
    }

    public void AddListener_OnLinearHit(Action callback)
    {
        m_onLinearHit += callback;
    }

    public void RemoveListener_OnAngularHit(Action callback)
    {
        m_onAngularHit -= callback;
    }

    public void RemoveListener_OnLinearHit(Action callback)
    {
        m_onLinearHit -= callback;
    }

    void Update()
    {
        if (m_pause)
            return;
        TestHits();
        // Only the first two touches count, and this branch returns early, so that frame has no
        // one-finger handling.
        if (Input.touchCount >= 2)
        {
            DoubleTouch(Input.GetTouch(0).position, Input.GetTouch(1).position);
            return;
        }
        // On the first frame after two fingers, End goes out with no points, zero move, 1 as scale
        // and 0 as angle, for the target picked at Begin.
        if (m_isDoubleDrag)
        {
            m_isDoubleDrag = false;
            Messenger.Broadcast<GameObject, DragState, Vector2[], Vector2, float, float>("EventDoubleDrag", m_target, DragState.End, new Vector2[0], Vector2.zero, 1f, 0f);
        }
        // A finger left on the screen after a two-finger gesture is ignored until lifted, since
        // m_isDown was cleared and its phase is no longer Began.
        if (Input.touchCount == 1)
        {
            Touch touch = Input.GetTouch(0);
            bool up = touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled;
            OneTouch(touch.phase == TouchPhase.Began, !up, up, touch.position);
        }
        else
        {
            OneTouch(Input.GetMouseButtonDown(0), Input.GetMouseButton(0), Input.GetMouseButtonUp(0), Input.mousePosition);
        }
    }

    private void OneTouch(bool down, bool hold, bool up, Vector2 pos)
    {
        if (down && !m_isDown)
        {
            m_isDown = true;
            m_isDrag = false;
            m_isLongClick = false;
            m_downPos = pos;
            m_lastPos = pos;
            m_downTime = Time.time;
            m_target = HitObject(pos);
            Messenger.Broadcast<GameObject, ClickState, Vector2>("EventClick", m_target, ClickState.Down, pos);
            return;
        }
        if (!m_isDown)
            return;
        if (hold && !up)
        {
            Vector2 delta = pos - m_lastPos;
            // The drag test comes first, so a long click needs the finger to stay within 10 px for
            // a whole second, and once it has fired no drag can begin. Example: down at (100,100),
            // then at (106,108) the distance is exactly 10, not more, so no drag; still there at 1
            // s, EventLongClick is sent.
            if (!m_isDrag && Vector2.Distance(pos, m_downPos) > DRAG_DISTANCE && !m_isLongClick)
            {
                m_isDrag = true;
                Drag(DragState.Begin, pos, delta);
            }
            else if (m_isDrag && delta != Vector2.zero)
            {
                Drag(DragState.OnDrag, pos, delta);
            }
            else if (!m_isDrag && !m_isLongClick && Time.time - m_downTime >= LONG_CLICK_TIME)
            {
                m_isLongClick = true;
                Messenger.Broadcast<GameObject, Vector2>("EventLongClick", m_target, pos);
            }
            m_lastPos = pos;
            return;
        }
        if (up)
        {
            m_isDown = false;
            if (m_isDrag)
            {
                Drag(DragState.End, pos, pos - m_lastPos);
                return;
            }
            Messenger.Broadcast<GameObject, ClickState, Vector2>("EventClick", m_target, ClickState.Up, pos);
            if (m_isLongClick)
                return;
            // Same name as the Down/Up message but with two arguments; Messenger delivers it only
            // to (GameObject, Vector2) listeners.
            Messenger.Broadcast<GameObject, Vector2>("EventClick", m_target, pos);
            // The times between lifts are compared, whatever object each tap hit. Example: lifts
            // at 2.00 s and 2.25 s make a double tap and reset the timer, so a third at 2.40 s
            // starts a new pair. Every tap still sends EventClick.
            if (m_lastClickTime >= 0 && Time.time - m_lastClickTime <= DOUBLE_CLICK_TIME)
            {
                m_lastClickTime = -1f;
                Messenger.Broadcast<GameObject, Vector2>("EventDoubleClick", m_target, pos);
            }
            else
            {
                m_lastClickTime = Time.time;
            }
        }
    }

    private void Drag(DragState state, Vector2 pos, Vector2 delta)
    {
        // Pixels per second from this frame's motion, e.g. 6 px in 0.02 s gives 300; zero when
        // time is stopped.
        Vector2 speed = Time.deltaTime > 0 ? delta / Time.deltaTime : Vector2.zero;
        Messenger.Broadcast<GameObject, DragState, Vector2, Vector2, Vector3>("EventDrag", m_target, state, pos, delta, WorldPoint(pos));
        Messenger.Broadcast<GameObject, DragState, Vector2, Vector2>("EventSlide", m_target, state, pos, speed);
    }

    private void DoubleTouch(Vector2 p0, Vector2 p1)
    {
        Vector2 center = (p0 + p1) / 2;
        Vector2 dir = p1 - p0;
        float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
        DragState state = DragState.OnDrag;
        if (!m_isDoubleDrag)
        {
            m_isDoubleDrag = true;
            m_isDown = false;
            m_doubleStartDistance = Mathf.Max(dir.magnitude, 1f);
            m_doubleStartAngle = angle;
            m_doubleLastCenter = center;
            m_target = HitObject(center);
            state = DragState.Begin;
        }
        // Move is the midpoint's motion since the last frame. Scale is the relative change of
        // finger distance since Begin: 200 px apart growing to 300 gives 0.5, and Begin itself
        // gives 0. Angle is the turn in degrees since Begin.
        Messenger.Broadcast<GameObject, DragState, Vector2[], Vector2, float, float>("EventDoubleDrag", m_target, state, new Vector2[] { p0, p1 }, center - m_doubleLastCenter, dir.magnitude / m_doubleStartDistance - 1, angle - m_doubleStartAngle);
        m_doubleLastCenter = center;
    }

    private void TestHits()
    {
        if (Input.gyro.rotationRate.magnitude > ANGULAR_HIT)
        {
            if (m_onAngularHit != null)
                m_onAngularHit();
            // Only the angular hit is also broadcast; the linear hit reaches only the listeners
            // added here.
            Messenger.Broadcast("EventAngleHit");
        }
        if (Input.acceleration.magnitude > LINEAR_HIT && m_onLinearHit != null)
            m_onLinearHit();
    }

    private Camera GetCamera()
    {
        return m_camera != null ? m_camera : Camera.main;
    }

    private GameObject HitObject(Vector2 pos)
    {
        Camera camera = GetCamera();
        RaycastHit hit;
        // Only 3D colliders are hit, the nearest one; with no camera or no hit the target is null.
        if (camera != null && Physics.Raycast(camera.ScreenPointToRay(pos), out hit))
            return hit.collider.gameObject;
        return null;
    }

    private Vector3 WorldPoint(Vector2 pos)
    {
        Camera camera = GetCamera();
        if (camera == null || m_target == null)
            return new Vector3(pos.x, pos.y, 0);
        // The target's depth along the camera's view keeps the world point on the plane through
        // the target that faces the camera.
        float depth = camera.transform.InverseTransformPoint(m_target.transform.position).z;
        return camera.ScreenToWorldPoint(new Vector3(pos.x, pos.y, depth));
    }
}
