using UnityEngine;

[System.Serializable]
public class CarColorPreset
{
    public string materialName;  // Materyal ismi
    public Color bodyColor;   // Ana gövde rengi
    public Color specColor;   // Spoiler ve özel malzemeler için renk

    /// <summary>
    /// Parameterless constructor keeps Unity serialization able to create instances.
    /// </summary>
    public CarColorPreset()
    {
    }

    /// <summary>
    /// Material name falls back to the default when omitted.
    /// </summary>
    public CarColorPreset(Color bodyColor, Color specColor, string materialName = "mat_paint_orange_id00")
    {
        this.bodyColor = bodyColor;
        this.specColor = specColor;
        this.materialName = materialName;
    }
}
