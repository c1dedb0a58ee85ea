// Stand-in for the FingerGestures plug-in: its swipe, drag and pinch recognizers, which read the
// fingers from Input (the touches, or else the mouse while its button is held) and hand the gesture
// event objects to the handler methods of their object (OnSwipe, OnDrag, OnPinch) by message.
using System.Collections.Generic;
using UnityEngine;

public enum ContinuousGesturePhase
{
    None = 0,
    Started = 1,
    Updated = 2,
    Ended = 3,
}

public enum GestureRecognitionState
{
    Ready = 0,
    Started = 1,
    InProgress = 2,
    Failed = 3,
    Ended = 4,
    Recognized = Ended,
}

public class FingerGestures : MonoBehaviour
{
    [System.Flags]
    public enum SwipeDirection
    {
        None = 0,
        Right = 1,
        Left = 2,
        Up = 4,
        Down = 8,
        UpperLeftDiagonal = 16,
        UpperRightDiagonal = 32,
        LowerRightDiagonal = 64,
        LowerLeftDiagonal = 128,
        Horizontal = Right | Left,
        Vertical = Up | Down,
        Cross = Horizontal | Vertical,
        UpperDiagonals = UpperLeftDiagonal | UpperRightDiagonal,
        LowerDiagonals = LowerLeftDiagonal | LowerRightDiagonal,
        Diagonals = UpperDiagonals | LowerDiagonals,
        All = Cross | Diagonals,
    }

    private static FingerGestures s_Instance;

    protected virtual void Awake()
    {
        if (s_Instance == null)
            s_Instance = this;
    }

    /// <summary>The fingers on the screen this frame: the touches not lifted, or else the mouse while button 0 is held.</summary>
    internal static List<Vector2> Fingers()
    {
        List<Vector2> fingers = new List<Vector2>();
        foreach (Touch touch in Input.touches)
            if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled)
                fingers.Add(touch.position);
        if (Input.touchCount == 0 && Input.GetMouseButton(0))
            fingers.Add(Input.mousePosition);
        return fingers;
    }

    /// <summary>The one of the eight directions closest to a move on screen (y up).</summary>
    public static SwipeDirection GetSwipeDirection(Vector2 move)
    {
        if (move.x == 0f && move.y == 0f)
            return SwipeDirection.None;
        double angle = System.Math.Atan2(move.y, move.x) * 180.0 / System.Math.PI;
        if (angle < 0) angle += 360.0;
        int sector = (int)System.Math.Floor((angle + 22.5) / 45.0) % 8;
        switch (sector)
        {
            case 0: return SwipeDirection.Right;
            case 1: return SwipeDirection.UpperRightDiagonal;
            case 2: return SwipeDirection.Up;
            case 3: return SwipeDirection.UpperLeftDiagonal;
            case 4: return SwipeDirection.Left;
            case 5: return SwipeDirection.LowerLeftDiagonal;
            case 6: return SwipeDirection.Down;
            default: return SwipeDirection.LowerRightDiagonal;
        }
    }
}

/// <summary>Base of the gesture event objects.</summary>
public abstract class Gesture
{
    public GestureRecognitionState State { get; set; }
}

public abstract class DiscreteGesture : Gesture { }

public abstract class ContinuousGesture : Gesture
{
    /// <summary>Started, Updated or Ended, from the recognition state.</summary>
    public ContinuousGesturePhase Phase
    {
        get
        {
            switch (State)
            {
                case GestureRecognitionState.Started: return ContinuousGesturePhase.Started;
                case GestureRecognitionState.InProgress: return ContinuousGesturePhase.Updated;
                case GestureRecognitionState.Ended:
                case GestureRecognitionState.Failed: return ContinuousGesturePhase.Ended;
                default: return ContinuousGesturePhase.None;
            }
        }
        set
        {
            switch (value)
            {
                case ContinuousGesturePhase.Started: State = GestureRecognitionState.Started; break;
                case ContinuousGesturePhase.Updated: State = GestureRecognitionState.InProgress; break;
                case ContinuousGesturePhase.Ended: State = GestureRecognitionState.Ended; break;
                default: State = GestureRecognitionState.Ready; break;
            }
        }
    }
}

public class SwipeGesture : DiscreteGesture
{
    private FingerGestures.SwipeDirection? m_Direction;

    /// <summary>Total move on screen, in pixels.</summary>
    public Vector2 Move { get; set; }

    /// <summary>Speed of the swipe, in pixels per second.</summary>
    public float Velocity { get; set; }

