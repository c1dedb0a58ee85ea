// Stand-in for Simple Waypoint System (namespace SWS): splineMove — moves its object along a
// PathManager's waypoints (straight segments between them, no curve and no turning) at a speed in
// units per second, or over a total time, each engine frame. The random loop type loops.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace SWS
{
    public class splineMove : MonoBehaviour
    {
        public enum TimeValue
        {
            time = 0,
            speed = 1,
        }

        public enum LoopType
        {
            none = 0,
            loop = 1,
            pingPong = 2,
            random = 3,
        }

        public PathManager pathContainer;
        public bool onStart;
        public bool moveToPath;
        public bool reverse;
        public int startPoint;
        public int currentPoint;
        public bool closeLoop;
        public bool local;
        public TimeValue timeValue = TimeValue.speed;
        public float speed = 5f;
        public LoopType loopType = LoopType.none;

        /// <summary>Invoked on reaching each waypoint (index = waypoint), when set.</summary>
        public List<UnityEvent> events = new List<UnityEvent>();
        public UnityEvent movementStart = new UnityEvent();
        public UnityEvent movementEnd = new UnityEvent();

        private Vector3[] m_Points;
        private int[] m_Index;
        private int m_Segment;
        private float m_SegmentDone;
        private bool m_Moving;
        private bool m_Paused;
        private float m_ResumeAt = -1f;
        private int m_Direction = 1;

        protected virtual void Start()
        {
            if (onStart)
                StartMove();
        }

        /// <summary>Starts from the start point (or moves there first with moveToPath).</summary>
        public virtual void StartMove()
        {
            if (pathContainer == null)
            {
                Debug.LogWarning(name + " has no path! Please set Path Container.");
                return;
            }
            Vector3[] pts = pathContainer.GetPathPoints(local);
            if (reverse)
                Array.Reverse(pts);
            if (closeLoop && pts.Length > 1)
            {
                Array.Resize(ref pts, pts.Length + 1);
                pts[pts.Length - 1] = pts[0];
            }
            int start = Math.Max(0, Math.Min(startPoint, Math.Max(0, pts.Length - 1)));
            var list = new List<Vector3>();
            var index = new List<int>();
            if (moveToPath)
            {
                list.Add(Position);
                index.Add(-1);
            }
            for (int i = start; i < pts.Length; i++)
            {
                list.Add(pts[i]);
                index.Add(i);
            }
            m_Points = list.ToArray();
            m_Index = index.ToArray();
            currentPoint = start;
            if (!moveToPath && m_Points.Length > 0)
                Position = m_Points[0];
            m_Segment = 0;
            m_SegmentDone = 0f;
            m_Direction = 1;
            m_Moving = m_Points.Length > 0;
            m_Paused = false;
            m_ResumeAt = -1f;
            movementStart.Invoke();
            if (m_Points.Length > 0)
                ReachedPoint();
            if (m_Points.Length <= 1)
                Finish();
        }

        /// <summary>Pauses the movement; with a positive time it resumes by itself after that many seconds.</summary>
        public virtual void Pause(float seconds = 0f)
        {
            m_Paused = true;
            m_ResumeAt = seconds > 0f ? Time.time + seconds : -1f;
        }

        public virtual void Resume()
        {
            m_Paused = false;
            m_ResumeAt = -1f;
        }

        private Vector3 Position
        {
            get { return local ? transform.localPosition : transform.position; }
            set { if (local) transform.localPosition = value; else transform.position = value; }
        }

        private float PathLength()
        {
            float len = 0f;
            for (int i = 0; i + 1 < m_Points.Length; i++)
                len += Vector3.Distance(m_Points[i], m_Points[i + 1]);
            return len;
        }

        /// <summary>
        /// Movement here always runs at a constant rate along the straight segments. SWS's own
        /// splineMove moves the object with a DOTween path tween, which also applies its ease type.
        /// </summary>
        protected virtual void Update()
        {
            if (!m_Moving)
                return;
            if (m_Paused)
            {
                if (m_ResumeAt >= 0f && Time.time >= m_ResumeAt)
                    Resume();
                else
                    return;
            }
            float len = PathLength();
            if (len <= 1e-6f)
            {
                // Nothing to travel: the move ends at once (also with a loop type).
                m_Moving = false;
                movementEnd.Invoke();
                return;
            }
            float unitsPerSecond = speed;
            if (timeValue == TimeValue.time)
                unitsPerSecond = speed > 0f ? len / speed : len;
            float step = unitsPerSecond * Time.deltaTime;
            while (m_Moving && step > 0f)
            {
                int from = m_Segment, to = m_Segment + m_Direction;
                if (to < 0 || to >= m_Points.Length)
                {
                    Finish();
                    return;
                }
                float segLen = Vector3.Distance(m_Points[from], m_Points[to]);
                float left = segLen - m_SegmentDone;
                if (step < left)
                {
                    m_SegmentDone += step;
                    Position = Vector3.Lerp(m_Points[from], m_Points[to], segLen > 0f ? m_SegmentDone / segLen : 1f);
                    return;
                }
                step -= left;
                Position = m_Points[to];
                m_Segment = to;
                m_SegmentDone = 0f;
                ReachedPoint();
                if (m_Segment + m_Direction < 0 || m_Segment + m_Direction >= m_Points.Length)
                    Finish();
            }
        }

        private void ReachedPoint()
        {
            int index = m_Index[m_Segment];
            if (index < 0)
                return;
            currentPoint = index;
            if (events != null && index >= 0 && index < events.Count && events[index] != null)
                events[index].Invoke();
        }

        private void Finish()
        {
            if (!m_Moving)
                return;
            switch (loopType)
            {
                case LoopType.loop:
                case LoopType.random:
                    if (m_Points.Length > 1)
                    {
                        m_Segment = 0;
                        m_SegmentDone = 0f;
                        Position = m_Points[0];
                        return;
                    }
                    break;
                case LoopType.pingPong:
                    if (m_Points.Length > 1)
                    {
                        m_Direction = -m_Direction;
                        m_SegmentDone = 0f;
                        return;
                    }
                    break;
            }
            m_Moving = false;
            movementEnd.Invoke();
        }
    }
}
