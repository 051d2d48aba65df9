/*
 * Sets one texture as the main texture of each listed font material.
 */
using UnityEngine;

public class LocalizationFontMaterials : ScriptableObject
{
	public Material[] materials;

	public void SetFontTexture(Texture tex)
	{
		foreach (var material in materials)
		{
			material.mainTexture = tex;
		}
	}
}
