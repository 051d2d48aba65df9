// Stand-in for UnityEngine.Object: names, destroyed-as-null comparisons, Destroy, Instantiate and object lookups.
using System;
using System.Collections.Generic;

namespace UnityEngine {
    public class Object {
        [NonSerialized] internal string nm = "";
        [NonSerialized] internal bool dead;

        public string name {
            get => this is Component c && c.go != null ? c.go.nm : nm;
            set { if (this is Component c && c.go != null) c.go.nm = value; else nm = value; }
        }
        public HideFlags hideFlags { get; set; }

        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.dead;
        public static bool operator ==(Object a, Object b) => !a || !b ? !a && !b : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object u ? this == u : o == null && !this;
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name + " (" + GetType().FullName + ")";

        public static void Destroy(Object obj, float t = 0f) => Engine.Destroy(obj, t);
        public static void DontDestroyOnLoad(Object target) {
            var t = target is GameObject g ? g.tf : (target as Component)?.transform;
            // The root of the whole hierarchy is kept, even when a child or a child's component is
            // passed. Unity warns and keeps nothing for objects that are not roots.
            if (t) t.root.go.kept = true;
        }

        public static Object Instantiate(Object original, Transform parent = null) => Engine.Clone(original, parent);
        public static T Instantiate<T>(T original, Transform parent = null) where T : Object => (T)Instantiate((Object)original, parent);
        internal virtual Object CloneAsset() => (Object)MemberwiseClone();

        public static Object[] FindObjectsOfType(Type type) {
            var r = new List<Object>();
            // Only components are searched, so asking for GameObject gives an empty array here,
            // while Unity returns the active GameObjects.
            foreach (var g in Engine.objects.ToArray()) if (g.activeInHierarchy) r.AddRange(g.comps.FindAll(c => type.IsInstanceOfType(c) && !c.dead));
            return r.ToArray();
        }
        public static Object FindObjectOfType(Type type) { var a = FindObjectsOfType(type); return a.Length > 0 ? a[0] : null; }
        public static T[] FindObjectsOfType<T>() where T : Object => Array.ConvertAll(FindObjectsOfType(typeof(T)), o => (T)o);
        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
    }
}
