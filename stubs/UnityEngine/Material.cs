// Stand-in for UnityEngine.Material: a bag of named properties (floats, colours, textures, matrices).
using System.Collections.Generic;
using System.Text.Json;

namespace UnityEngine {
    public class Material : Object {
        Dictionary<string, object> props = new Dictionary<string, object> { ["_Color"] = Color.white, ["_MainTex"] = null };

        /// <summary>
        /// Unity has no parameterless constructor; a material there is built from a shader or
        /// another material.
        /// </summary>
        public Material() {}
        public Material(Material source) { CopyPropertiesFromMaterial(source); nm = source.nm; }

        public Color color { get => Get<Color>("_Color"); set => SetColor("_Color", value); }
        public Texture mainTexture { get => Get<Texture>("_MainTex"); set => props["_MainTex"] = value; }
        public void CopyPropertiesFromMaterial(Material mat) => props = new Dictionary<string, object>(mat.props);
        /// <summary>
        /// True only for properties set or copied here; Unity answers from the shader's property
        /// list.
        /// </summary>
        public bool HasProperty(string name) => props.ContainsKey(name);
        public void SetFloat(string name, float value) => props[name] = value;
        public void SetColor(string name, Color value) => props[name] = value;
        public void SetMatrix(string name, Matrix4x4 value) => props[name] = value;
        public float GetFloat(string name) => Get<float>(name);
        public Color GetColor(string name) => Get<Color>(name);
        T Get<T>(string name) => props.TryGetValue(name, out var v) && v is T t ? t : default;
        internal override Object CloneAsset() => new Material(this);

        // A .mat.json: {"_Color": {"r":..} or [r,g,b,a], "_Glossiness": 0.5, "_MainTex": "Resources/path"}.
        internal static Material FromJson(string json, string name) {
            var m = new Material { nm = name };
            using (var d = JsonDocument.Parse(json)) foreach (var p in d.RootElement.EnumerateObject()) {
                var v = p.Value;
                m.props[p.Name] = v.ValueKind == JsonValueKind.Number ? v.GetSingle() : v.ValueKind == JsonValueKind.String
                    ? Resources.Asset(v.GetString(), typeof(Texture2D)) : JsonUtility.Read(v, typeof(Color), null, null);
            }
            return m;
        }
    }
}
