// Stand-in for UnityEngine.Collision2D: what OnCollisionEnter2D/Exit2D receive about the other collider.
namespace UnityEngine {
    public class Collision2D {
        public Collider2D collider { get; internal set; }
    }
}
