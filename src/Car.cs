/// <summary>
/// Holds only ShiftType, whose values None through Over have ordinals 0 to 4.
/// </summary>
public class Car
{
    public enum ShiftType
    {
        None,
        Early,
        Good,
        Perfect,
        Over
    }
}
