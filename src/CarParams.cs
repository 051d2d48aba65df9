/// <summary>
/// Serializable pair of car and model ids, copied field by field by Clone.
/// </summary>
[System.Serializable]
public class CarParams
{
    public string carId;
    public string modelId;

    public CarParams Clone()
    {
        return (CarParams)MemberwiseClone();
    }
}
