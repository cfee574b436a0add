// Stand-in for the game engine's physics and navigation. Colliders are spheres (a radius around
// the object's position); nothing integrates forces; an agent walks straight to its destination.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public float radius = 0.5f;
    }

    public class CapsuleCollider : Collider { }
    public class SphereCollider : Collider { }

    public class Rigidbody : Component
    {
        public bool useGravity = true;
        public Vector3 velocity;
        public void AddForce(Vector3 force) => velocity += force * Time.fixedDeltaTime;
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public Vector3 normal;
        public float distance;
        public Collider collider;
        public Transform transform => collider?.transform;
        public Rigidbody rigidbody
        {
            get
            {
                for (Transform t = collider?.transform; t != null; t = t.parent)
                    if (t.GetComponent<Rigidbody>() is Rigidbody body) return body;
                return null;
            }
        }
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = ~(1 << 2);
        internal static readonly HashSet<(Collider, Collider)> overlaps = new HashSet<(Collider, Collider)>();

        static IEnumerable<Collider> Enabled() => Engine.objects.Where(g => g.activeInHierarchy)
            .SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled).ToArray();

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit) =>
            Raycast(origin, direction, out hit, Mathf.Infinity, DefaultRaycastLayers);

        /// <summary>The nearest collider the ray enters; one that holds the origin is not hit.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance, int layerMask)
        {
            hit = new RaycastHit { distance = Mathf.Infinity };
            Vector3 d = direction.normalized;
            foreach (Collider c in Enabled())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
                Vector3 toCentre = c.transform.position - origin;
                if (toCentre.magnitude <= c.radius) continue;
                float along = Vector3.Dot(toCentre, d);
                float miss = toCentre.magnitude * toCentre.magnitude - along * along;
                if (along <= 0 || miss > c.radius * c.radius) continue;
                float distance = along - (float)System.Math.Sqrt(c.radius * c.radius - miss);
                if (distance > maxDistance || distance >= hit.distance) continue;
                Vector3 point = origin + d * distance;
                hit = new RaycastHit { point = point, normal = (point - c.transform.position).normalized, distance = distance, collider = c };
            }
            return hit.collider != null;
        }

        /// <summary>OnTriggerEnter to both objects when two colliders, one a trigger, start to overlap.</summary>
        internal static void Triggers()
        {
            Collider[] all = Enabled().ToArray();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Length; i++)
                for (int j = i + 1; j < all.Length; j++)
                {
                    Collider a = all[i], b = all[j];
                    // Unlike Unity, OnTriggerEnter is sent here with no Rigidbody on either
                    // object, and no OnTriggerStay or OnTriggerExit messages are sent.
                    if (!a.isTrigger && !b.isTrigger) continue;
                    if (Vector3.Distance(a.transform.position, b.transform.position) >= a.radius + b.radius) continue;
                    now.Add((a, b));
                    if (overlaps.Contains((a, b))) continue;
                    a.gameObject.SendMessage("OnTriggerEnter", b);
                    b.gameObject.SendMessage("OnTriggerEnter", a);
                }
            overlaps.Clear();
            overlaps.UnionWith(now);
        }
    }

    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        Vector3 destination;
        bool hasPath;

        /// <summary>
        /// This always returns true, whereas Unity's SetDestination returns false when the
        /// destination can't be requested, as for an agent that is off the NavMesh.
        /// </summary>
        public bool SetDestination(Vector3 target) { destination = target; hasPath = true; return true; }

        internal void Move(float dt)
        {
            if (!hasPath) return;
            Vector3 way = destination - transform.position;
            way.y = 0;
            float step = speed * dt;
            if (way.magnitude <= step) { transform.position = new Vector3(destination.x, transform.position.y, destination.z); return; }
            // The agent faces the way at once, where Unity's agent turns gradually at its
            // angularSpeed.
            transform.rotation = Quaternion.LookRotation(way);
            transform.position += way.normalized * step;
        }
    }
}
