/*
 * A label that can redraw itself and expose its transform.
 */
using UnityEngine;

namespace MIVEFEN.Localization
{
	public interface IFontLabel
	{
		void Refresh();
		Transform GetTransform();
	}
}
