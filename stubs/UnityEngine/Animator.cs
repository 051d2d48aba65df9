// Stand-in for UnityEngine.Animator: records parameters and triggers.
using System.Collections.Generic;

namespace UnityEngine {
    /// <summary>
    /// Parameters are only stored; nothing consumes triggers or drives states as Unity's Animator
    /// does.
    /// </summary>
    public class Animator : Behaviour {
        public Dictionary<string, object> parameters = new Dictionary<string, object>();

        public void SetInteger(string name, int value) => parameters[name] = value;
        public void SetTrigger(string name) => parameters[name] = true;
    }
}
