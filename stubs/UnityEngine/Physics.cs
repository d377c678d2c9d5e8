// Stand-in for the Unity engine: holds only what this game and its host call.
using System;

namespace UnityEngine
{
    /// <summary>
    /// A box of the given size around its transform, not turned with it.
    /// </summary>
    public class Collider : Component
    {
        public bool isTrigger;
        public Vector3 size = new Vector3(1, 1, 1);

        internal bool overlaps(Collider other)
        {
            Vector3 distance = other.transform.position - transform.position;
            for (int axis = 0; axis < 3; axis++)
            {
                if (Mathf.Abs(distance[axis]) * 2 >= size[axis] + other.size[axis])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// How far along the ray its box begins, or -1 when the ray misses it.
        /// </summary>
        internal float hitDistance(Ray ray)
        {
            float near = 0, far = float.MaxValue;
            for (int axis = 0; axis < 3; axis++)
            {
                float low = transform.position[axis] - size[axis] / 2 - ray.origin[axis];
                float high = low + size[axis];
                if (ray.direction[axis] == 0)
                {
                    if (low > 0 || high < 0)
                    {
                        return -1;
                    }
                    continue;
                }
                float a = low / ray.direction[axis], b = high / ray.direction[axis];
                near = Math.Max(near, Math.Min(a, b));
                far = Math.Min(far, Math.Max(a, b));
            }
            return near <= far ? near : -1;
        }
    }

    public class Collision
    {
        public GameObject gameObject { get; internal set; }
    }

    /// <summary>
    /// A force changes the velocity, and the velocity moves the object each frame; no gravity.
    /// </summary>
    public class Rigidbody : Component
    {
        internal Vector3 velocity;

        public void AddForce(Vector3 force)
        {
            velocity += force * Time.deltaTime;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
    }

    public static class Physics
    {
        /// <summary>
        /// The nearest active collider along the ray.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = default;
            float nearest = float.MaxValue;
            foreach (var collider in Object.FindObjectsOfType<Collider>())
            {
                float distance = collider.hitDistance(ray);
                if (distance >= 0 && distance < nearest)
                {
                    nearest = distance;
                    hitInfo = new RaycastHit { collider = collider, point = ray.origin + ray.direction * distance };
                }
            }
            return hitInfo.collider != null;
        }
    }
}
