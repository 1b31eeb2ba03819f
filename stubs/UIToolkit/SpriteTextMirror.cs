// Part of the stand-in for the sprite/UI toolkit: remembers a label's settings to tell when they change.
using UnityEngine;

public class SpriteTextMirror
{
	string _text;
	float _size, _spacing, _lineSpacing;
	Color _color;

	public void Mirror(SpriteText s)
	{
		_text = s.Text;
		_size = s.characterSize;
		_spacing = s.characterSpacing;
		_lineSpacing = s.lineSpacing;
		_color = s.color;
	}

	public void Validate(SpriteText s) { }

	public bool DidChange(SpriteText s)
	{
		return _text != s.Text || _size != s.characterSize || _spacing != s.characterSpacing
			|| _lineSpacing != s.lineSpacing || _color != s.color;
	}
}
