// Stand-in for the FingerGestures plug-in: the gesture event objects that its recognizers hand to
// handler methods (OnSwipe, OnDrag, OnPinch) by message. No touch input is recognised here; a host
// or test builds a gesture and sends it, e.g. go.SendMessage("OnSwipe", new SwipeGesture { ... }).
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

