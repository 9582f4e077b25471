// Stand-in for Unity's physics, kept plain: every active Collider is an axis-aligned box at its
// object's position with its lossyScale as size, a Rigidbody moves by its velocity each frame, and
// the host raises the collisions. Written from this project's callers; the engine cannot be had here.
using System;

namespace UnityEngine
{
    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public Vector3 normal;
        public Collider collider;
    }

    public class Collider : Component
    {
    }

    public class Collision
    {
        public Collider collider;
        public Vector3 relativeVelocity;

        public Collision(Collider collider, Vector3 relativeVelocity)
        {
            this.collider = collider;
            this.relativeVelocity = relativeVelocity;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1f;

        public void AddForce(Vector3 force)
        {
            velocity = velocity + force * (Time.fixedDeltaTime / mass);
        }
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = default;
            float nearest = float.PositiveInfinity;
            // Every live collider is tested whatever its object's layer. Unity's Raycast by
            // default leaves out objects on the Ignore Raycast layer.
            foreach (Collider collider in Host.Live<Collider>())
            {
                Vector3 centre = collider.transform.position;
                Vector3 size = collider.transform.lossyScale;
                float enter = float.NegativeInfinity;
                float exit = float.PositiveInfinity;
                int face = 0;
                for (int axis = 0; axis < 3; axis++)
                {
                    float start = ray.origin[axis];
                    float step = ray.direction[axis];
                    float low = centre[axis] - Math.Abs(size[axis]) / 2f;
                    float high = centre[axis] + Math.Abs(size[axis]) / 2f;
                    if (step == 0f)
                    {
                        if (start < low || start > high)
                            exit = float.NegativeInfinity;
                        continue;
                    }
                    float near = ((step > 0f ? low : high) - start) / step;
                    if (near > enter)
                    {
                        enter = near;
                        face = axis;
                    }
                    exit = Math.Min(exit, ((step > 0f ? high : low) - start) / step);
                }
                if (enter >= 0f && enter <= exit && enter < nearest)
                {
                    nearest = enter;
                    Vector3 normal = Vector3.zero;
                    normal.x = face == 0 ? -Math.Sign(ray.direction.x) : 0f;
                    normal.y = face == 1 ? -Math.Sign(ray.direction.y) : 0f;
                    normal.z = face == 2 ? -Math.Sign(ray.direction.z) : 0f;
                    hitInfo = new RaycastHit { point = ray.origin + ray.direction * enter, normal = normal, collider = collider };
                }
            }
            return hitInfo.collider != null;
        }
    }
}
