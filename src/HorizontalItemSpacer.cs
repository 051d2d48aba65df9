using UnityEngine;

public class HorizontalItemSpacer : MonoBehaviour
{
    public Transform[] items;
    public float minX;
    public float maxX;

    public void Refresh()
    {
        // The first item sits at minX and the last at maxX. With minX 0, maxX 6 and 4 items, the
        // positions are 0, 2, 4 and 6; a single item sits at minX.
        float spaceLength = maxX - minX;
        for (int i = 0; i < items.Length; i++)
        {
            items[i].SetLocalPositionX(items.Length > 1 ? minX + spaceLength / (items.Length - 1) * i : minX);
        }
    }
}
