/*
 * Deactivates its own game object as soon as the component wakes.
 */
using UnityEngine;

public class DisableOnAndroid : MonoBehaviour
{
    private void Awake()
    {
	    gameObject.SetActive(false);
    }
}
