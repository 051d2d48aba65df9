using UnityEngine;

/// <summary>
/// Like Touchable's OnTouchDown, but it gets the pointer's screen position.
/// </summary>
public class MultiTouchable : MonoBehaviour
{
    protected void OnMouseDown()
    {
        OnTouchDown(Input.mousePosition);
    }

    public virtual void OnTouchDown(Vector2 touchPosition)
    {
    }
}
