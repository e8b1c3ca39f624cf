// Stand-in for Unity, written for this project: fisica de cajas alineadas con los ejes.
namespace UnityEngine
{
    public abstract class Collider : Component
    {
        public bool isTrigger;

        public Vector3 center;

        // media caja antes de la escala del objeto
        internal abstract Vector3 extents { get; }

        internal Vector3 min => Middle - Half;

        internal Vector3 max => Middle + Half;

        private Vector3 Middle => transform.position + Vector3.Scale(center, transform.localScale);

        private Vector3 Half => Vector3.Scale(extents, transform.localScale);
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);

        internal override Vector3 extents => size * 0.5f;
    }

    // radio 0.5, el de Unity
    public class SphereCollider : Collider
    {
        internal override Vector3 extents => new Vector3(0.5f, 0.5f, 0.5f);
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    // masa 1
    public class Rigidbody : Component
    {
        internal Vector3 velocity;

        public void AddForce(Vector3 force) => velocity = velocity + force * Time.deltaTime;
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction;
        }
    }

    public struct RaycastHit
    {
        public Transform transform;
    }

    public static class Physics
    {
        private static readonly Vector3 m_gravity = new Vector3(0, -9.81f, 0);

        private static HashSet<(Collider, Collider)> m_contacts = new HashSet<(Collider, Collider)>();

        // el collider mas cercano en el que entra el rayo; el que contiene su origen no cuenta
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = default;
            float nearest = float.MaxValue;
            foreach (var collider in Colliders())
            {
                float enter = 0, exit = float.MaxValue;
                if (Slab(ray.origin.x, ray.direction.x, collider.min.x, collider.max.x, ref enter, ref exit)
                    && Slab(ray.origin.y, ray.direction.y, collider.min.y, collider.max.y, ref enter, ref exit)
                    && Slab(ray.origin.z, ray.direction.z, collider.min.z, collider.max.z, ref enter, ref exit)
                    && enter > 0 && enter < nearest)
                {
                    nearest = enter;
                    hitInfo.transform = collider.transform;
                }
            }
            return hitInfo.transform != null;
        }

        private static bool Slab(float origin, float direction, float min, float max, ref float enter, ref float exit)
        {
            if (direction == 0) return origin >= min && origin <= max;
            float a = (min - origin) / direction, b = (max - origin) / direction;
            enter = Math.Max(enter, Math.Min(a, b));
            exit = Math.Min(exit, Math.Max(a, b));
            return enter <= exit;
        }

        private static List<Collider> Colliders() =>
            Host.objects.Where(o => o.active).SelectMany(o => o.components.OfType<Collider>()).ToList();

        private static bool Touch(Collider a, Collider b) =>
            a.min.x <= b.max.x && b.min.x <= a.max.x && a.min.y <= b.max.y && b.min.y <= a.max.y && a.min.z <= b.max.z && b.min.z <= a.max.z;

        // los rigidbodies caen y se mueven; despues, los mensajes de los contactos que empiezan
        internal static void Simulate()
        {
            var colliders = Colliders();
            foreach (var body in Host.objects.Where(o => o.active).Select(o => o.GetComponent<Rigidbody>()).Where(b => b != null))
            {
                var own = body.GetComponent<Collider>();
                float bottom = own == null ? 0 : own.min.y;
                body.velocity = body.velocity + m_gravity * Time.deltaTime;
                body.transform.position = body.transform.position + body.velocity * Time.deltaTime;
                if (own == null || body.velocity.y > 0) continue;
                // se apoya sobre un collider solido sobre el que baja
                foreach (var solid in colliders.Where(c => !c.isTrigger && c.gameObject != body.gameObject && Touch(own, c) && bottom >= c.max.y - 0.01f))
                {
                    body.transform.position = body.transform.position + new Vector3(0, solid.max.y - own.min.y, 0);
                    body.velocity = new Vector3(body.velocity.x, 0, body.velocity.z);
                }
            }
            var contacts = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if (a.gameObject == b.gameObject || !Touch(a, b) || !contacts.Add((a, b)) || m_contacts.Contains((a, b))) continue;
                    if (a.isTrigger || b.isTrigger)
                    {
                        Host.Send(a.gameObject, "OnTriggerEnter", b);
                        Host.Send(b.gameObject, "OnTriggerEnter", a);
                    }
                    else
                    {
                        Host.Send(a.gameObject, "OnCollisionEnter", new Collision { gameObject = b.gameObject });
                        Host.Send(b.gameObject, "OnCollisionEnter", new Collision { gameObject = a.gameObject });
                    }
                }
            }
            m_contacts = contacts;
        }
    }
}
