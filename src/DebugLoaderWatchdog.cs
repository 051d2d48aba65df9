/*
 * Persists across scene loads, counting frames and seconds and logging them every tenth frame;
 * when Kill destroys it, OnDestroy logs the totals as the scene-load completion point.
 */
using UnityEngine;

public class DebugLoaderWatchdog : MonoBehaviour {
	int frameCount = 0;
	float time = 0;

	void Awake() {
		DontDestroyOnLoad(gameObject);		
	}

	void Update() {
		time += Time.deltaTime;
		frameCount++;

		// Logs at frames 10, 20, 30 and so on.
		if (frameCount % 10 == 0) {
			Debug.Log(GetTag() + "time: " + time + ", frames: " + frameCount);
		}
	}

	public void Kill() {
		Destroy(gameObject);
	}

	void OnDestroy() {
		Debug.Log(GetTag() + "!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
		Debug.Log(GetTag() + "Destroyed!");
		Debug.Log(GetTag() + "Scene loading has completed at frame: " + frameCount + ", at " + time + " seconds");		
		Debug.Log(GetTag() + "!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
	}

	string GetTag() {
		return "[LoaderWatchdog] ";
	}
}
