// Stand-in for Unity's 2D physics: Rigidbody2D integrates gravity, forces, torque, damping and
// velocity into its Transform each physics step; colliders are plain shapes. There is no collision
// detection: the host reports contacts through Physics2D.BeginContact/EndContact (stand-in only),
// which raise the trigger/collision messages on both objects as the physics engine would, and a
// solid contact stops a dynamic body from moving into the surface (and lets a ball roll on it).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum RigidbodyType2D { Dynamic = 0, Kinematic = 1, Static = 2 }

    public enum ForceMode2D { Force = 0, Impulse = 1 }

    public sealed class Rigidbody2D : Component
    {
        [SerializeField] RigidbodyType2D m_BodyType;
        [SerializeField] float m_Mass = 1f;
        [SerializeField] float m_GravityScale = 1f;
        [SerializeField] float m_LinearDamping;
        [SerializeField] float m_AngularDamping = 0.05f;
        [SerializeField] float m_Inertia;
        [SerializeField] Vector2 m_CenterOfMass;
        [NonSerialized] Vector2 velocity;
        [NonSerialized] float spin;
        [NonSerialized] Vector2 force;
        [NonSerialized] float torque;

        Rigidbody2D() => Physics2D.Hook();

        public RigidbodyType2D bodyType
        {
            get => m_BodyType;
            set
            {
                m_BodyType = value;
                if (value == RigidbodyType2D.Static) { velocity = Vector2.zero; spin = 0f; }
            }
        }

        public float mass { get => m_Mass; set => m_Mass = Mathf.Max(value, 0.0001f); }
        public float gravityScale { get => m_GravityScale; set => m_GravityScale = value; }
        public float linearDamping { get => m_LinearDamping; set => m_LinearDamping = value; }
        public Vector2 centerOfMass { get => m_CenterOfMass; set => m_CenterOfMass = value; }

        /// <summary>Set explicitly, or that of a disc of the body's radius (CircleCollider2D, else 0.5).</summary>
        public float inertia
        {
            get => m_Inertia > 0f ? m_Inertia : 0.5f * m_Mass * Radius * Radius;
            set => m_Inertia = value;
        }

        internal float Radius
        {
            get
            {
                var circle = GetComponent<CircleCollider2D>();
                if (circle == null) return 0.5f;
                Vector3 s = transform.lossyScale;
                return circle.radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Abs(s.y));
            }
        }

        public Vector2 linearVelocity { get => velocity; set => velocity = value; }
        public float linearVelocityX { get => velocity.x; set => velocity.x = value; }
        public float linearVelocityY { get => velocity.y; set => velocity.y = value; }

        /// <summary>Degrees per second, counter-clockwise positive.</summary>
        public float angularVelocity { get => spin; set => spin = value; }

        /// <summary>
        /// Reading and writing go straight to the Transform here, whereas in Unity a position set
        /// on the body reaches the Transform only after the next physics step.
        /// </summary>
        public Vector2 position
        {
            get => transform.position;
            set => transform.position = new Vector3(value.x, value.y, transform.position.z);
        }

        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            if (m_BodyType != RigidbodyType2D.Dynamic) return;
            if (mode == ForceMode2D.Impulse) velocity += force / m_Mass;
            else this.force += force;
        }

        public void AddRelativeForce(Vector2 relativeForce, ForceMode2D mode = ForceMode2D.Force) =>
            AddForce(transform.rotation * (Vector3)relativeForce, mode);

        public void AddTorque(float torque, ForceMode2D mode = ForceMode2D.Force)
        {
            if (m_BodyType != RigidbodyType2D.Dynamic) return;
            if (mode == ForceMode2D.Impulse) spin += torque / inertia * Mathf.Rad2Deg;
            else this.torque += torque;
        }

        internal void Simulate(float dt)
        {
            if (m_BodyType == RigidbodyType2D.Dynamic)
            {
                velocity += (Physics2D.gravity * m_GravityScale + force / m_Mass) * dt;
                spin += torque / inertia * Mathf.Rad2Deg * dt;
                velocity *= 1f / (1f + dt * m_LinearDamping);
                spin *= 1f / (1f + dt * m_AngularDamping);
                Physics2D.Resolve(this);
            }
            force = Vector2.zero;
            torque = 0f;
            if (m_BodyType == RigidbodyType2D.Static) return;
            if (velocity != Vector2.zero) transform.position += (Vector3)(velocity * dt);
            if (spin != 0f) transform.rotation = Quaternion.Euler(0f, 0f, spin * dt) * transform.rotation;
        }

        /// <summary>A solid contact with normal n (toward this body): no motion into it, rolling along it.</summary>
        internal void Rest(Vector2 n)
        {
            float into = velocity.x * n.x + velocity.y * n.y;
            if (into < 0f) velocity -= n * into;
            // Friction impulse p along the tangent t until the contact point no longer slides.
            var t = new Vector2(-n.y, n.x);
            float r = Radius, i = inertia;
            float slide = spin * Mathf.Deg2Rad * r - (velocity.x * t.x + velocity.y * t.y);
            // The friction impulse p is never capped, so one call always ends with the contact
            // point fully rolling; Unity caps friction at the surfaces' friction coefficient times
            // the normal impulse, so a fast spin or slide can keep slipping there.
            float p = slide / (1f / m_Mass + r * r / i);
            velocity += t * (p / m_Mass);
            spin -= r * p / i * Mathf.Rad2Deg;
        }
    }

    public class Collider2D : Behaviour
    {
        [SerializeField] bool m_IsTrigger;
        [SerializeField] Vector2 m_Offset;

        public bool isTrigger { get => m_IsTrigger; set => m_IsTrigger = value; }
        public Vector2 offset { get => m_Offset; set => m_Offset = value; }

        public Rigidbody2D attachedRigidbody
        {
            get
            {
                for (var t = transform; t != null; t = t.parent)
                {
                    var rb = t.GetComponent<Rigidbody2D>();
                    if (rb != null) return rb;
                }
                return null;
            }
        }

        public bool IsTouching(Collider2D collider) => Physics2D.IsTouching(this, collider);
    }

    public sealed class BoxCollider2D : Collider2D
    {
        [SerializeField] Vector2 m_Size = Vector2.one;

        public Vector2 size { get => m_Size; set => m_Size = value; }
    }

    public sealed class CircleCollider2D : Collider2D
    {
        [SerializeField] float m_Radius = 0.5f;

        public float radius { get => m_Radius; set => m_Radius = value; }
    }

    public struct ContactPoint2D
    {
        internal ContactPoint2D(Vector2 normal, Vector2 point) { this.normal = normal; this.point = point; }

        public Vector2 normal { get; }
        public Vector2 point { get; }
    }

    public class Collision2D
    {
        internal Collision2D(GameObject gameObject, ContactPoint2D[] contacts, Vector2 relativeVelocity)
        {
            this.gameObject = gameObject;
            this.contacts = contacts;
            this.relativeVelocity = relativeVelocity;
        }

        /// <summary>The other object.</summary>
        public GameObject gameObject { get; }
        public ContactPoint2D[] contacts { get; }
        public Vector2 relativeVelocity { get; }
    }

    /// <summary>Joints are kept as data; they do not constrain the bodies.</summary>
    public class Joint2D : Behaviour
    {
        public Rigidbody2D connectedBody { get; set; }
    }

    public class AnchoredJoint2D : Joint2D { }

    public sealed class SpringJoint2D : AnchoredJoint2D
    {
        public float frequency { get; set; } = 1f;
        public float dampingRatio { get; set; }
    }

    public static class Physics2D
    {
        sealed class Contact
        {
            public Collider2D a, b;
            public Vector2 normal, point;
            public bool trigger;
        }

        static readonly List<Contact> contacts = new List<Contact>();
        static readonly Action step = Step;

        static Physics2D() => Engine.Resetting += () => { contacts.Clear(); gravity = new Vector2(0f, -9.81f); };

        public static Vector2 gravity { get; set; } = new Vector2(0f, -9.81f);

        internal static void Hook()
        {
            if (!Engine.physicsStep.Contains(step)) Engine.physicsStep.Add(step);
        }

        static Contact Find(Collider2D a, Collider2D b) => contacts.FirstOrDefault(c =>
            ReferenceEquals(c.a, a) && ReferenceEquals(c.b, b) || ReferenceEquals(c.a, b) && ReferenceEquals(c.b, a));

        public static bool IsTouching(Collider2D collider1, Collider2D collider2) => Find(collider1, collider2) != null;

        /// <summary>
        /// Stand-in only: the host reports that two colliders start touching. <paramref name="normal"/>
        /// points from b toward a; <paramref name="point"/> defaults to a's position. Raises
        /// OnTriggerEnter2D (either is a trigger) or OnCollisionEnter2D on both objects. A contact
        /// lasts until EndContact (or until a collider is destroyed or disabled); meanwhile each
        /// physics step raises the Stay message and holds dynamic bodies on the surface. A disabled
        /// collider, or one on an inactive object, starts no contact.
        /// </summary>
        public static void BeginContact(Collider2D a, Collider2D b, Vector2 normal, Vector2? point = null)
        {
            Hook();
            if (!Alive(a) || !Alive(b)) return;
            var c = Find(a, b);
            bool isNew = c == null;
            if (isNew) contacts.Add(c = new Contact { a = a, b = b, trigger = a.isTrigger || b.isTrigger });
            bool flip = !ReferenceEquals(c.a, a);
            c.normal = (flip ? -normal : normal).normalized;
            c.point = point ?? (Vector2)a.transform.position;
            if (!isNew) return;
            Collision2D toA = Collision(c, c.a, c.b, c.normal), toB = Collision(c, c.b, c.a, -c.normal);
            if (!c.trigger) Rest(c);
            // No Rigidbody2D is required on either object: the messages go out even when neither
            // collider has a body, a pair that Unity's 2D physics never reports as touching.
            Raise(c, "Enter", toA, toB);
        }

        /// <summary>Stand-in only: the two colliders stop touching; raises the Exit messages on both.</summary>
        public static void EndContact(Collider2D a, Collider2D b)
        {
            var c = Find(a, b);
            if (c == null) return;
            contacts.Remove(c);
            Raise(c, "Exit", Collision(c, c.a, c.b, c.normal), Collision(c, c.b, c.a, -c.normal));
        }

        static Collision2D Collision(Contact c, Collider2D self, Collider2D other, Vector2 normal) =>
            new Collision2D(other.gameObject, new[] { new ContactPoint2D(normal, c.point) }, Velocity(other) - Velocity(self));

        static Vector2 Velocity(Collider2D c)
        {
            var rb = c.attachedRigidbody;
            return rb != null ? rb.linearVelocity : Vector2.zero;
        }

        static void Raise(Contact c, string phase, Collision2D toA, Collision2D toB)
        {
            if (c.trigger)
            {
                Engine.SendMessage(c.a.gameObject, "OnTrigger" + phase + "2D", c.b);
                Engine.SendMessage(c.b.gameObject, "OnTrigger" + phase + "2D", c.a);
            }
            else
            {
                Engine.SendMessage(c.a.gameObject, "OnCollision" + phase + "2D", toA);
                Engine.SendMessage(c.b.gameObject, "OnCollision" + phase + "2D", toB);
            }
        }

        static void Rest(Contact c)
        {
            var ra = c.a.attachedRigidbody;
            var rb = c.b.attachedRigidbody;
            if (ra != null && ra.bodyType == RigidbodyType2D.Dynamic) ra.Rest(c.normal);
            if (rb != null && rb.bodyType == RigidbodyType2D.Dynamic) rb.Rest(-c.normal);
        }

        internal static void Resolve(Rigidbody2D body)
        {
            foreach (var c in contacts)
            {
                if (c.trigger) continue;
                if (c.a.attachedRigidbody == body) body.Rest(c.normal);
                else if (c.b.attachedRigidbody == body) body.Rest(-c.normal);
            }
        }

        static bool Alive(Collider2D c) => c != null && c.isActiveAndEnabled;

        static void Step()
        {
            foreach (var c in contacts.ToArray())
                if (!Alive(c.a) || !Alive(c.b)) EndContact(c.a, c.b);
            foreach (var body in Engine.FindObjects<Rigidbody2D>(false).ToArray()) body.Simulate(Time.fixedDeltaTime);
            foreach (var c in contacts.ToArray())
                if (contacts.Contains(c))
                    Raise(c, "Stay", Collision(c, c.a, c.b, c.normal), Collision(c, c.b, c.a, -c.normal));
        }
    }
}
