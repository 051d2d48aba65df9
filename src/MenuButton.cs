using UnityEngine;

/// <summary>
/// Base of the menu's buttons.
/// </summary>
public class MenuButton : MonoBehaviour
{
}
