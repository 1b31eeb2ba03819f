// Part of the stand-in for the sprite/UI toolkit: the fonts loaded from their definition text assets.
using System.Collections.Generic;
using UnityEngine;

public static class FontStore
{
	static readonly Dictionary<TextAsset, SpriteFont> _fonts = new Dictionary<TextAsset, SpriteFont>();

	public static SpriteFont GetFont(TextAsset fontDef)
	{
		if (fontDef == null)
			return null;
		SpriteFont f;
		if (!_fonts.TryGetValue(fontDef, out f))
			_fonts[fontDef] = f = new SpriteFont(fontDef);
		return f;
	}
}
