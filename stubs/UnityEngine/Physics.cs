// Stand-in for Unity's physics: axis-aligned box colliders, raycasts, and the trigger and collision
// messages of colliders that begin to overlap. No simulation: nothing moves by itself.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Behaviour
    {
        public bool isTrigger;
        internal virtual Vector3 halfSize => Vector3.zero;
        public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();

        internal bool Contains(Vector3 point, int axis) =>
            Math.Abs(point[axis] - transform.position[axis]) < halfSize[axis];
    }

    /// <summary> A box of size around the object's position, aligned with the world axes. </summary>
    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);
        internal override Vector3 halfSize => size / 2;
    }

    public class Rigidbody : Component
    {
        public RigidbodyConstraints constraints;
        public bool useGravity = true;
        /// <summary> Every force added, in order; nothing moves the body, so a test puts it where the force would. </summary>
        public readonly List<Vector3> forces = new List<Vector3>();

        public void AddForce(Vector3 force) => forces.Add(force);
    }

    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0,
        FreezePositionX = 2,
        FreezePositionY = 4,
        FreezePositionZ = 8,
        FreezeRotationX = 16,
        FreezeRotationY = 32,
        FreezeRotationZ = 64
    }

    public class Collision
    {
        public Collider collider;
        public GameObject gameObject => collider.gameObject;
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
        public Transform transform => collider.transform;
    }

    public static class Physics
    {
        internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        /// <summary>
        /// The nearest enabled collider on an active object that the ray enters within maxDistance;
        /// one the ray starts inside, or on the Ignore Raycast layer (2), is passed by.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            Vector3 dir = direction.normalized;
            var colliders = Host.Objects.Where(g => g.layer != 2 && g.activeInHierarchy).SelectMany(g => g.GetComponents<Collider>());
            foreach (var collider in colliders.Where(c => c.enabled).ToList())
            {
                if (Enumerable.Range(0, 3).All(axis => collider.Contains(origin, axis))) continue;
                float near = 0, far = maxDistance;
                for (int axis = 0; axis < 3 && near <= far; axis++)
                {
                    float low = collider.transform.position[axis] - collider.halfSize[axis], high = low + 2 * collider.halfSize[axis];
                    if (Math.Abs(dir[axis]) < 1e-6f)
                    {
                        if (origin[axis] < low || origin[axis] > high) near = far + 1;
                        continue;
                    }
                    float t1 = (low - origin[axis]) / dir[axis], t2 = (high - origin[axis]) / dir[axis];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (near <= far && (hitInfo.collider == null || near < hitInfo.distance))
                    hitInfo = new RaycastHit { collider = collider, distance = near };
            }
            return hitInfo.collider != null;
        }

        /// <summary>
        /// Colliders that begin to overlap, one of them with a Rigidbody, get OnTriggerEnter where one
        /// is a trigger, else OnCollisionEnter, on both sides.
        /// </summary>
        internal static void Step(List<Component> all)
        {
            var live = all.OfType<Collider>().Where(c => c.IsLive).ToList();
            var centers = live.Select(c => c.transform.position).ToList();
            var bodies = live.Select(c => c.attachedRigidbody).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < live.Count; i++)
                for (int j = i + 1; j < live.Count; j++)
                {
                    Collider a = live[i], b = live[j];
                    Vector3 gap = centers[i] - centers[j], reach = a.halfSize + b.halfSize;
                    if (Math.Abs(gap.x) >= reach.x || Math.Abs(gap.y) >= reach.y || Math.Abs(gap.z) >= reach.z) continue;
                    if (a.gameObject == b.gameObject || bodies[i] == bodies[j]) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    if (a.isTrigger || b.isTrigger)
                    {
                        a.gameObject.SendMessage("OnTriggerEnter", b, SendMessageOptions.DontRequireReceiver);
                        b.gameObject.SendMessage("OnTriggerEnter", a, SendMessageOptions.DontRequireReceiver);
                    }
                    else
                    {
                        a.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = b }, SendMessageOptions.DontRequireReceiver);
                        b.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = a }, SendMessageOptions.DontRequireReceiver);
                    }
                }
            touching = now;
        }
    }
}
