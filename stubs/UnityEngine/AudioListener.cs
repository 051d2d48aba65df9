// Stand-in for UnityEngine.AudioListener: the ear of the scene.
namespace UnityEngine {
    public class AudioListener : Behaviour {}
}
