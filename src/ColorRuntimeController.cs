using UnityEngine;
using UnityEngine.UI;

#region Struct
/// <summary>
/// A material color struct is used to store the information 
/// about a material which will need to be switched colors at runtime via colorpresets.
/// </summary>
[System.Serializable]
public struct MaterialColor
{
	public Material material;
	public Color materialColor;
	public Texture2D texture;
}

/// <summary>
/// A image color struct is used to store the information 
/// about a image which will need to be switched colors at runtime via colorpresets.
/// </summary>
[System.Serializable]
public struct ImageColor
{
	public Image image;
	public Sprite sprite;
	public Color imageColor;
}

/// <summary>
/// Groups material entries, image entries and atlas replacements under one preset name.
/// </summary>
[System.Serializable]
public struct ColorizedPreset
{
	public string name;
	public MaterialColor[] materialColors;
	public ImageColor[] images;
	/// <summary>
	/// Typed as Object, so any asset type can be assigned in the inspector.
	/// </summary>
	public Object[] replacesAtlases;
}
#endregion
