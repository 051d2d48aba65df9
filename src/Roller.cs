/*
 * Pressed, Dragged and Released are called in that order by an input source. Dragged moves
 * content, or this transform when content is unset, by the pointer's change since the last call.
 * Subclasses choose the axis through Along and WithAlong.
 */
using UnityEngine;

/// <summary>
/// Scrolls content along x by the pointer's drag (screen pixels times pixelsToUnits), kept within [min, max].
/// </summary>
public class Roller : MonoBehaviour
{
    public Transform content;
    public float pixelsToUnits = 0.01f;
    public float min = -10f;
    public float max = 0f;
    public bool isDragging;

    private Vector3 lastPosition;

    public void Pressed(Vector3 position)
    {
        lastPosition = position;
        isDragging = true;
    }

    public void Dragged(Vector3 position)
    {
        if (!isDragging)
            return;

        Transform target = content ? content : transform;
        // Example: a 150 px move with pixelsToUnits 0.01 adds 1.5; from -0.5 that gives 1.0, which
        // is clamped to max 0.
        float delta = (Along(position) - Along(lastPosition)) * pixelsToUnits;
        // Updated on every call, so each step uses only the motion since the previous one, and
        // motion lost at a limit is not recovered.
        lastPosition = position;
        Vector3 local = target.localPosition;
        target.localPosition = WithAlong(local, Mathf.Clamp(Along(local) + delta, min, max));
    }

    public void Released()
    {
        isDragging = false;
    }

    protected virtual float Along(Vector3 v)
    {
        return v.x;
    }

    protected virtual Vector3 WithAlong(Vector3 v, float value)
    {
        v.x = value;
        return v;
    }
}
