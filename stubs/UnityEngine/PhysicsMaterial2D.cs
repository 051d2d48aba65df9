// Stand-in for UnityEngine.PhysicsMaterial2D: bounciness and friction of a 2D collider.
namespace UnityEngine {
    public class PhysicsMaterial2D : Object {
        public float bounciness;
        public float friction = 0.4f;

        public PhysicsMaterial2D(string name) { this.name = name; }
    }
}
