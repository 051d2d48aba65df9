/*
 * Shared helpers for the scene builders: RegisterAll fills Engine.Scenes from each scene group.
 * Make, MainCamera and Label create positioned, optionally tagged objects with a component.
 */
using UnityEngine;

namespace Host
{
    // The scenes as code: one builder a scene name, in Engine.Scenes for SceneManager.LoadScene.
    public static class Scenes
    {
        public static void RegisterAll()
        {
            AdExampleScenes.Register();
            DebugScenes.Register();
        }

        public static GameObject Make(string name, float x = 0, float y = 0, float z = 0, string tag = null)
        {
            var go = new GameObject(name);
            go.transform.position = new Vector3(x, y, z);
            // Without a tag, the object keeps its default tag.
            if (tag != null)
                go.tag = tag;
            return go;
        }

        public static Camera MainCamera()
        {
            // At z -10 the camera sees the z = 0 plane; orthographicSize 5 is half the view
            // height, so y runs from -5 to 5.
            var cam = Make("Main Camera", 0, 0, -10, "MainCamera").AddComponent<Camera>();
            cam.orthographic = true;
            cam.orthographicSize = 5;
            return cam;
        }

        public static TextMesh Label(string name, float x, float y, string text)
        {
            var label = Make(name, x, y).AddComponent<TextMesh>();
            label.text = text;
            return label;
        }
    }
}
