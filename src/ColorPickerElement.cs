/*
 * Spawns a color swatch from a prefab at the origin and tints its sprite.
 */
using UnityEngine;


public class ColorPickerElement : MonoBehaviour
{
	const string PrefabPath = "Prefabs/ColorPickerElement";

	// Public
	public SpriteRenderer sprite;

	public static ColorPickerElement Create ()
	{
		return CreationHelper.Spawn<ColorPickerElement>(PrefabPath, Vector3.zero);
	}

	public static ColorPickerElement Create (Color color)
	{
		// The swatch is spawned first so that its sprite renderer exists before the color is
		// applied.
		ColorPickerElement element = Create();
		element.SetColor(color);
		return element;
	}

	public void SetColor (Color color)
	{
		sprite.color = color;
	}
}
