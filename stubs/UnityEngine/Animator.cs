// Stand-in for UnityEngine.Animator: records parameters, triggers and the state played.
using System.Collections.Generic;

namespace UnityEngine {
    public class Animator : Behaviour {
        public Dictionary<string, object> parameters = new Dictionary<string, object>();
        public string state;

        public void SetInteger(string name, int value) => parameters[name] = value;
        public void SetBool(string name, bool value) => parameters[name] = value;
        public void SetTrigger(string name) => parameters[name] = true;
        public void Play(string stateName) => state = stateName;
    }
}
