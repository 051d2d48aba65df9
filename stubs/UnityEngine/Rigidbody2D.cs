// Stand-in for UnityEngine.Rigidbody2D: a 2D body that Physics2D moves each step (gravity, forces, drag, velocity).
namespace UnityEngine {
    public class Rigidbody2D : Component {
        public Vector2 velocity;
        public float mass = 1;
        public float gravityScale = 1;
        public float drag;
        public RigidbodyType2D bodyType;

        public bool isKinematic {
            get { return bodyType == RigidbodyType2D.Kinematic; }
            set { bodyType = value ? RigidbodyType2D.Kinematic : RigidbodyType2D.Dynamic; }
        }

        Vector2 force;
        Vector2? target;

        public Vector2 position {
            get { return transform.position; }
            set { transform.position = new Vector3(value.x, value.y, transform.position.z); }
        }

        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force) {
            if (mode == ForceMode2D.Impulse) velocity += force / mass;
            else this.force += force;
        }

        public void MovePosition(Vector2 position) { target = position; }

        // Velocity part of a step (Box2D's order); false when the body is static or MovePosition placed it.
        internal bool Integrate(float dt) {
            if (bodyType == RigidbodyType2D.Dynamic) velocity = (velocity + (Physics2D.gravity * gravityScale + force / mass) * dt) / (1 + dt * drag);
            force = default;
            if (target == null) return bodyType != RigidbodyType2D.Static;
            position = target.Value;
            target = null;
            return false;
        }
    }
}
