// Stand-in for UnityEngine.Renderer: material (copied on first access, as Unity does) and bounds.
using System;

namespace UnityEngine {
    public class Renderer : Component {
        [SerializeField] Material m_Material;
        [NonSerialized] bool own;

        public Bounds bounds { get; set; }
        public Material material {
            get {
                if (!own) m_Material = m_Material ? new Material(m_Material) { name = m_Material.name + " (Instance)" } : new Material();
                own = true;
                return m_Material;
            }
        }
    }
}
