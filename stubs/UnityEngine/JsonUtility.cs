// Stand-in for UnityEngine.JsonUtility: JSON of an object's public and [SerializeField] fields, as Unity writes and reads it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.Json;

namespace UnityEngine {
    public static class JsonUtility {
        static Dictionary<Type, FieldInfo[]> fields = new Dictionary<Type, FieldInfo[]>();

        /// <summary>
        /// Field types are not checked for [Serializable]; Unity skips fields whose custom class or
        /// struct type lacks it.
        /// </summary>
        internal static FieldInfo[] Fields(Type type) {
            if (fields.TryGetValue(type, out var r)) return r;
            var l = new List<FieldInfo>();
            for (var t = type; t != typeof(Object) && t != typeof(object) && t != typeof(ValueType); t = t.BaseType)
                l.InsertRange(0, Array.FindAll(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly),
                    f => !f.IsDefined(typeof(NonSerializedAttribute)) && !typeof(Delegate).IsAssignableFrom(f.FieldType) && (f.IsPublic || f.IsDefined(typeof(SerializeField)))));
            return fields[type] = l.ToArray();
        }

        public static string ToJson(object obj, bool prettyPrint = false) {
            var s = new MemoryStream();
            using (var w = new Utf8JsonWriter(s, new JsonWriterOptions { Indented = prettyPrint, Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping })) Write(w, obj, true);
            return Encoding.UTF8.GetString(s.ToArray());
        }

        /// <summary>
        /// Object references below the top level are written as their name, or empty when the
        /// reference tests false; Unity writes an object holding an instanceID instead.
        /// </summary>
        static void Write(Utf8JsonWriter w, object v, bool top = false) {
            if (v == null) w.WriteNullValue();
            else if (v is string || v is Object && !top) w.WriteStringValue(v is Object o ? (o ? o.name : "") : (string)v);
            else if (v is bool b) w.WriteBooleanValue(b);
            else if (v is float fl) w.WriteNumberValue(fl);
            else if (v is double d) w.WriteNumberValue(d);
            else if (v is Enum || v.GetType().IsPrimitive) w.WriteNumberValue(Convert.ToInt64(v));
            else if (v is IList l) {
                w.WriteStartArray();
                foreach (var x in l) Write(w, x);
                w.WriteEndArray();
            } else {
                w.WriteStartObject();
                foreach (var f in Fields(v.GetType())) {
                    w.WritePropertyName(f.Name);
                    Write(w, f.GetValue(v));
                }
                w.WriteEndObject();
            }
        }

        public static T FromJson<T>(string json) => (T)FromJson(json, typeof(T));
        public static object FromJson(string json, Type type) { using (var d = JsonDocument.Parse(json)) return Read(d.RootElement, type, null, null, true); }
        public static void FromJsonOverwrite(string json, object objectToOverwrite) { using (var d = JsonDocument.Parse(json)) Read(d.RootElement, objectToOverwrite.GetType(), objectToOverwrite, null, true); }

        // refs resolves a string given for a UnityEngine.Object field (by default a Resources path); a JSON array fills a struct's fields in order.
        internal static object Read(JsonElement e, Type t, object old, Func<string, Type, object> refs, bool top = false) {
            var k = e.ValueKind;
            if (k == JsonValueKind.Null) return t.IsValueType ? old : null;
            if (t == typeof(string)) return k == JsonValueKind.String ? e.GetString() : e.GetRawText();
            if (t == typeof(bool)) return k == JsonValueKind.True || k == JsonValueKind.Number && e.GetDouble() != 0;
            // Enum names are read as well as numbers; Unity's JsonUtility reads enums only as
            // numbers.
            if (t.IsEnum) return k == JsonValueKind.String ? Enum.Parse(t, e.GetString(), true) : Enum.ToObject(t, e.GetInt64());
            if (t.IsPrimitive) return Convert.ChangeType(k == JsonValueKind.String ? double.Parse(e.GetString(), CultureInfo.InvariantCulture) : e.GetDouble(), t);
            if (typeof(Object).IsAssignableFrom(t) && !top) return k == JsonValueKind.String ? (refs ?? Resources.Asset)(e.GetString(), t) : old;
            if (t.IsArray || t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) {
                var et = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
                var l = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(et));
                if (k == JsonValueKind.Array) foreach (var x in e.EnumerateArray()) l.Add(Read(x, et, null, refs));
                if (!t.IsArray) return l;
                var a = Array.CreateInstance(et, l.Count);
                l.CopyTo(a, 0);
                return a;
            }
            var o = old ?? Activator.CreateInstance(t, true);
            var fs = Fields(t);
            if (k == JsonValueKind.Array) {
                int i = 0;
                foreach (var x in e.EnumerateArray()) if (i < fs.Length) fs[i].SetValue(o, Read(x, fs[i].FieldType, fs[i++].GetValue(o), refs));
            } else if (k == JsonValueKind.Object) {
                foreach (var f in fs) if (e.TryGetProperty(f.Name, out var v)) f.SetValue(o, Read(v, f.FieldType, f.GetValue(o), refs));
            }
            return o;
        }
    }
}
