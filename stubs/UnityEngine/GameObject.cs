// Stand-in for UnityEngine.GameObject: components, tag, activation with Unity's messages, lookups.
using System;
using System.Collections.Generic;

namespace UnityEngine {
    public class GameObject : Object {
        [NonSerialized] internal List<Component> comps = new List<Component>();
        [NonSerialized] internal bool self = true, template, kept;
        [NonSerialized] internal Transform tf;

        public GameObject(string name = "New Game Object", params Type[] components) : this(name, false) { foreach (var t in components) AddComponent(t); }
        internal GameObject(string name, bool asTemplate) {
            nm = name;
            template = asTemplate;
            comps.Add(tf = new Transform { go = this });
            Engine.objects.Add(this);
        }

        /// <summary>
        /// Any string is accepted; Unity throws when the tag is not defined in its tag list.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public Transform transform => tf;
        public GameObject gameObject => this;
        public bool activeSelf => self;
        public bool activeInHierarchy => self && !template && !dead && (tf.par == null || tf.par.go.activeInHierarchy);

        public void SetActive(bool value) {
            if (self == value) return;
            bool was = activeInHierarchy;
            self = value;
            Engine.Activation(this, was);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type) {
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            // Unity's serializer gives a new component empty arrays, not null ones.
            foreach (var f in JsonUtility.Fields(type)) if (f.FieldType.IsArray && f.GetValue(c) == null) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
            comps.Add(c);
            if (c is MonoBehaviour b) {
                Engine.behaviours.Add(b);
                if (activeInHierarchy) Engine.Wake(b);
            }
            return c;
        }

        public Component GetComponent(Type type) => comps.Find(c => type.IsInstanceOfType(c) && !c.dead);
        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public T[] GetComponents<T>() => Collect<T>(false, true).ToArray();
        public T GetComponentInChildren<T>(bool includeInactive = false) { var l = Collect<T>(true, includeInactive); return l.Count > 0 ? l[0] : default; }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => Collect<T>(true, includeInactive).ToArray();

        internal List<T> Collect<T>(bool deep, bool inactive, List<T> into = null) {
            into = into ?? new List<T>();
            if (!inactive && !activeInHierarchy) return into;
            foreach (var c in comps) if (c is T t && !c.dead) into.Add(t);
            if (deep) foreach (var ch in tf.children) ch.go.Collect(true, inactive, into);
            return into;
        }

        /// <summary>
        /// Matches the whole name only; Unity's Find also accepts a slash-separated path through
        /// the hierarchy.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.Find(g => g.nm == name && g.activeInHierarchy);
    }
}
