/*
 * A font label whose text comes from an id, an id with parameters, or explicit text.
 */
namespace MIVEFEN.Localization
{
	public interface ILocalizedLabel : IFontLabel
	{
		string text { get; }
		void Refresh(bool clearExplicit);
		void Refresh(string id);
		void Refresh(string id, params string[] locParams);
		void RefreshExplicit(string text);
	}
}
