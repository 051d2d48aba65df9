/*
 * Holds one language's font name, per-keeper font names, and its list of localized strings.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace MIVEFEN.Localization
{
	public class LanguageResource : ScriptableObject
	{
		/// <summary>
		/// Pairs a keeper name with the font name to use for it.
		/// </summary>
		[Serializable]
		public class CustomFontName
		{
			public string keeperName;
			public string fontName;
		}

		public string fontName;
		public CustomFontName[] customFontNames;
		public List<LocalizedText> localizedStrings = new List<LocalizedText>();
	}
}
