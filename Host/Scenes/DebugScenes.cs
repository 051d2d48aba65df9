/*
 * Registers three debug scenes. Two of them each hold a single component. Test builds a camera, a
 * Test object with two stat displays, a 2 by 2 box that the DebugEnabler watches, and a factory
 * whose water child FactoryWaterDebug can switch.
 */
using UnityEngine;

namespace Host
{
    // Debug screens that have no scene name in the code.
    public static class DebugScenes
    {
        public static void Register()
        {
            Engine.Scenes["ConnectivityExample"] = () => new GameObject("ConnectivityExample").AddComponent<ConnectivityExample>();
            Engine.Scenes["Test"] = Test;
            Engine.Scenes["SimOptimizationDebug"] = () => new GameObject("SimOptimizationDebug").AddComponent<SimOptimizationDebug>();
        }

        static void Test()
        {
            // Called only so that the scene has a tagged orthographic main camera; the return
            // value is not kept.
            Scenes.MainCamera();
            var test = new GameObject("Test").AddComponent<Test>();
            test.statDisplay = StatDisplay("StatDisplay", 2);
            test.statDisplay2 = StatDisplay("StatDisplay2", 1);

            // Holding the pointer on this box for two seconds toggles the debug GUI.
            var enabler = Scenes.Make("DebugEnabler");
            enabler.AddComponent<BoxCollider>().size = new Vector3(2, 2, 1);
            enabler.AddComponent<DebugEnabler>();

            var factory = Scenes.Make("Factory");
            var water = Scenes.Make("water", 0, -3);
            // Keeping the world position leaves the water at (0, -3) once it is under the factory.
            water.transform.SetParent(factory.transform, true);
            factory.AddComponent<FactoryWaterDebug>().water = water;
        }

        /// <summary>
        /// The display and its label share one object, and the display writes through the label's
        /// TextMesh.
        /// </summary>
        static ChangeableStatDisplay StatDisplay(string name, float y)
        {
            var label = Scenes.Label(name, -4, y, "");
            var display = label.gameObject.AddComponent<ChangeableStatDisplay>();
            display.text = label;
            return display;
        }
    }
}
