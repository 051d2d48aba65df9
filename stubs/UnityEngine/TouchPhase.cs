// Stand-in for UnityEngine.TouchPhase: the stage of a touch in its frame.
namespace UnityEngine {
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
}
