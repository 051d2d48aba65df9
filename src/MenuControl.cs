/*
 * Gives static access to the menu's two rater windows; the instance is set in Awake.
 */
using UnityEngine;

public class MenuControl : MonoBehaviour
{
    public static MenuControl instance;

    public Window raterWindow;
    public Window rater2Window;

    void Awake()
    {
        instance = this;
    }
}
