// Stand-in for UnityEngine.Collision2D: what OnCollisionEnter2D/Exit2D receive about the other collider.
namespace UnityEngine {
    public class Collision2D {
        public Collider2D collider { get; internal set; }
        public Collider2D otherCollider { get; internal set; }
        public Vector2 relativeVelocity { get; internal set; }
        public Rigidbody2D rigidbody { get { return collider.attachedRigidbody; } }
        public GameObject gameObject { get { return collider.gameObject; } }
        public Transform transform { get { return collider.transform; } }
    }
}
