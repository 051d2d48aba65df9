/*
 * Loads the LanguageResource for the current UI language from Resources the first time it is
 * needed, and serves its strings and font. It loads again only when the language changes.
 */
using System.Globalization;
using UnityEngine;

namespace MIVEFEN.Localization
{
	public static class LocalizationManager
	{
		const string ResourceFolder = "Languages/";
		const string DefaultLanguage = "en";

		static string loadedCulture;
		static LanguageResource resource;
		static Font font;

		public static Font CurrentFont
		{
			get
			{
				Load();
				return font;
			}
		}

		public static LocalizedText Get(string id)
		{
			Load();
			// Linear search that returns null when no language resource loaded or the id is
			// absent.
			return resource == null ? null : resource.localizedStrings.Find(t => t.id == id);
		}

		// Loads the UI culture's language (English when it has no resource) again whenever the culture changes.
		static void Load()
		{
			string culture = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
			// While resource stays null, every call tries loading again.
			if (resource != null && culture == loadedCulture)
			{
				return;
			}
			loadedCulture = culture;
			// The path is the folder plus the two-letter code, for example Languages/fr.
			resource = Resources.Load<LanguageResource>(ResourceFolder + culture);
			if (resource == null)
			{
				resource = Resources.Load<LanguageResource>(ResourceFolder + DefaultLanguage);
			}
			// The font is null when the resource is missing or has no font name.
			font = resource == null || string.IsNullOrEmpty(resource.fontName) ? null : Resources.Load<Font>(resource.fontName);
		}
	}
}
