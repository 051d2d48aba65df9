// Stand-in for UnityEngine.Rigidbody2D: a 2D body that Physics2D moves each step (gravity, forces, velocity).
namespace UnityEngine {
    public class Rigidbody2D : Component {
        public Vector2 velocity;
        public float mass = 1;
        public float gravityScale = 1;
        public RigidbodyType2D bodyType;

        Vector2 force;

        public Vector2 position {
            get { return transform.position; }
            set { transform.position = new Vector3(value.x, value.y, transform.position.z); }
        }

        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force) {
            if (mode == ForceMode2D.Impulse) velocity += force / mass;
            else this.force += force;
        }

        // Velocity part of a step (Box2D's order); false when the body is static.
        internal bool Integrate(float dt) {
            if (bodyType == RigidbodyType2D.Dynamic) velocity += (Physics2D.gravity * gravityScale + force / mass) * dt;
            force = default;
            return bodyType != RigidbodyType2D.Static;
        }
    }
}
