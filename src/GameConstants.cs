/// <summary>
/// Groups string constants for character identifiers, from a mechanic to five tiers of boss. Each
/// value is spelled exactly like the name of its constant.
/// </summary>
public class GameConstants
{
	public const string CharMechanic = "CharMechanic";
	public const string CharAgent = "CharAgent";
	public const string CharSeller = "CharSeller";
	public const string CharDeliveryBoy = "CharDeliveryBoy";
	public const string CharInfluenceGuy = "CharInfluenceGuy";
	public const string CharTier1Boss = "CharTier1Boss";
	public const string CharTier2Boss = "CharTier2Boss";
	public const string CharTier3Boss = "CharTier3Boss";
	public const string CharTier4Boss = "CharTier4Boss";
	public const string CharTier5Boss = "CharTier5Boss";
}
