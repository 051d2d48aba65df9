/*
 * Init records the starting x as the origin, and elements are then placed spacing apart to the
 * right. Update eases the local x toward origin minus focusedIndex times spacing, and recomputes
 * currentIndex from where the list actually is. Clear, FocusElement and ForceCurrentElement keep
 * indices within the element range.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lays its elements out in a row (spacing apart) under itself and slides so the focused element sits
/// where the list started.
/// </summary>
public class HorizontalScrollList : MonoBehaviour
{
    public float spacing = 1f;
    public float speed = 10f;
    public int focusedIndex;
    /// <summary>
    /// During an animation this trails focusedIndex, because it reflects the element nearest the
    /// origin.
    /// </summary>
    public int currentIndex;

    private readonly List<Transform> elements = new List<Transform>();
    private float originX;
    private float endX;

    public void Init()
    {
        // Must run before any offsets are used, because originX is otherwise 0 and every target
        // and bound would be measured from there.
        originX = transform.localPosition.x;
    }

    public void Clear()
    {
        foreach (Transform element in elements)
        {
            if (element)
                Destroy(element.gameObject);
        }
        elements.Clear();
        focusedIndex = 0;
        currentIndex = 0;
        endX = originX;
    }

    public void AddElement(Transform element)
    {
        element.SetParent(transform, false);
        // The position follows the current count, so the third element sits at 2 * spacing, and
        // elements added after Clear start again at 0.
        element.localPosition = new Vector3(elements.Count * spacing, 0f, 0f);
        elements.Add(element);
    }

    // The scroll bound at the far end: the position that centres the last element.
    public void RefreshEnd()
    {
        // With no elements, OffsetFor treats -1 as 0, so endX equals originX.
        endX = OffsetFor(elements.Count - 1);
    }

    public void MoveBoundsBack()
    {
        // With positive spacing, endX is at or below originX, which keeps the clamp bounds in
        // order.
        transform.SetLocalPositionX(Mathf.Clamp(transform.localPosition.x, endX, originX));
    }

    public void FocusElement(int index)
    {
        focusedIndex = ClampIndex(index);
    }

    public void ForceCurrentElement(int index, bool animate)
    {
        focusedIndex = currentIndex = ClampIndex(index);
        if (!animate)
            transform.SetLocalPositionX(OffsetFor(focusedIndex));
    }

    void Update()
    {
        float target = OffsetFor(focusedIndex);
        float x = transform.localPosition.x;
        // Snapping within 0.001 ends the lerp's endless approach. With speed 10 and 0.016 s
        // frames, each frame covers 16% of the remaining gap, and the clamp stops long frames from
        // overshooting.
        x = Mathf.Abs(target - x) < 0.001f ? target : Mathf.Lerp(x, target, Mathf.Clamp01(speed * Time.deltaTime));
        transform.SetLocalPositionX(x);
        if (elements.Count > 0 && spacing != 0f)
            currentIndex = ClampIndex(Mathf.RoundToInt((originX - x) / spacing));
    }

    private float OffsetFor(int index)
    {
        return originX - Mathf.Max(index, 0) * spacing;
    }

    private int ClampIndex(int index)
    {
        return Mathf.Clamp(index, 0, Mathf.Max(elements.Count - 1, 0));
    }
}
