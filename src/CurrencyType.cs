/// <summary>
/// The two kinds of in-game currency: cash and premium.
/// </summary>
public enum CurrencyType
{
    Cash,
    Premium
}