    /// <summary>As set, or else worked out from Move.</summary>
    public FingerGestures.SwipeDirection Direction
    {
        get { return m_Direction ?? FingerGestures.GetSwipeDirection(Move); }
        set { m_Direction = value; }
    }
}

public class DragGesture : ContinuousGesture
{
    public Vector2 DeltaMove { get; set; }
    public Vector2 TotalMove { get; set; }
}

public class PinchGesture : ContinuousGesture
{
    /// <summary>Distance between the two fingers, in pixels.</summary>
    public float Gap { get; set; }

    /// <summary>Change of Gap since the last update (positive: fingers moving apart).</summary>
    public float Delta { get; set; }
}


/// <summary>
/// Base of the recognizers: each frame it follows the fingers (where and when the first one went
/// down) and sends its gesture, by message, to the handler methods of its own object.
/// </summary>
public abstract class GestureRecognizer : MonoBehaviour
{
    protected List<Vector2> m_Last = new List<Vector2>();
    protected Vector2 m_Start;
    protected float m_StartTime;

    void Update()
    {
        List<Vector2> fingers = FingerGestures.Fingers();
        if (fingers.Count > 0 && m_Last.Count == 0)
        {
            m_Start = fingers[0];
            m_StartTime = Time.time;
        }
        Recognize(fingers);
        m_Last = fingers;
    }

    protected abstract void Recognize(List<Vector2> fingers);

    protected void Send(string message, Gesture gesture)
    {
        gameObject.SendMessage(message, gesture, SendMessageOptions.DontRequireReceiver);
    }
}

/// <summary>One finger that moves at least 50 pixels and is lifted: OnSwipe.</summary>
public class SwipeRecognizer : GestureRecognizer
{
    protected override void Recognize(List<Vector2> fingers)
    {
        Vector2 move = m_Last.Count == 1 ? m_Last[0] - m_Start : Vector2.zero;
        if (fingers.Count == 0 && move.magnitude >= 50f)
            Send("OnSwipe", new SwipeGesture { Move = move, Velocity = move.magnitude / Mathf.Max(Time.time - m_StartTime, Time.deltaTime), State = GestureRecognitionState.Recognized });
    }
}

/// <summary>One finger that moves more than 10 pixels: OnDrag started, updated as it moves, ended when lifted.</summary>
public class DragRecognizer : GestureRecognizer
{
    bool m_Dragging;

    protected override void Recognize(List<Vector2> fingers)
    {
        if (fingers.Count == 1 && m_Last.Count == 1 && (m_Dragging ? fingers[0] != m_Last[0] : Vector2.Distance(fingers[0], m_Start) > 10f))
        {
            Send("OnDrag", new DragGesture { DeltaMove = fingers[0] - m_Last[0], TotalMove = fingers[0] - m_Start, Phase = m_Dragging ? ContinuousGesturePhase.Updated : ContinuousGesturePhase.Started });
            m_Dragging = true;
        }
        else if (fingers.Count != 1 && m_Dragging)
        {
            m_Dragging = false;
            Send("OnDrag", new DragGesture { TotalMove = m_Last[0] - m_Start, Phase = ContinuousGesturePhase.Ended });
        }
    }
}

/// <summary>Two fingers whose gap changes by more than 10 pixels: OnPinch started, updated as the gap changes, ended when one is lifted.</summary>
public class PinchRecognizer : GestureRecognizer
{
    float m_StartGap;
    bool m_Pinching;

    protected override void Recognize(List<Vector2> fingers)
    {
        float gap = fingers.Count == 2 ? Vector2.Distance(fingers[0], fingers[1]) : 0f;
        float last = m_Last.Count == 2 ? Vector2.Distance(m_Last[0], m_Last[1]) : 0f;
        if (fingers.Count == 2 && m_Last.Count != 2)
            m_StartGap = gap;
        else if (fingers.Count == 2 && (m_Pinching ? gap != last : Mathf.Abs(gap - m_StartGap) > 10f))
        {
            Send("OnPinch", new PinchGesture { Gap = gap, Delta = m_Pinching ? gap - last : gap - m_StartGap, Phase = m_Pinching ? ContinuousGesturePhase.Updated : ContinuousGesturePhase.Started });
            m_Pinching = true;
        }
        else if (fingers.Count != 2 && m_Pinching)
        {
            m_Pinching = false;
            Send("OnPinch", new PinchGesture { Gap = last, Phase = ContinuousGesturePhase.Ended });
        }
    }
}
