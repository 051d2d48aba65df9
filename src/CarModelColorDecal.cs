using UnityEngine;

// Paints the car: body paint from CarColor's materials and the palettes, decal texture and colour.
public class CarModelColorDecal : MonoBehaviour
{
    // The renderer whose material is the body paint, and the one whose material carries the decal.
    public Renderer bodyRenderer;
    public Renderer decalRenderer;

    private Material BodyMaterial
    {
        get { return bodyRenderer ? bodyRenderer.material : null; }
    }

    private Material DecalMaterial
    {
        get { return decalRenderer ? decalRenderer.material : null; }
    }

    public void SetColor(int colorId)
    {
        SetColor(GameData.instance.colors[colorId]);
    }

    public void SetColor(CarColorPreset colorPreset)
    {
        SetColor(BodyMaterial, colorPreset);
    }

    public void SetColor(Material mat, CarColorPreset colorPreset)
    {
        if (!mat || colorPreset == null) return;

        // The palette material gives the paint's look; the preset then tints it.
        Material paint = CarColor.Instance.GetColor(colorPreset.materialName);
        if (paint)
        {
            mat.CopyPropertiesFromMaterial(paint);
        }
        else
        {
            Debug.LogWarning("CarModelColorDecal: no paint material " + colorPreset.materialName);
        }
        mat.SetColor("_Color", colorPreset.bodyColor);
        mat.SetColor("_SpecColor", colorPreset.specColor);
    }

    public void SetDecalColor(int colorId)
    {
        SetDecalColor(GameData.instance.decalColors[colorId]);
    }

    public void SetDecalColor(Color color)
    {
        SetDecalColor(DecalMaterial, color);
    }

    public void SetDecalColor(Material mat, Color color)
    {
        if (mat) mat.color = color;
    }

    public void SetDecal(string decalId)
    {
        DecalData decal = GameData.instance.decals.Find(d => d.id == decalId);
        SetDecal(DecalMaterial, decal != null ? decal.GetTexture() : null);
    }

    // A null texture leaves the car without a decal.
    public void SetDecal(Material mat, Texture2D tex)
    {
        if (mat) mat.mainTexture = tex;
    }
}
