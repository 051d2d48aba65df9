/*
 * Abstract base for named objects that load fonts from a path and unload all of them.
 */
namespace MIVEFEN.Localization.Support
{
	public abstract class CustomFontKeeper
	{
		public abstract string Name { get; }
		public abstract void LoadFont(string path);
		public abstract void UnloadAllFonts();
	}
}
