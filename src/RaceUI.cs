/*
 * Global race UI instance, set in Awake, carrying a startAction flag.
 */
using UnityEngine;

public class RaceUI : MonoBehaviour
{
    public static RaceUI instance;

    public bool startAction;

    private void Awake()
    {
        instance = this;
    }
}
