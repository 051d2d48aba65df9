using UnityEngine;

/// <summary>
/// Like Touchable, but each callback gets the pointer's screen position.
/// </summary>
public class MultiTouchable : MonoBehaviour
{
    protected void OnMouseDown()
    {
        OnTouchDown(PointerPosition());
    }

    protected void OnMouseDrag()
    {
        OnTouchDrag(PointerPosition());
    }

    protected void OnMouseUp()
    {
        OnTouchUp(PointerPosition());
    }

    public virtual void OnTouchDown(Vector2 touchPosition)
    {
    }

    public virtual void OnTouchDrag(Vector2 touchPosition)
    {
    }

    public virtual void OnTouchUp(Vector2 touchPosition)
    {
    }

    private static Vector2 PointerPosition()
    {
        Vector3 p = Input.mousePosition;
        return new Vector2(p.x, p.y);
    }
}
