/*
 * Fills a TextMesh with a localized string looked up by id, formatted with optional parameters,
 * and sets its font size from that string's size factor. Text given through RefreshExplicit is
 * kept until a Refresh clears the explicit flag.
 */
using UnityEngine;
using System;

namespace MIVEFEN.Localization
{
	public class TMLocalizedLabel : TMFontLabel, ILocalizedLabel
	{
		public string localizationId;
		public string[] localizationParams;

		/// <summary>
		/// While true, RefreshText changes neither text nor size. Refresh(true) and the id
		/// overloads reset it.
		/// </summary>
		bool isExplicitlySet = false;

		public float currentSizeMod = 1f;

		[HideInInspector]
		public float referenceSize = 1f;

		public string text
		{
			get { return display.text; }
		}

		#region ILocalizedLabel interface
		public override void Refresh()
		{
			base.Refresh();
			RefreshText();
		}

		public void Refresh(bool clearExplicit)
		{
			if (clearExplicit)
			{
				isExplicitlySet = false;
			}
			Refresh();
		}

		/// <summary>
		/// Replaces only the id, so parameters from an earlier call are still used.
		/// </summary>
		public void Refresh(string id)
		{
			isExplicitlySet = false;
			localizationId = id;
			Refresh();
		}

		public void Refresh(string id, params string[] locParams)
		{
			isExplicitlySet = false;
			localizationId = id;
			localizationParams = locParams;
			Refresh();
		}

		public void RefreshExplicit(string text)
		{
			isExplicitlySet = true;
			display.text = text;
		}
		#endregion ILocalizedLabel interface

		private void RefreshText()
		{
			if (isExplicitlySet)
			{
				return;
			}
			if (string.IsNullOrEmpty(localizationId))
			{
				return;
			}
			LocalizedText loc = LocalizationManager.Get(localizationId);
			if (loc != null)
			{
				currentSizeMod = loc.sizeMod;
				// Rounds the scaled size down. A reference of 15 with factor 0.9 gives 13.
				display.fontSize = Mathf.FloorToInt(currentSizeMod * referenceSize);

				if (localizationParams.Length == 0)
				{
					display.text = loc.text;
				}
				else
				{
					try
					{
						display.text = string.Format(loc.text, localizationParams);
					}
					catch (Exception)
					{
						// A string.Format failure, such as a placeholder with no matching
						// parameter, shows this marker.
						display.text = "#FOARGH";
					}
				}
			}
			else
			{
				// An id with no localized entry shows this marker.
				display.text = "#ARGH";
			}
			EditorRefresh();
		}

		public bool IsReferenceSizeMatched()
		{
			int expSize = Mathf.FloorToInt(referenceSize * currentSizeMod);
			// True when the size equals the rounded-down product that RefreshText would set.
			return Mathf.Approximately(Mathf.Abs(display.fontSize - expSize), 0f);
		}

		public void MatchReferenceSizeToCurrent()
		{
			// Float division, so a size of 13 with factor 0.9 gives about 14.44, which maps back
			// to 13 through the rounding down.
			referenceSize = display.fontSize / currentSizeMod;
		}

		void EditorRefresh()
		{

		}

		string GetTag()
		{
			return "[LocalizedLabel] ";
		}
	}
}
