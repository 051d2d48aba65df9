/*
 * Serializable car record with id, shown name, model id and price; part groups start as an empty
 * list, not null.
 */
using System.Collections.Generic;

[System.Serializable]
public class CarData
{
    public string id;
    public string displayName;
    public string modelId;
    public int price;
    public List<CarPartGroupData> partGroups = new List<CarPartGroupData>();
}
