/*
 * Component whose Start and Update methods do nothing.
 */
using UnityEngine;

public class ResultsRacer : MonoBehaviour {

	void Start () {
	}
	
	void Update () {
	
	}
}
