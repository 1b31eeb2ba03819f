// Part of the stand-in for the sprite/UI toolkit: a sprite on its own texture.
public class Sprite : SpriteBase
{
}
