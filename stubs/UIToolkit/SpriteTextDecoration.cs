// Part of the stand-in for the sprite/UI toolkit: a decorated (outlined) label.
public class SpriteTextDecoration : SpriteText
{
}
