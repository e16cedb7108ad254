// Stand-in for the Unity engine (no registry serves it): a plain physics of spheres. Rigidbodies
// move by their velocity; overlaps that begin send the trigger and collision messages; rays hit
// the nearest sphere. No gravity, no pushing apart.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1f;

        /// <summary>ForceMode.Force: the force acts over one fixed step of 0.02 s.</summary>
        public void AddForce(Vector3 force) => velocity += force / mass * 0.02f;
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
    }

    public class Collision
    {
        internal Collision(GameObject other) => gameObject = other;

        public GameObject gameObject { get; }
    }

    public struct RaycastHit
    {
        public Vector3 point, normal;
        public Transform transform;
    }

    public static class Physics
    {
        static HashSet<(SphereCollider, SphereCollider)> touching = new HashSet<(SphereCollider, SphereCollider)>();

        /// <summary>The nearest collider on the ray within maxDistance; one that the ray starts
        /// inside is not hit.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            Vector3 d = direction.normalized;
            float nearest = maxDistance;
            foreach (SphereCollider c in Colliders())
            {
                Vector3 toCentre = c.transform.position - origin;
                float along = Vector3.Dot(toCentre, d);
                float inside = c.radius * c.radius - Vector3.Dot(toCentre, toCentre) + along * along;
                if (toCentre.magnitude <= c.radius || along < 0f || inside < 0f || along - MathF.Sqrt(inside) > nearest)
                {
                    continue;
                }
                nearest = along - MathF.Sqrt(inside);
                Vector3 point = origin + d * nearest;
                hitInfo = new RaycastHit { point = point, normal = (point - c.transform.position).normalized, transform = c.transform };
            }
            return hitInfo.transform;
        }

        /// <summary>
        /// Sends the enter messages for any two overlapping sphere colliders, even when neither
        /// object has a Rigidbody. Unity sends trigger messages only when at least one of the pair
        /// has a Rigidbody, and collision messages only when at least one has a non-kinematic
        /// Rigidbody. There are no stay or exit messages; a pair that separates and meets again
        /// sends enter again.
        /// </summary>
        internal static void Step()
        {
            foreach (GameObject g in Host.objects.ToArray())
            {
                if (g.activeInHierarchy && g.TryGetComponent(out Rigidbody body))
                {
                    g.transform.position += body.velocity * Time.deltaTime;
                }
            }
            List<SphereCollider> colliders = Colliders();
            var now = new HashSet<(SphereCollider, SphereCollider)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    SphereCollider a = colliders[i], b = colliders[j];
                    if (Vector3.Distance(a.transform.position, b.transform.position) >= a.radius + b.radius)
                    {
                        continue;
                    }
                    now.Add((a, b));
                    if (!touching.Contains((a, b)))
                    {
                        Touch(a, b);
                        Touch(b, a);
                    }
                }
            }
            touching = now;
        }

        static void Touch(SphereCollider self, SphereCollider other)
        {
            bool trigger = self.isTrigger || other.isTrigger;
            foreach (Component c in self.gameObject.components.ToArray())
            {
                if (c is MonoBehaviour b)
                {
                    Host.Send(b, trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger ? other : new Collision(other.gameObject));
                }
            }
        }

        static List<SphereCollider> Colliders()
        {
            var colliders = new List<SphereCollider>();
            foreach (GameObject g in Host.objects)
            {
                if (g.activeInHierarchy && g.TryGetComponent(out SphereCollider c))
                {
                    colliders.Add(c);
                }
            }
            return colliders;
        }
    }
}
