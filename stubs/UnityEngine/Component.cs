// Stand-in for UnityEngine.Component: a part of a GameObject, forwarding lookups to it.
using System;

namespace UnityEngine {
    public class Component : Object {
        [NonSerialized] internal GameObject go;

        public GameObject gameObject => go;
        public Transform transform => go.tf;
        /// <summary>
        /// Compares the tag strings directly; unlike Unity, an undefined tag raises no error.
        /// </summary>
        public bool CompareTag(string t) => go.tag == t;
        public T GetComponent<T>() => go.GetComponent<T>();
        public T GetComponentInChildren<T>(bool includeInactive = false) => go.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => go.GetComponentsInChildren<T>(includeInactive);
    }
}
