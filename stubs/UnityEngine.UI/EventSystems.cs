// Stand-in for Unity's UI event system (UnityEngine.EventSystems): event data, handler interfaces,
// EventSystem, ExecuteEvents, EventTrigger and UIBehaviour. No input polling and no raycasting:
// events reach objects through ExecuteEvents or the EventSystem.Click helper of this stand-in.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.EventSystems
{
    /// <summary>Base of the UI components: MonoBehaviour with overridable engine callbacks.</summary>
    public abstract class UIBehaviour : MonoBehaviour
    {
        protected virtual void Awake() { }
        protected virtual void OnEnable() { }
        protected virtual void Start() { }
        protected virtual void OnDisable() { }
        protected virtual void OnDestroy() { }

        public virtual bool IsActive()
        {
            return isActiveAndEnabled;
        }
    }

    public abstract class AbstractEventData
    {
    }

    public class BaseEventData : AbstractEventData
    {
        private readonly EventSystem m_EventSystem;

        public BaseEventData(EventSystem eventSystem)
        {
            m_EventSystem = eventSystem;
        }
    }

    public class PointerEventData : BaseEventData
    {
        public enum InputButton
        {
            Left = 0,
            Right = 1,
            Middle = 2,
        }

        public PointerEventData(EventSystem eventSystem) : base(eventSystem)
        {
            eligibleForClick = false;
            pointerId = -1;
            clickCount = 0;
            clickTime = 0f;
            scrollDelta = Vector2.zero;
            useDragThreshold = true;
            dragging = false;
            button = InputButton.Left;
        }

        public GameObject pointerEnter { get; set; }
        public GameObject lastPress { get; private set; }
        public GameObject rawPointerPress { get; set; }
        public bool eligibleForClick { get; set; }
        public int pointerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 pressPosition { get; set; }
        public float clickTime { get; set; }
        public int clickCount { get; set; }
        public Vector2 scrollDelta { get; set; }
        public bool useDragThreshold { get; set; }
        public bool dragging { get; set; }
        public InputButton button { get; set; }

        private GameObject m_PointerPress;

        public GameObject pointerPress
        {
            get { return m_PointerPress; }
            set
            {
                if (m_PointerPress == value) return;
                lastPress = m_PointerPress;
                m_PointerPress = value;
            }
        }

        public override string ToString()
        {
            return "pointer " + pointerId + " at " + position + " (press: " + pointerPress + ")";
        }
    }

    // ---- handler interfaces ----
    public interface IEventSystemHandler { }
    public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IInitializePotentialDragHandler : IEventSystemHandler { }
    public interface IBeginDragHandler : IEventSystemHandler { }
    public interface IDragHandler : IEventSystemHandler { }
    public interface IEndDragHandler : IEventSystemHandler { }
    public interface IDropHandler : IEventSystemHandler { }
    public interface IScrollHandler : IEventSystemHandler { }
    public interface IUpdateSelectedHandler : IEventSystemHandler { }
    public interface ISelectHandler : IEventSystemHandler { void OnSelect(BaseEventData eventData); }
    public interface IDeselectHandler : IEventSystemHandler { void OnDeselect(BaseEventData eventData); }
    public interface IMoveHandler : IEventSystemHandler { }
    public interface ISubmitHandler : IEventSystemHandler { }
    public interface ICancelHandler : IEventSystemHandler { }

    /// <summary>Sends events to the components of a GameObject that implement a handler interface.</summary>
    public static class ExecuteEvents
    {
        public delegate void EventFunction<T1>(T1 handler, BaseEventData eventData);

        public static T ValidateEventData<T>(BaseEventData data) where T : class
        {
            T t = data as T;
            if (t == null)
                throw new ArgumentException("Invalid type: " + (data == null ? "null" : data.GetType().ToString()) + " passed to event expecting " + typeof(T));
            return t;
        }

        public static EventFunction<IPointerEnterHandler> pointerEnterHandler { get; } = (h, d) => h.OnPointerEnter(ValidateEventData<PointerEventData>(d));
        public static EventFunction<IPointerExitHandler> pointerExitHandler { get; } = (h, d) => h.OnPointerExit(ValidateEventData<PointerEventData>(d));
        public static EventFunction<IPointerDownHandler> pointerDownHandler { get; } = (h, d) => h.OnPointerDown(ValidateEventData<PointerEventData>(d));
        public static EventFunction<IPointerUpHandler> pointerUpHandler { get; } = (h, d) => h.OnPointerUp(ValidateEventData<PointerEventData>(d));
        public static EventFunction<IPointerClickHandler> pointerClickHandler { get; } = (h, d) => h.OnPointerClick(ValidateEventData<PointerEventData>(d));
        public static EventFunction<ISelectHandler> selectHandler { get; } = (h, d) => h.OnSelect(d);
        public static EventFunction<IDeselectHandler> deselectHandler { get; } = (h, d) => h.OnDeselect(d);

        /// <summary>Components of <paramref name="target"/> that handle T and are enabled (or are not Behaviours).</summary>
        private static List<T> GetHandlers<T>(GameObject target) where T : class, IEventSystemHandler
        {
            var result = new List<T>();
            if (target == null || !target.activeInHierarchy)
                return result;
            foreach (Component c in target.GetComponents<Component>())
            {
                T h = c as T;
                if (h == null)
                    continue;
                Behaviour b = c as Behaviour;
                if (b != null && !b.isActiveAndEnabled)
                    continue;
                result.Add(h);
            }
            return result;
        }

        public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor) where T : IEventSystemHandler
        {
            bool any = false;
            foreach (object o in GetHandlers<IEventSystemHandler>(target))
            {
                if (!(o is T))
                    continue;
                // A handler may destroy or disable its object; the rest still run as in Unity.
                try
                {
                    functor((T)o, eventData);
                }
                catch (Exception e)
                {
                    // The exception is logged as an error message built from its text. Unity's
                    // ExecuteEvents passes the exception to Debug.LogException instead.
                    Debug.LogError(e.ToString());
                }
                any = true;
            }
            return any;
        }

        public static bool CanHandleEvent<T>(GameObject go) where T : IEventSystemHandler
        {
            foreach (object o in GetHandlers<IEventSystemHandler>(go))
                if (o is T)
                    return true;
            return false;
        }

        public static GameObject GetEventHandler<T>(GameObject root) where T : IEventSystemHandler
        {
            if (root == null)
                return null;
            Transform t = root.transform;
            while (t != null)
            {
                if (CanHandleEvent<T>(t.gameObject))
                    return t.gameObject;
                t = t.parent;
            }
            return null;
        }

        public static GameObject ExecuteHierarchy<T>(GameObject root, BaseEventData eventData, EventFunction<T> callbackFunction) where T : IEventSystemHandler
        {
            GameObject handler = GetEventHandler<T>(root);
            if (handler == null)
                return null;
            Execute(handler, eventData, callbackFunction);
            return handler;
        }
    }

    public abstract class BaseInputModule : UIBehaviour
    {
    }

    public abstract class PointerInputModule : BaseInputModule
    {
        public const int kMouseLeftId = -1;
    }

    public abstract class BaseRaycaster : UIBehaviour
    {
    }

    /// <summary>
    /// The scene's UI event system. The stand-in polls no input; EventSystem.Click and ExecuteEvents
    /// deliver pointer events.
    /// </summary>
    public class EventSystem : UIBehaviour
    {
        private static EventSystem s_Current;
        private GameObject m_CurrentSelected;
        private bool m_SelectionGuard;

        public static EventSystem current
        {
            get { return s_Current != null ? s_Current : null; }
            set { s_Current = value; }
        }

        public GameObject currentSelectedGameObject { get { return m_CurrentSelected; } }

        protected override void OnEnable()
        {
            base.OnEnable();
            if (s_Current == null)
                s_Current = this;
        }

        protected override void OnDisable()
        {
            // Disabling the current system leaves current null here, even if another EventSystem
            // is still enabled. Unity keeps a list of the enabled systems, so current falls back
            // to the next one in that list.
            if (s_Current == this)
                s_Current = null;
            base.OnDisable();
        }

        public void SetSelectedGameObject(GameObject selected, BaseEventData pointer)
        {
            // A call made while a selection change is already running returns silently here.
            // Unity's EventSystem logs an error for such a call before it returns.
            if (m_SelectionGuard || selected == m_CurrentSelected)
                return;
            m_SelectionGuard = true;
            ExecuteEvents.Execute(m_CurrentSelected, pointer, ExecuteEvents.deselectHandler);
            m_CurrentSelected = selected;
            ExecuteEvents.Execute(m_CurrentSelected, pointer, ExecuteEvents.selectHandler);
            m_SelectionGuard = false;
        }

        public override string ToString()
        {
            return "EventSystem (stand-in), selected: " + m_CurrentSelected;
        }

        /// <summary>
        /// Stand-in helper: clicks <paramref name="target"/> as a person would: pointer down, pointer up
        /// and click, each sent to the first object from target up through its parents that handles
        /// it (as Unity's input module does). Returns true when some component handled the click.
        /// Nothing happens for an object that is inactive in the hierarchy.
        /// </summary>
        public static bool Click(GameObject target)
        {
            return Click(target, Vector2.zero);
        }

        /// <summary>Stand-in helper: as Click(GameObject), with the pointer at a screen position.</summary>
        public static bool Click(GameObject target, Vector2 screenPosition)
        {
            if (target == null || !target.activeInHierarchy)
                return false;
            var data = new PointerEventData(current)
            {
                position = screenPosition,
                pressPosition = screenPosition,
                button = PointerEventData.InputButton.Left,
                eligibleForClick = true,
                clickCount = 1,
                clickTime = Time.time,
                pointerId = PointerInputModule.kMouseLeftId,
            };
            data.rawPointerPress = target;
            data.pointerEnter = target;

            ExecuteEvents.ExecuteHierarchy(target, data, ExecuteEvents.pointerEnterHandler);
            GameObject pressed = ExecuteEvents.ExecuteHierarchy(target, data, ExecuteEvents.pointerDownHandler);
            GameObject clickHandler = ExecuteEvents.GetEventHandler<IPointerClickHandler>(target);
            if (pressed == null)
                pressed = clickHandler;
            data.pointerPress = pressed;

            if (current != null && pressed != null && current.currentSelectedGameObject != pressed)
                current.SetSelectedGameObject(null, data);

            if (pressed != null)
                ExecuteEvents.Execute(pressed, data, ExecuteEvents.pointerUpHandler);
            bool clicked = false;
            if (pressed != null && pressed == clickHandler)
                clicked = ExecuteEvents.Execute(pressed, data, ExecuteEvents.pointerClickHandler);
            data.eligibleForClick = false;
            data.pointerPress = null;
            data.rawPointerPress = null;
            if (target != null && target.activeInHierarchy)
                ExecuteEvents.ExecuteHierarchy(target, data, ExecuteEvents.pointerExitHandler);
            return clicked;
        }
    }

    public enum EventTriggerType
    {
        PointerEnter = 0,
        PointerExit = 1,
        PointerDown = 2,
        PointerUp = 3,
        PointerClick = 4,
        Drag = 5,
        Drop = 6,
        Scroll = 7,
        UpdateSelected = 8,
        Select = 9,
        Deselect = 10,
        Move = 11,
        InitializePotentialDrag = 12,
        BeginDrag = 13,
        EndDrag = 14,
        Submit = 15,
        Cancel = 16,
    }

    /// <summary>Receives every UI event and forwards it to the listeners of its entries.</summary>
    public class EventTrigger : MonoBehaviour,
        IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler, IPointerUpHandler, IPointerClickHandler,
        IInitializePotentialDragHandler, IBeginDragHandler, IDragHandler, IEndDragHandler, IDropHandler,
        IScrollHandler, IUpdateSelectedHandler, ISelectHandler, IDeselectHandler, IMoveHandler,
        ISubmitHandler, ICancelHandler
    {
        [Serializable]
        public class TriggerEvent : UnityEvent<BaseEventData> { }

        [Serializable]
        public class Entry
        {
            public EventTriggerType eventID = EventTriggerType.PointerClick;
            public TriggerEvent callback = new TriggerEvent();
        }

        /// <summary>
        /// In this stub the list has no triggers property and no SerializeField, so code outside
        /// the class cannot add entries in the usual way. Unity's EventTrigger serializes this list
        /// and exposes it through triggers, which creates the list when it is null.
        /// </summary>
        private List<Entry> m_Delegates;

        private void Execute(EventTriggerType id, BaseEventData eventData)
        {
            if (m_Delegates == null)
                return;
            foreach (Entry e in m_Delegates.ToArray())
            {
                if (e.eventID == id && e.callback != null)
                    e.callback.Invoke(eventData);
            }
        }

        public virtual void OnPointerEnter(PointerEventData eventData) { Execute(EventTriggerType.PointerEnter, eventData); }
        public virtual void OnPointerExit(PointerEventData eventData) { Execute(EventTriggerType.PointerExit, eventData); }
        public virtual void OnPointerDown(PointerEventData eventData) { Execute(EventTriggerType.PointerDown, eventData); }
        public virtual void OnPointerUp(PointerEventData eventData) { Execute(EventTriggerType.PointerUp, eventData); }
        public virtual void OnPointerClick(PointerEventData eventData) { Execute(EventTriggerType.PointerClick, eventData); }
        public virtual void OnSelect(BaseEventData eventData) { Execute(EventTriggerType.Select, eventData); }
        public virtual void OnDeselect(BaseEventData eventData) { Execute(EventTriggerType.Deselect, eventData); }
    }
}
