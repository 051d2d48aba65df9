using UnityEngine;

/// <summary>
/// Empty behaviour; it adds nothing beyond MonoBehaviour.
/// </summary>
public class ChangeDayTime : MonoBehaviour {
    // Start is called before the first frame update
    void Start() {

    }

    // Update is called once per frame
    void Update() {

    }
}
