// Stand-in for the Unity engine: plain physics. Every collider is a sphere around its object's
// position; rays hit the nearest one, and a newly overlapping trigger sends OnTriggerEnter.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public abstract class Collider : Component
    {
        public bool isTrigger;
        public bool enabled = true;
        internal abstract float sphereRadius { get; }
        internal bool live { get { return enabled && alive && go.live; } }
        public Bounds bounds { get { float r = sphereRadius; return new Bounds { center = transform.position, extents = new Vector3(r, r, r) }; } }
    }

    public class CapsuleCollider : Collider
    {
        public float radius = 0.5f;
        public float height = 2f;
        internal override float sphereRadius { get { return Math.Max(radius, height / 2); } }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);
        internal override float sphereRadius { get { return Math.Max(size.x, Math.Max(size.y, size.z)) / 2; } }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 position { get { return transform.position; } set { transform.position = value; } }
        /// <summary>
        /// Sets the position at once in this stub, while Unity's MovePosition applies the move
        /// during the next physics step.
        /// </summary>
        public void MovePosition(Vector3 position) { transform.position = position; }
    }

    public class Collision { }

    public struct Bounds
    {
        public Vector3 center, extents;
        public Vector3 max { get { return center + extents; } }
        public Vector3 size { get { return extents * 2; } }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Vector3 point { get; internal set; }
        public float distance { get; internal set; }
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) { return mask.value; }
        public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
    }

    public static class Physics
    {
        internal static readonly HashSet<(Collider, Collider)> overlaps = new HashSet<(Collider, Collider)>();

        static Collider[] Live() { return Engine.Objects.SelectMany(o => o.components.OfType<Collider>()).Where(c => c.live).ToArray(); }

        /// <summary>The nearest live collider on a layer in the mask whose sphere the ray enters
        /// within maxDistance; one holding the origin is skipped.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            Vector3 d = direction.normalized;
            float best = float.MaxValue;
            foreach (Collider c in Live())
            {
                if ((layerMask & (1 << c.go.layer)) == 0) continue;
                Vector3 oc = c.transform.position - origin;
                float r = c.sphereRadius, along = Vector3.Dot(oc, d), miss = Vector3.Dot(oc, oc) - along * along;
                if (oc.magnitude <= r || along < 0 || miss > r * r) continue;
                float t = along - (float)Math.Sqrt(r * r - miss);
                if (t > maxDistance || t >= best) continue;
                best = t;
                hitInfo = new RaycastHit { collider = c, point = origin + d * t, distance = t };
            }
            return best < float.MaxValue;
        }

        /// <summary>Run after FixedUpdate: a pair newly overlapping, one a trigger and one with a
        /// Rigidbody, calls OnTriggerEnter on both objects' behaviours.</summary>
        internal static void CheckTriggers()
        {
            // Only OnTriggerEnter is sent here; Unity also sends OnTriggerStay and OnTriggerExit
            // for pairs that keep or stop overlapping.
            Collider[] all = Live();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Length; i++)
                for (int j = i + 1; j < all.Length; j++)
                {
                    Collider a = all[i], b = all[j];
                    if (a.go == b.go || !(a.isTrigger || b.isTrigger)) continue;
                    if (a.GetComponent<Rigidbody>() == null && b.GetComponent<Rigidbody>() == null) continue;
                    if (Vector3.Distance(a.transform.position, b.transform.position) >= a.sphereRadius + b.sphereRadius) continue;
                    now.Add((a, b));
                    if (overlaps.Contains((a, b))) continue;
                    Engine.SendToObject(a.go, "OnTriggerEnter", b);
                    Engine.SendToObject(b.go, "OnTriggerEnter", a);
                }
            overlaps.Clear();
            overlaps.UnionWith(now);
        }
    }
}
