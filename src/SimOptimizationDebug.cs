/*
 * Debug harness that initializes Global in Awake and late-initializes it in Start, then offers two
 * IMGUI buttons running simulation checks.
 */
using UnityEngine;

public class SimOptimizationDebug : MonoBehaviour {
    void Awake() {
        Global.Init();
    }

    // Use this for initialization
    void Start() {
        Global.LateInit();
    }

    void Test() {
        // Each line prints a fixed label followed by the drag time computed for a fixed distance.
        Debug.Log("11.79: " + Global.DragDistanceToDragTime(660.96) + " ");
        Debug.Log("12.79: " + Global.DragDistanceToDragTime(642.92) + " ");
        Debug.Log("13.79: " + Global.DragDistanceToDragTime(625.72) + " ");
        Debug.Log("14.79: " + Global.DragDistanceToDragTime(609.26) + " ");
        Debug.Log("15.79: " + Global.DragDistanceToDragTime(593.49) + " ");
    }

    void Test2() {
        int targetTheta = 13000;

        var sim = new GameSimulator();
        // Simulates on a cloned copy of the current player car's parameters, over a quarter
        // distance.
        sim.Setup(CarManager.Instance.CurrentPlayerCar.GetParams().Clone(), RaceDistance.Quarter, -1);
        int bestEngineMultiplier = sim.FindBestEngineMult(targetTheta);
    }

    void OnGUI() {
        if (GUILayout.Button("Test")) {
            Test();
        }

        if (GUILayout.Button("Test2")) {
            Test2();
        }
    }
}
