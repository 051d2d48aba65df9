/*
 * An empty MonoBehaviour subclass that adds no members or behaviour.
 */
using UnityEngine;

public class NamespacedMonoBehaviour : MonoBehaviour
{
    
}
