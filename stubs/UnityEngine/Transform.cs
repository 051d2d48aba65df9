// Stand-in for UnityEngine.Transform: the hierarchy and local/world position, rotation and scale.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
    public class Transform : Component, IEnumerable {
        [NonSerialized] internal Transform par;
        [NonSerialized] internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;

        public Transform parent { get => par; set => SetParent(value); }
        public Transform root => par == null ? this : par.root;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
        public Transform Find(string path) {
            var t = this;
            foreach (var part in path.Split('/')) if ((t = t.children.Find(c => c.name == part)) == null) break;
            return t;
        }

        public void SetParent(Transform p, bool worldPositionStays = true) {
            if (p == par) return;
            for (var a = p; a != null; a = a.par) if (a == this) throw new UnityException("Cannot parent a transform to its own child");
            Vector3 pos = position, sc = lossyScale;
            var rot = rotation;
            bool was = go.activeInHierarchy;
            par?.children.Remove(this);
            (par = p)?.children.Add(this);
            if (worldPositionStays) {
                rotation = rot;
                position = pos;
                localScale = Div(sc, p == null ? Vector3.one : p.lossyScale);
            }
            Engine.Activation(go, was);
        }

        static Vector3 Div(Vector3 a, Vector3 b) => new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);

        public Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);
        public Vector3 position {
            get => par == null ? localPosition : par.TransformPoint(localPosition);
            set => localPosition = par == null ? value : Div(Quaternion.Inverse(par.rotation) * (value - par.position), par.lossyScale);
        }
        public Quaternion rotation {
            get => par == null ? localRotation : par.rotation * localRotation;
            set => localRotation = par == null ? value : Quaternion.Inverse(par.rotation) * value;
        }
        /// <summary>
        /// Multiplies scales axis by axis and ignores rotation between levels, whereas Unity
        /// derives lossyScale from the world matrix, so the two differ under rotated parents with
        /// non-uniform scale.
        /// </summary>
        public Vector3 lossyScale => par == null ? localScale : Vector3.Scale(par.lossyScale, localScale);
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 right => rotation * Vector3.right;
        public Vector3 up => rotation * Vector3.up;

        public void Rotate(float x, float y, float z, Space relativeTo = Space.Self) {
            var q = Quaternion.Euler(x, y, z);
            if (relativeTo == Space.Self) localRotation *= q;
            else rotation = q * rotation;
        }
    }
}
