/// <summary>
/// Serializable car look made of color, decal and part-group ids, with the decal defaulting to
/// DecalData.NoneId.
/// </summary>
[System.Serializable]
public class CarDescriptor
{
    public int colorId;
    public string decalId = DecalData.NoneId;
    public int decalColorId;
    public string partGroupId;
}
