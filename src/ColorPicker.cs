/*
 * Builds a color picker on a horizontal scroll list: it spawns one swatch per color, then focuses
 * the selected index and makes it current.
 */
using UnityEngine;


public class ColorPicker : MonoBehaviour
{
	public HorizontalScrollList scrollList;

	public void Init ()
	{
		scrollList.Init();
	}

	public void LoadColors (Color[] colors, int selectedIndex)
	{
		scrollList.Clear();

		for (int i = 0; i < colors.Length; i++)
		{
			ColorPickerElement element = ColorPickerElement.Create(colors[i]);
			scrollList.AddElement(element.transform);
		}
		

		// The list is finalized only after every swatch is added, so focusing the selected index
		// sees all elements.
		scrollList.RefreshEnd();
		scrollList.MoveBoundsBack();
		scrollList.FocusElement(selectedIndex);
		scrollList.ForceCurrentElement(selectedIndex, false);
		scrollList.enabled = true;
	}

	public void SetActive (bool active)
	{
		gameObject.SetActive(active);
	}
}
