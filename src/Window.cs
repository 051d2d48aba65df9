/*
 * Base window that is shown and hidden by activating or deactivating its GameObject; subclasses
 * may override both.
 */
using UnityEngine;

public class Window : MonoBehaviour
{
    public virtual void Show()
    {
        gameObject.SetActive(true);
    }

    public virtual void Hide()
    {
        gameObject.SetActive(false);
    }
}
