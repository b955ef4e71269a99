// Stand-in for the NorreNex waypoint plug-in's controller, the parent that a Waypoint sends
// ChangeTarget to; its children are its waypoints.
using System;
using System.Linq;
using UnityEngine;

namespace NorreNex
{
    public class WaypointController : MonoBehaviour
    {
        public Transform target;

        /// <summary> Makes the next waypoint under this object the target; after the last, the first. </summary>
        public void ChangeTarget()
        {
            var points = transform.Cast<Transform>().ToArray();
            target = points[(Array.IndexOf(points, target) + 1) % points.Length];
        }
    }
}
