/*
 * Holds a serializable decal record and loads its texture on request from the Resources Decals
 * folder. A new instance is the "None" entry with no texture name, so GetTexture returns null
 * until textureName is set.
 */
using UnityEngine;

[System.Serializable]
public class DecalData
{
	public const string NoneId = "1";

	public string id;

	public string name;

	public string textureName;

	public string iconName;

	public DecalData()
	{
		this.id = NoneId;
		this.name = "None";
	}

	public bool HasTextureDefined()
	{
		return !string.IsNullOrEmpty(this.textureName);
	}

	public Texture2D GetTexture()
	{
		Texture2D result = null;

		if (this.HasTextureDefined())
		{
			Object loaded = Resources.Load("Decals/" + this.textureName);

			// The as cast yields null when the loaded asset is not a Texture2D.
			result = (loaded as Texture2D);
		}

		return result;
	}

	public override string ToString()
	{
		return string.Format("[DecalData: id={0}, name={1}, textureName={2}, iconName={3}]", this.id, this.name, this.textureName, this.iconName);
	}
}
