// Part of the stand-in for the sprite/UI toolkit: the atlas frames (by name) of a packed sprite's animation.
using System;

[Serializable]
public class TextureAnim
{
	public string name;
	public string[] spriteFrames = new string[0];
}
