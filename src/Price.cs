/// <summary>
/// A serializable cost: an amount in one currency type.
/// </summary>
[System.Serializable]
public class Price
{
    public int amount;
    public CurrencyType currency;
}
