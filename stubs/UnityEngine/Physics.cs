// Stand-in for the engine (UnityEngine): 2D bodies, box colliders, contacts and raycasts. Nothing is
// simulated: a body keeps the velocity it is given, and contacts come from the host.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class Collider2D : Behaviour
    {
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        public Vector2 offset;
    }

    public struct ContactPoint2D
    {
        public Vector2 point;
    }

    public class Collision2D
    {
        public GameObject gameObject;
        public ContactPoint2D[] contacts;
    }

    public struct RaycastHit2D
    {
        /// <summary>
        /// Null on a miss.
        /// </summary>
        public Collider2D collider;
    }

    public struct LayerMask
    {
        public static int NameToLayer(string layerName)
        {
            return Array.IndexOf(Engine.layers, layerName);
        }
    }

    public static class Physics2D
    {
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            return RaycastAll(origin, direction, distance, layerMask).FirstOrDefault();
        }

        /// <summary>
        /// The segment from origin along direction for distance against the box of every enabled
        /// BoxCollider2D on an active object whose layer is in the mask, nearest first.
        /// </summary>
        public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            Vector2 unit = Vector3.Normalize(direction);
            List<(float at, BoxCollider2D box)> hits = new List<(float, BoxCollider2D)>();
            foreach (BoxCollider2D box in Engine.Live().Where(o => (layerMask & (1 << o.layer)) != 0).SelectMany(o => o.components).OfType<BoxCollider2D>().Where(b => b.enabled))
            {
                float? at = Enter(origin, unit, distance, box);
                if (at != null)
                {
                    hits.Add((at.Value, box));
                }
            }
            return hits.OrderBy(h => h.at).Select(h => new RaycastHit2D { collider = h.box }).ToArray();
        }

        static float? Enter(Vector2 origin, Vector2 unit, float distance, BoxCollider2D box)
        {
            Vector2 centre = (Vector2)box.transform.position + box.offset;
            float near = 0, far = distance;
            for (int axis = 0; axis < 2; axis++)
            {
                float low = centre[axis] - box.size[axis] / 2, high = centre[axis] + box.size[axis] / 2;
                if (unit[axis] == 0)
                {
                    if (origin[axis] < low || origin[axis] > high)
                    {
                        return null;
                    }
                    continue;
                }
                float t1 = (low - origin[axis]) / unit[axis], t2 = (high - origin[axis]) / unit[axis];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
                if (near > far)
                {
                    return null;
                }
            }
            return near;
        }
    }
}
