/*
 * Changes only the alpha of a material's main color and keeps its RGB.
 */
using UnityEngine;

public static class MaterialExtensions
{
    public static void SetAlpha(this Material mat, float alpha)
    {
        Color c = mat.color;
        c.a = alpha;
        mat.color = c;
    }
}
