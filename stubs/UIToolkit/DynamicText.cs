// Part of the stand-in for the sprite/UI toolkit: a label whose glyphs are made at run time.
public class DynamicText : SpriteText
{
}
