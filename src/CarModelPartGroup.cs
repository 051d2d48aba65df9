/*
 * Holds an Inspector-assigned array of GameObjects that serve as nitro effect slots.
 */
using UnityEngine;

public class CarModelPartGroup : MonoBehaviour
{
    public GameObject[] nitroEffectSlots;
}
