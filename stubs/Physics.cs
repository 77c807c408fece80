// Stand-in for the Unity engine's physics (not the engine itself): every collider is a sphere of
// radius around its transform.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public float radius = 0.5f;
        public bool isTrigger;
    }

    public class CharacterController : Collider
    {
        /// <summary>
        /// Only adds the motion, with no collision, sliding or step handling, unlike Unity's Move.
        /// </summary>
        public void Move(Vector3 motion) => transform.position = transform.position + motion;
    }

    /// <summary>
    /// Holds flags only: unlike in Unity, no gravity or velocity moves it here.
    /// </summary>
    public class Rigidbody : Component
    {
        public bool freezeRotation, isKinematic, detectCollisions = true;
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction * (1f / direction.magnitude); }
    }

    public struct RaycastHit
    {
        public Transform transform;
        public float distance;
    }

    public static class Physics
    {
        public static Collider[] OverlapSphere(Vector3 position, float radius) =>
            Engine.Colliders().Where(c => Vector3.Distance(position, c.transform.position) <= radius + c.radius).ToArray();

        // The nearest collider ahead, leaving out those the cast starts inside.
        public static bool SphereCast(Ray ray, float radius, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit { distance = float.MaxValue };
            foreach (Collider c in Engine.Colliders())
            {
                Vector3 oc = c.transform.position - ray.origin;
                float reach = c.radius + radius, along = Vector3.Dot(oc, ray.direction);
                float aside = oc.sqrMagnitude - along * along;
                if (oc.sqrMagnitude <= reach * reach || along <= 0 || aside > reach * reach) continue;
                float distance = along - (float)Math.Sqrt(reach * reach - aside);
                if (distance < hitInfo.distance) hitInfo = new RaycastHit { transform = c.transform, distance = distance };
            }
            return hitInfo.transform != null;
        }
    }
}
