/*
 * Get returns the object's listener, adding one the first time, and the EventSystem's pointer-down
 * and pointer-up calls go on to onDown and onUp with this object.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 事件监听：给一个UI物体挂上按下/抬起的回调 (ScrollTrigger).
/// </summary>
public class EventTriggerListener : EventTrigger
{
    public delegate void VoidDelegate(GameObject go);
    public VoidDelegate onDown;
    public VoidDelegate onUp;

    /// <summary>
    /// The object's listener, added on first use.
    /// </summary>
    public static EventTriggerListener Get(GameObject go)
    {
        EventTriggerListener listener = go.GetComponent<EventTriggerListener>();
        if (listener == null)
        {
            listener = go.AddComponent<EventTriggerListener>();
        }
        return listener;
    }

    /// <summary>
    /// The base method is not called, so entries in the EventTrigger's own list for these events do
    /// not run.
    /// </summary>
    public override void OnPointerDown(PointerEventData eventData)
    {
        if (onDown != null) onDown(gameObject);
    }

    public override void OnPointerUp(PointerEventData eventData)
    {
        if (onUp != null) onUp(gameObject);
    }
}
