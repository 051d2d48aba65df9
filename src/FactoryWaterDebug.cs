/*
 * With the debug GUI on, grid cell (0, 5) toggles the water object's active state.
 */
using UnityEngine;

public class FactoryWaterDebug : MonoBehaviour {
	public GameObject water;

	void OnGUI() {
		if (Global.debugGUIEnabled) {
			if (GUIGrid.Button(0, 5, (water.activeSelf) ? "WATER:\nON" : "WATER:\nOFF")) {
				water.SetActive(!water.activeSelf);
			}
		}
	}
}
