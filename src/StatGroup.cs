// Named only as a serialized field type (CarEngineParams.stats).
[System.Serializable]
public class StatGroup
{
}
