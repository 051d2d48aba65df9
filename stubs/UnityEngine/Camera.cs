// Stand-in for UnityEngine.Camera: projection settings, Camera.main, screen/world conversion, OnPreRender each frame.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
    public class Camera : Behaviour {
        public float fieldOfView = 60;
        public bool orthographic;
        public float orthographicSize = 5;

        public static Camera main { get { return Live().FirstOrDefault(c => c.CompareTag("MainCamera")); } }

        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Init() {
            Engine.Render += () => {
                foreach (Camera c in Live().ToList())
                    if (c.isActiveAndEnabled) Engine.SendMessageToObject(c.gameObject, "OnPreRender");
            };
        }

        static IEnumerable<Camera> Live() { return FindObjectsOfType<Camera>().Where(c => c.enabled); }

        /// <summary>
        /// Copies only fieldOfView, orthographic, orthographicSize and the world pose; Unity's
        /// CopyFrom copies every camera setting.
        /// </summary>
        public void CopyFrom(Camera other) {
            fieldOfView = other.fieldOfView;
            orthographic = other.orthographic;
            orthographicSize = other.orthographicSize;
            transform.position = other.transform.position;
            transform.rotation = other.transform.rotation;
        }

        // World units per pixel at distance z in front of the camera.
        float Unit(float z) { return 2 * (orthographic ? orthographicSize : z * (float)Math.Tan(fieldOfView * Math.PI / 360)) / Screen.height; }

        public Vector3 ScreenToWorldPoint(Vector3 position) {
            Transform t = transform;
            float k = Unit(position.z);
            return t.position + t.right * ((position.x - Screen.width / 2f) * k) + t.up * ((position.y - Screen.height / 2f) * k) + t.forward * position.z;
        }
    }
}
