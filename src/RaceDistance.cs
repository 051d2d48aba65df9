/// <summary>
/// The race length choices, Quarter or Half.
/// </summary>
public enum RaceDistance
{
    Quarter,
    Half
}
