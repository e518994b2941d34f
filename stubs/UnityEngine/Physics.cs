// A stand-in for the Unity engine: 2D physics with boxes and no collision response, cameras and
// renderers.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        internal virtual Vector2 Size => new Vector2(0, 0);

        internal bool Overlaps(Collider2D other)
        {
            Vector3 a = transform.position, b = other.transform.position;
            return Math.Abs(a.x - b.x) < (Size.x + other.Size.x) / 2 && Math.Abs(a.y - b.y) < (Size.y + other.Size.y) / 2;
        }

        internal bool Meets(Vector2 centre, float radius)
        {
            Vector3 p = transform.position;
            float dx = centre.x - Math.Clamp(centre.x, p.x - Size.x / 2, p.x + Size.x / 2);
            float dy = centre.y - Math.Clamp(centre.y, p.y - Size.y / 2, p.y + Size.y / 2);
            return dx * dx + dy * dy <= radius * radius;
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal override Vector2 Size => size;
    }

    public class Collision2D
    {
        public GameObject gameObject { get; internal set; }
    }

    public static class Physics2D
    {
        internal static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        static List<Collider2D> Colliders() =>
            Object.FindObjectsOfType<Collider2D>().Where(c => c.enabled).ToList();

        /// <summary>A collider on a layer in the mask whose box meets the circle, or null.</summary>
        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask) =>
            Colliders().FirstOrDefault(c => (layerMask & (1 << c.gameObject.layer)) != 0 && c.Meets(point, radius));

        /// <summary>
        /// Moves the bodies under gravity, then sends the messages of the pairs of boxes that began
        /// or stopped overlapping.
        /// </summary>
        internal static void Step(float deltaTime)
        {
            foreach (Rigidbody2D body in Object.FindObjectsOfType<Rigidbody2D>())
            {
                body.velocity += new Vector2(0, -9.81f * body.gravityScale * deltaTime);
                // Bodies pass through one another here: unlike Unity, overlapping boxes that are
                // not triggers are not pushed apart, only told by message.
                body.transform.position += (Vector3)(body.velocity * deltaTime);
            }
            List<Collider2D> colliders = Colliders();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                    if (colliders[i].Overlaps(colliders[j]))
                        now.Add(colliders[i].id < colliders[j].id ? (colliders[i], colliders[j]) : (colliders[j], colliders[i]));
            foreach (var (a, b) in now.Where(p => !touching.Contains(p)).ToList())
                if (a.isTrigger || b.isTrigger)
                {
                    Deliver(a, "OnTriggerEnter2D", b);
                    Deliver(b, "OnTriggerEnter2D", a);
                }
                else
                {
                    Deliver(a, "OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
                    Deliver(b, "OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
                }
            // Only trigger pairs get an exit message here, whereas Unity also sends
            // OnCollisionExit2D when two colliders stop touching.
            foreach (var (a, b) in touching.Where(p => !now.Contains(p) && (p.Item1.isTrigger || p.Item2.isTrigger)).ToList())
            {
                Deliver(a, "OnTriggerExit2D", b);
                Deliver(b, "OnTriggerExit2D", a);
            }
            touching = now;
        }

        /// <summary>Only to an object still active when its message is due.</summary>
        static void Deliver(Collider2D to, string message, object argument)
        {
            foreach (Behaviour b in to.gameObject.components.OfType<Behaviour>().ToList())
                if (b.isActiveAndEnabled) Engine.Call(b, message, argument);
        }
    }

    public class Camera : Behaviour
    {
        public float aspect = (float)Screen.width / Screen.height;
        public float orthographicSize = 5;

        /// <summary>The enabled camera tagged MainCamera.</summary>
        public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera");

        internal bool Sees(Vector3 point) =>
            Math.Abs(point.x - transform.position.x) <= orthographicSize * aspect && Math.Abs(point.y - transform.position.y) <= orthographicSize;
    }

    public class Renderer : Component
    {
        /// <summary>The object is active and lies in the view of an enabled camera.</summary>
        public bool isVisible => gameObject.activeInHierarchy && Object.FindObjectsOfType<Camera>().Any(c => c.enabled && c.Sees(transform.position));
    }
}
