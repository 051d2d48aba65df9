/*
 * Keeps a UI Text component's font matched to LocalizationManager.CurrentFont. The font is applied
 * on Start and again on each Refresh, with built-in Arial used when no current font is set.
 */
using UnityEngine;
using UnityEngine.UI;

namespace MIVEFEN.Localization
{
	public class FontLabel : MonoBehaviour, IFontLabel
	{
		[SerializeField]
		protected Text display;

		public Text Display { get { return display; } }

		void Start()
		{
			Refresh();
		}
		
		#region IFontLabel interface
		public virtual void Refresh()
		{
			RefreshFont();
		}
		#endregion IFontLabel inteface

		private void RefreshFont()
		{
			// The font is assigned only when it differs, so repeated refreshes leave the Text
			// alone.
			if (LocalizationManager.CurrentFont != display.font)
			{
				if (LocalizationManager.CurrentFont)
				{
					display.font = LocalizationManager.CurrentFont;
				}
				else
				{
					display.font = Resources.GetBuiltinResource<Font>("Arial.ttf");
				}
			}
		}

		public Transform GetTransform()
		{
			return transform;
		}

		void Reset()
		{
			// Fills the field with the Text on the same object when the component is added or
			// reset.
			display = GetComponent<Text>();
		}
	}
}
