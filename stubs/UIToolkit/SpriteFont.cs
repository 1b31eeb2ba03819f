// Part of the stand-in for the sprite/UI toolkit: a font made from its definition text asset.
using UnityEngine;

[System.Serializable]
public class SpriteFont
{
	public TextAsset fontDef;

	public SpriteFont(TextAsset def) { fontDef = def; }
}
