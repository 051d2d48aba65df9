/*
 * Turns on a green glow and sets the static isInPerfectRange flag while a trigger collider stays
 * inside this object's collider.
 */
using UnityEngine;

public class GlowActivator : MonoBehaviour
{
    public GameObject greenGlow;
    /// <summary>
    /// Static, so all GlowActivators share one flag.
    /// </summary>
    public static bool isInPerfectRange;

    void Awake()
    {
        greenGlow.SetActive(false);
        isInPerfectRange = false;
    }

    public void OnTriggerStay(Collider other)
    {
        if (other.isTrigger)
        {
           greenGlow.SetActive(true);
           isInPerfectRange = true;
        }
    }
    public void OnTriggerExit(Collider other)
    {
      
            // Runs for any collider that exits, trigger or not.
            greenGlow.SetActive(false);
        isInPerfectRange = false;


    }
}
