/// <summary>
/// A serializable reward: an amount in one currency type.
/// </summary>
[System.Serializable]
public class Reward
{
    public int amount;
    public CurrencyType currency;
}
