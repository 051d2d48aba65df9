/*
 * Assigns the given Roller to the roller field of every button in scrollListButtons, in array
 * order.
 */
using UnityEngine;

public class ScrollListItem : MonoBehaviour
{
    public RollerButtonComponent[] scrollListButtons;
    public void InitButtons(Roller roller)
    {
        for (int i = 0; i < scrollListButtons.Length; i++)
        {
            scrollListButtons[i].roller = roller;
        }
    }
}
