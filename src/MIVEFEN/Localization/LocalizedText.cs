/*
 * One localized string by id, with a size multiplier that defaults to 1.
 */
using System;

namespace MIVEFEN.Localization
{
	[Serializable]
	public class LocalizedText
	{
		public string id;
		public string text;
		public float sizeMod = 1f;
	}
}
