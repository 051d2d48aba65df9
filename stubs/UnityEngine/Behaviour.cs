// Stand-in for UnityEngine.Behaviour: a component that can be enabled; toggling sends OnEnable/OnDisable.
namespace UnityEngine {
    public class Behaviour : Component {
        [SerializeField] private bool m_Enabled = true;

        public bool enabled {
            get => m_Enabled;
            set {
                if (m_Enabled == value) return;
                m_Enabled = value;
                if (this is MonoBehaviour b && go.activeInHierarchy) Engine.Wake(b);
            }
        }
        public bool isActiveAndEnabled => m_Enabled && !dead && go.activeInHierarchy;
    }
}
