// Stand-in for Unity's physics data (namespace UnityEngine). No physics engine runs: the host sends
// the trigger and collision messages itself, and Physics.Raycast tests each enabled collider of an
// active object as an axis-aligned box around its position.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class WheelCollider : Collider
    {
        public float radius = 0.5f;
        public float suspensionDistance = 0.3f;

        /// <summary>Casts straight down from the wheel, as far as the wheel and its suspension reach.</summary>
        public bool GetGroundHit(out WheelHit hit)
        {
            // Unlike Unity, which reports the contact from its last physics step, this stub casts
            // down the world y axis from the wheel's position and ignores the wheel's rotation.
            bool grounded = Physics.Raycast(transform.position, new Vector3(0, -1, 0), out var ground, radius + suspensionDistance);
            hit = new WheelHit { collider = ground.collider };
            return grounded;
        }
    }

    public struct WheelHit
    {
        public Collider collider;
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
    }

    public struct Ray { }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            var dir = direction * (1 / direction.magnitude);
            foreach (var c in Engine.Live().SelectMany(g => g.components).OfType<Collider>())
            {
                if (!c.enabled || c is WheelCollider) continue;
                var box = c as BoxCollider;
                var center = c.transform.position + (box ? box.center : default);
                // Boxes here ignore rotation and scale, and other collider types count as unit
                // cubes; Unity tests each collider's actual transformed shape.
                var half = (box ? box.size : new Vector3(1, 1, 1)) * 0.5f;
                float near = 0, far = hitInfo.collider ? hitInfo.distance : maxDistance;
                bool inside = true;
                for (int i = 0; i < 3 && near <= far; i++)
                {
                    float min = center[i] - half[i], max = center[i] + half[i];
                    inside &= origin[i] >= min && origin[i] <= max;
                    if (Math.Abs(dir[i]) < 1e-7f)
                    {
                        if (origin[i] < min || origin[i] > max) near = float.MaxValue;
                        continue;
                    }
                    float t1 = (min - origin[i]) / dir[i], t2 = (max - origin[i]) / dir[i];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (near <= far && !inside) hitInfo = new RaycastHit { collider = c, distance = near };
            }
            return hitInfo.collider;
        }
    }
}
