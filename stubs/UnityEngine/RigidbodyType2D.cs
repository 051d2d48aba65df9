// Stand-in for UnityEngine.RigidbodyType2D: how Physics2D treats a body.
namespace UnityEngine {
    public enum RigidbodyType2D { Dynamic, Kinematic, Static }
}
