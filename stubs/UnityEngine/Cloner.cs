// Stand-in for Unity's Instantiate copy: builds the copied tree and copies fields, remapping references inside the tree.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine {
    /// <summary>
    /// Copies every field not marked NonSerialized, private ones included; Unity's Instantiate
    /// copies only serialized fields, public or [SerializeField].
    /// </summary>
    internal static class Cloner {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        // Built as an inactive template so that no Awake runs before the whole copy exists.
        internal static GameObject Tree(GameObject s, Dictionary<object, object> map) {
            var g = new GameObject(s.nm, true) { tag = s.tag, self = s.self };
            map[s] = g;
            map[s.tf] = g.tf;
            foreach (var c in s.comps) if (!(c is Transform)) map[c] = g.AddComponent(c.GetType());
            foreach (var ch in s.tf.children) {
                var k = Tree(ch.go, map);
                k.tf.SetParent(g.tf, false);
                k.template = false;
            }
            return g;
        }

        internal static void Fields(Dictionary<object, object> map) {
            foreach (var p in new List<KeyValuePair<object, object>>(map)) if (p.Key is Component) Copy(p.Key, p.Value, map);
        }

        static void Copy(object src, object dst, Dictionary<object, object> map) {
            for (var t = src.GetType(); t != typeof(Object) && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(All)) if (!f.IsDefined(typeof(NonSerializedAttribute))) f.SetValue(dst, Value(f.GetValue(src), map));
        }

        // Objects of the tree map to their copies; arrays, lists and the game's [Serializable] classes are copied deeply.
        static object Value(object v, Dictionary<object, object> map) {
            if (v == null) return null;
            if (map.TryGetValue(v, out var r)) return r;
            var t = v.GetType();
            if (v is Array a) {
                var n = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) n.SetValue(Value(a.GetValue(i), map), i);
                return n;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) {
                var n = (IList)Activator.CreateInstance(t);
                foreach (var x in (IList)v) n.Add(Value(x, map));
                return n;
            }
            if (v is Object || t.IsValueType || !t.IsDefined(typeof(SerializableAttribute)) || v is Delegate || t.Assembly == typeof(object).Assembly) return v;
            var o = t.GetConstructor(All & ~BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null) != null ? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);
            // Two fields holding the same [Serializable] object get one shared copy here, whereas
            // Unity's by-value serialization gives each its own.
            Copy(v, map[v] = o, map);
            return o;
        }
    }
}
