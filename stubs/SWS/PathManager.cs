// Stand-in for Simple Waypoint System (namespace SWS): PathManager — a path given by waypoint
// Transforms.
using System.Collections.Generic;
using UnityEngine;

namespace SWS
{
    public class PathManager : MonoBehaviour
    {
        /// <summary>The path's waypoints, in order. Left empty, they are taken from the children.</summary>
        public Transform[] waypoints;

        protected virtual void Awake()
        {
            FillFromChildren();
        }

        /// <summary>Sets the waypoints to the direct children when none are given.</summary>
        internal void FillFromChildren()
        {
            if (waypoints != null && waypoints.Length > 0)
                return;
            var list = new List<Transform>();
            foreach (Transform child in transform)
                list.Add(child);
            waypoints = list.ToArray();
        }

        public virtual Vector3[] GetPathPoints(bool local = false)
        {
            FillFromChildren();
            var points = new Vector3[waypoints.Length];
            for (int i = 0; i < waypoints.Length; i++)
                points[i] = waypoints[i] == null ? Vector3.zero : (local ? waypoints[i].localPosition : waypoints[i].position);
            return points;
        }
    }
}
