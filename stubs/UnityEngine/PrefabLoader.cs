// Stand-in for Unity's prefab assets: builds an inactive template GameObject tree from a .prefab.json file.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine {
    internal static class PrefabLoader {
        static Dictionary<string, Type> types = new Dictionary<string, Type>();

        // {name, tag, active, position, rotation (euler), scale, components: [{type, field: value}], children: [...]}
        internal static GameObject Build(string json, string name) {
            using (var d = JsonDocument.Parse(json)) {
                var todo = new List<(Component, JsonElement)>();
                var root = Node(d.RootElement, name, todo);
                // Fields are set only after the whole tree exists, so a reference may name any
                // child, including one declared later in the file.
                foreach (var (c, e) in todo) Set(c, e, root);
                return root;
            }
        }

        static GameObject Node(JsonElement e, string name, List<(Component, JsonElement)> todo) {
            var g = new GameObject(Str(e, "name") ?? name, true);
            var t = g.tf;
            g.tag = Str(e, "tag") ?? g.tag;
            if (e.TryGetProperty("active", out var a)) g.self = a.GetBoolean();
            Func<string, Vector3, Vector3> v3 = (k, d) => e.TryGetProperty(k, out var v) ? (Vector3)JsonUtility.Read(v, typeof(Vector3), null, null) : d;
            t.localPosition = v3("position", Vector3.zero);
            t.localEulerAngles = v3("rotation", Vector3.zero);
            t.localScale = v3("scale", Vector3.one);
            if (e.TryGetProperty("components", out var cs)) foreach (var c in cs.EnumerateArray()) {
                var type = FindType(Str(c, "type"));
                if (type == null) Debug.LogError("Prefab " + name + ": unknown component type " + Str(c, "type"));
                else todo.Add((type == typeof(Transform) ? t : g.AddComponent(type), c));
            }
            if (e.TryGetProperty("children", out var ch)) foreach (var k in ch.EnumerateArray()) {
                var n = Node(k, "GameObject", todo);
                n.tf.SetParent(t, false);
                n.template = false;
            }
            return g;
        }

        static string Str(JsonElement e, string key) => e.TryGetProperty(key, out var v) && v.ValueKind == JsonValueKind.String ? v.GetString() : null;

        // A serialized field, else a settable property (the engine's components).
        static void Set(Component c, JsonElement e, GameObject root) {
            Func<string, Type, object> refs = (s, t) => Ref(root, s, t);
            foreach (var p in e.EnumerateObject()) if (p.Name != "type") {
                try {
                    var f = JsonUtility.Fields(c.GetType()).FirstOrDefault(x => x.Name == p.Name);
                    if (f != null) f.SetValue(c, JsonUtility.Read(p.Value, f.FieldType, f.GetValue(c), refs));
                    else {
                        var pr = c.GetType().GetProperty(p.Name) ?? throw new MissingMemberException(c.GetType().Name, p.Name);
                        pr.SetValue(c, JsonUtility.Read(p.Value, pr.PropertyType, pr.GetValue(c), refs));
                    }
                } catch (Exception x) {
                    Debug.LogError("Prefab " + root.name + ": " + x.Message);
                }
            }
        }

        // "a/b" is a path inside the prefab ("" the root), ":Type" picks a component; asset types take a Resources path.
        static object Ref(GameObject root, string path, Type t) {
            if (t != typeof(GameObject) && !typeof(Component).IsAssignableFrom(t)) return Resources.Asset(path, t);
            int colon = path.LastIndexOf(':');
            if (colon >= 0) t = FindType(path.Substring(colon + 1));
            // For example "Arm/Hand" gives that child, "Arm:Rigidbody2D" gives that child's
            // Rigidbody2D, and ":Rigidbody2D" or "" resolve against the root.
            var tf = colon == 0 || path == "" ? root.tf : root.tf.Find(colon > 0 ? path.Substring(0, colon) : path);
            if (tf == null) Debug.LogError("Prefab " + root.name + ": no child " + path);
            return tf == null ? null : t == typeof(GameObject) ? tf.go : (object)tf.go.GetComponent(t);
        }

        // Over the loaded assemblies, then over those beside the program (the game's may not be loaded yet).
        internal static Type FindType(string name, bool loadAll = true) {
            if (name == null) return null;
            if (types.TryGetValue(name, out var t)) return t;
            var all = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException x) { return x.Types.Where(y => y != null).ToArray(); } });
            // A full name wins. A short name matches only Component types, so the short name of
            // any other type gives null.
            t = all.FirstOrDefault(x => x.FullName == name) ?? all.FirstOrDefault(x => x.Name == name && typeof(Component).IsAssignableFrom(x));
            if (t == null && loadAll) {
                foreach (var f in System.IO.Directory.GetFiles(AppContext.BaseDirectory, "*.dll")) try { Assembly.Load(AssemblyName.GetAssemblyName(f)); } catch (Exception) {}
                return FindType(name, false);
            }
            return t == null ? null : types[name] = t;
        }
    }
}
