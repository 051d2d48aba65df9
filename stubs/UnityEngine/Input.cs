// Stand-in for UnityEngine.Input: pointer (mirrored as one touch) and keys set by the Host or a test;
// a press over a collider sends OnMouseDown, then OnMouseDrag, OnMouseUp(AsButton) to its object.
using System.Collections.Generic;

namespace UnityEngine {
    public static class Input {
        static bool held, pressed, touching;
        static Vector2 pos;
        static GameObject downOn;
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Init() {
            Engine.BeforeUpdate += Pointer;
            Engine.EndOfFrame += EndFrame;
            Engine.Resetting += () => { held = false; EndFrame(); pos = default; downOn = null; };
        }

        public static void SetPointer(Vector2 screenPos, bool down) {
            if (!down) ReleasePointer();
            else if (!held) held = pressed = touching = true;
            pos = screenPos;
        }

        public static void ReleasePointer() { held = false; }

        // GetKeyDown reports the key during the next frame.
        public static void PressKey(KeyCode key) { keys.Add(key); }

        public static Vector3 mousePosition { get { return pos; } }
        public static int touchCount { get { return touching ? 1 : 0; } }
        public static Touch[] touches { get { return touching ? new[] { new Touch { position = pos } } : new Touch[0]; } }

        public static bool GetMouseButton(int button) { return button == 0 && held; }
        public static bool GetKeyDown(KeyCode key) { return key == KeyCode.Mouse0 ? pressed : keys.Contains(key); }

        static void Pointer() {
            if (pressed && (downOn = Hit())) Engine.SendMessageToObject(downOn, "OnMouseDown");
            else if (held && downOn) Engine.SendMessageToObject(downOn, "OnMouseDrag");
            if (held || !downOn) return;
            GameObject go = downOn;
            downOn = null;
            if (Hit() == go) Engine.SendMessageToObject(go, "OnMouseUpAsButton");
            Engine.SendMessageToObject(go, "OnMouseUp");
        }

        // A 3D collider on the main camera's ray through the pointer, else a 2D one at its world point.
        static GameObject Hit() {
            Camera cam = Camera.main;
            if (!cam) return null;
            Vector3 o = cam.ScreenToWorldPoint(new Vector3(pos.x, pos.y, 0));
            Component c = Collider.Pick(o, cam.ScreenToWorldPoint(new Vector3(pos.x, pos.y, 1)) - o);
            c = c ? c : Physics2D.OverlapPoint(o);
            return c ? c.gameObject : null;
        }

        static void EndFrame() {
            pressed = false;
            keys.Clear();
            touching = held;
        }
    }
}
