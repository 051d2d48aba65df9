// Stand-in for UnityEngine.Touch: one finger's state as Input reports it.
namespace UnityEngine {
    public struct Touch {
        public Vector2 position { get; set; }
    }
}
