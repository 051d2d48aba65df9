// Stand-in for UnityEngine.MonoBehaviour: coroutines and Invoke timers run by Engine's frame loop.
using System;
using System.Collections;

namespace UnityEngine {
    public class MonoBehaviour : Behaviour {
        [NonSerialized] internal bool awoken, on, started;

        public Coroutine StartCoroutine(IEnumerator routine) {
            if (!go.activeInHierarchy) {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { routine = routine, owner = this };
            Engine.coroutines.Add(c);
            Engine.Step(c);
            return c;
        }
        public void StopCoroutine(Coroutine routine) { if (routine != null) routine.done = true; }
        public void StopAllCoroutines() { foreach (var c in Engine.coroutines) if (c.owner == this) c.done = true; }

        public void Invoke(string methodName, float time) {
            if (Engine.Method(GetType(), methodName, 0) == null) Debug.LogError("Trying to Invoke method: " + GetType().Name + "." + methodName + " couldn't be called.");
            else Engine.timers.Add(new InvokeTimer { owner = this, name = methodName, at = Time.time + time });
        }
        public void CancelInvoke(string methodName) => Engine.timers.RemoveAll(t => t.owner == this && t.name == methodName);
    }
}
