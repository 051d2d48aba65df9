// Stand-in for UnityEngine.Resources: assets from Application.dataPath/Resources (the editor's Assets/Resources), then from
// the Resources folder next to the program (text, JSON data assets, JSON prefabs, placeholders).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
    public static class Resources {
        internal static Dictionary<string, Object> cache = new Dictionary<string, Object>();
        static readonly string[] texts = { ".txt", ".json", ".xml", ".bytes", ".csv", ".tsv" };

        static string Root => Path.Combine(AppContext.BaseDirectory, "Resources");
        static string[] Roots => new[] { Path.Combine(Application.dataPath, "Resources"), Root };

        public static Object Load(string path) => Load(path, typeof(Object));
        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
        /// <summary>
        /// Unlike Unity's built asset lookup, this scans the files under both roots named path plus
        /// any extension, in name order, and returns the first that yields the asked type.
        /// </summary>
        public static Object Load(string path, Type type) {
            string file = Path.GetFileName(path);
            foreach (string dir in Roots.Select(r => Path.GetDirectoryName(Path.Combine(r, path))).Where(Directory.Exists))
                foreach (var f in Directory.GetFiles(dir).Where(f => Path.GetFileName(f).StartsWith(file + ".")).OrderBy(f => f)) {
                    // A file changed since it was loaded is loaded anew, as the editor reimports it.
                    string key = type.FullName + "|" + f + "|" + File.GetLastWriteTimeUtc(f).Ticks;
                    if (cache.TryGetValue(key, out var o) && o) return o;
                    if ((o = FromFile(f, file, type)) != null) return cache[key] = o;
                }
            return null;
        }

        // A folder: every asset under it; else the one asset at that path.
        public static Object[] LoadAll(string path) {
            var names = Roots.Where(r => Directory.Exists(Path.Combine(r, path)))
                .SelectMany(r => Directory.GetFiles(Path.Combine(r, path), "*", SearchOption.AllDirectories).Select(f => Path.GetRelativePath(r, f))).DefaultIfEmpty(path + ".");
            return names.Select(n => n.Substring(0, n.IndexOf('.', n.LastIndexOf('/') + 1))).Distinct().Select(n => Load(n)).Where(x => x != null).ToArray();
        }

        /// <summary>
        /// Only forgets cached entries, so the next Load reads the file anew; the object stays
        /// usable, and GameObjects are not refused as Unity does.
        /// </summary>
        public static void UnloadAsset(Object assetToUnload) {
            foreach (var k in cache.Where(p => p.Value == assetToUnload).Select(p => p.Key).ToList()) cache.Remove(k);
        }

        public static T GetBuiltinResource<T>(string path) where T : Object => (T)Blank(typeof(T), Path.GetFileNameWithoutExtension(path));

        static Object FromFile(string f, string name, Type t) {
            string ext = Path.GetFileName(f).Substring(name.Length).ToLowerInvariant();
            if (t == typeof(Object)) t = ext == ".prefab.json" ? typeof(GameObject) : ext == ".mat" || ext == ".mat.json" ? typeof(Material)
                : texts.Contains(ext) ? typeof(TextAsset) : ext == ".ttf" || ext == ".otf" ? typeof(Font) : typeof(Texture2D);
            if (ext == ".prefab.json" && (t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t))) {
                var g = PrefabLoader.Build(File.ReadAllText(f), name);
                return t == typeof(GameObject) ? g : g.GetComponent(t);
            }
            if (ext.EndsWith(".json") && typeof(ScriptableObject).IsAssignableFrom(t)) {
                var so = ScriptableObject.CreateInstance(t);
                JsonUtility.FromJsonOverwrite(File.ReadAllText(f), so);
                so.name = name;
                return so;
            }
            if (ext.EndsWith(".json") && t == typeof(Material)) return Material.FromJson(File.ReadAllText(f), name);
            if (t == typeof(TextAsset)) return texts.Contains(ext) ? new TextAsset(File.ReadAllText(f)) { name = name } : null;
            return Blank(t, name);
        }

        // Art and fonts are blank assets named after their file.
        static Object Blank(Type t, string name) {
            if (t == typeof(Texture)) t = typeof(Texture2D);
            // Assets come back empty, without pixels, sound or glyphs; other types give null.
            if (t != typeof(Texture2D) && t != typeof(Sprite) && t != typeof(Material) && t != typeof(Font) && t != typeof(AudioClip) && t != typeof(AnimationClip)) return null;
            var o = (Object)Activator.CreateInstance(t);
            o.name = name;
            return o;
        }

        // A reference from JSON data to an asset: a Resources path, else a blank asset named after it.
        internal static object Asset(string path, Type t) => string.IsNullOrEmpty(path) ? null : Load(path, t) ?? Blank(t, Path.GetFileName(path));
    }
}
