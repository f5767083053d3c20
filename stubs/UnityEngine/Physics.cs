// Stand-in for the Unity engine: plain 2D physics (gravity, solid boxes that stop a body, no bounce or friction), raycasts and the camera's ray.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public float mass = 1;
        public float gravityScale = 1;
        public Vector2 velocity;
        internal bool sleeping;

        /// <summary>
        /// Applies the force over one of Unity's default fixed physics steps of 0.02 s, whatever the time scale.
        /// </summary>
        public void AddForce(Vector2 force)
        {
            velocity += force * (0.02f / mass);
            sleeping = false;
        }

        public void Sleep()
        {
            velocity = Vector2.zero;
            sleeping = true;
        }

        public void WakeUp()
        {
            sleeping = false;
        }
    }

    public class Collider2D : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        public Vector2 offset;

        internal Box Box
        {
            get { return Box.Around(transform, offset, size); }
        }
    }

    public class Collision2D
    {
        public Collider2D collider { get; }

        internal Collision2D(Collider2D collider)
        {
            this.collider = collider;
        }

        public GameObject gameObject
        {
            get { return collider.gameObject; }
        }

        public Transform transform
        {
            get { return collider.transform; }
        }
    }

    public struct RaycastHit2D
    {
        public float distance;
        public Collider2D collider;
    }

    public static class Physics2D
    {
        static HashSet<(int, int)> touching = new HashSet<(int, int)>();

        internal static void Reset()
        {
            touching.Clear();
        }

        /// <summary>
        /// The nearest active collider, triggers included, along the ray; one that holds the origin is hit at distance 0; no hit has no collider.
        /// </summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            var nearest = new RaycastHit2D();
            float best = float.MaxValue;
            direction = direction * (1 / Box.Length(direction));
            foreach (BoxCollider2D collider in SceneManager.Active<BoxCollider2D>())
            {
                if (collider.Box.Enter(origin, direction, out float distance) && distance < best)
                {
                    best = distance;
                    nearest = new RaycastHit2D { distance = distance, collider = collider };
                }
            }
            return nearest;
        }

        /// <summary>
        /// Moves awake bodies under gravity, moves each awake body's solid collider out of the other solid colliders it overlaps,
        /// then sends the enter message of each new overlap, found before that move, to both objects.
        /// </summary>
        internal static void Simulate(float deltaTime)
        {
            var colliders = new List<BoxCollider2D>(SceneManager.Active<BoxCollider2D>());
            var overlaps = new HashSet<(int, int)>();
            var entered = new List<(Collider2D, Collider2D)>();
            foreach (Rigidbody2D body in SceneManager.Active<Rigidbody2D>())
            {
                if (!body.sleeping)
                {
                    body.velocity += new Vector2(0, -9.81f * body.gravityScale * deltaTime);
                    body.transform.position += (Vector3)(body.velocity * deltaTime);
                }
                foreach (BoxCollider2D own in colliders.FindAll(c => c.gameObject == body.gameObject))
                {
                    foreach (BoxCollider2D other in colliders)
                    {
                        if (other.gameObject != body.gameObject && own.Box.Overlaps(other.Box) && overlaps.Add((own.GetInstanceID(), other.GetInstanceID())) && !touching.Contains((own.GetInstanceID(), other.GetInstanceID())))
                        {
                            entered.Add((own, other));
                        }
                    }
                    foreach (BoxCollider2D other in colliders)
                    {
                        if (!body.sleeping && !own.isTrigger && !other.isTrigger && other.gameObject != body.gameObject && own.Box.Overlaps(other.Box))
                        {
                            PushOut(body, own.Box, other.Box);
                        }
                    }
                }
            }
            touching = overlaps;
            foreach (var (own, other) in entered)
            {
                if (own.isTrigger || other.isTrigger)
                {
                    own.gameObject.SendMessage("OnTriggerEnter2D", other);
                    other.gameObject.SendMessage("OnTriggerEnter2D", own);
                }
                else
                {
                    own.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(other));
                    other.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(own));
                }
            }
        }

        /// <summary>
        /// Moves the body out of the other box along the axis of least overlap and drops the part of its velocity that points into that box.
        /// </summary>
        static void PushOut(Rigidbody2D body, Box own, Box other)
        {
            Vector2 push = own.Separation(other);
            body.transform.position += (Vector3)push;
            Vector2 velocity = body.velocity;
            if (push.x * velocity.x < 0)
            {
                velocity.x = 0;
            }
            if (push.y * velocity.y < 0)
            {
                velocity.y = 0;
            }
            body.velocity = velocity;
        }
    }

    public class Collider : Component
    {
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);
        public Vector3 center;
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
        public Collider collider;
    }

    public static class Physics
    {
        /// <summary>
        /// Hits the nearest active 3D box within maxDistance; hit.point is where the ray enters it.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
        {
            hit = new RaycastHit { distance = float.MaxValue };
            Vector3 direction = ray.direction * (1 / Box.Length(ray.direction));
            foreach (BoxCollider collider in SceneManager.Active<BoxCollider>())
            {
                Box box = Box.Around(collider.transform, collider.center, collider.size);
                if (box.Enter(ray.origin, direction, out float distance) && distance <= maxDistance && distance < hit.distance)
                {
                    hit = new RaycastHit { distance = distance, collider = collider, point = ray.origin + direction * distance };
                }
            }
            return hit.collider != null;
        }
    }

    public class Camera : Component
    {
        public float fieldOfView = 60;

        public static Camera main
        {
            get
            {
                foreach (Camera camera in SceneManager.Active<Camera>())
                {
                    if (camera.tag == "MainCamera")
                    {
                        return camera;
                    }
                }
                return null;
            }
        }

        public Ray ScreenPointToRay(Vector3 screenPosition)
        {
            float tan = (float)Math.Tan(fieldOfView / 2 * Mathf.Deg2Rad);
            float aspect = Screen.width / (float)Screen.height;
            var local = new Vector3((2 * screenPosition.x / Screen.width - 1) * tan * aspect, (2 * screenPosition.y / Screen.height - 1) * tan, 1);
            return new Ray(transform.position, transform.rotation * local);
        }
    }

    /// <summary>
    /// An axis-aligned box in world space, as the stand-in's colliders are tested.
    /// </summary>
    internal struct Box
    {
        Vector3 min;
        Vector3 max;

        internal static Box Around(Transform transform, Vector3 offset, Vector3 size)
        {
            Vector3 center = transform.TransformPoint(offset);
            Vector3 scale = transform.lossyScale;
            var half = new Vector3(Math.Abs(size.x * scale.x) / 2, Math.Abs(size.y * scale.y) / 2, Math.Abs(size.z * scale.z) / 2);
            if (size.z == 0)
            {
                half.z = float.MaxValue;
            }
            return new Box { min = center - half, max = center + half };
        }

        internal static float Length(Vector3 v)
        {
            return (float)Math.Sqrt(v.x * v.x + v.y * v.y + v.z * v.z);
        }

        internal bool Overlaps(Box other)
        {
            return min.x < other.max.x && other.min.x < max.x && min.y < other.max.y && other.min.y < max.y;
        }

        /// <summary>
        /// The shortest move, along x or y, that takes this box out of the other.
        /// </summary>
        internal Vector2 Separation(Box other)
        {
            float left = other.min.x - max.x, right = other.max.x - min.x, down = other.min.y - max.y, up = other.max.y - min.y;
            float x = -left < right ? left : right, y = -down < up ? down : up;
            return Math.Abs(x) < Math.Abs(y) ? new Vector2(x, 0) : new Vector2(0, y);
        }

        /// <summary>
        /// The distance along the ray, in lengths of direction, at which it enters the box; 0 from inside.
        /// </summary>
        internal bool Enter(Vector3 origin, Vector3 direction, out float distance)
        {
            float enter = 0, exit = float.MaxValue;
            float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z };
            float[] low = { min.x, min.y, min.z }, high = { max.x, max.y, max.z };
            for (int axis = 0; axis < 3; axis++)
            {
                if (d[axis] == 0)
                {
                    if (o[axis] < low[axis] || o[axis] > high[axis])
                    {
                        distance = 0;
                        return false;
                    }
                    continue;
                }
                float t1 = (low[axis] - o[axis]) / d[axis], t2 = (high[axis] - o[axis]) / d[axis];
                enter = Math.Max(enter, Math.Min(t1, t2));
                exit = Math.Min(exit, Math.Max(t1, t2));
            }
            distance = enter;
            return enter <= exit;
        }
    }
}
