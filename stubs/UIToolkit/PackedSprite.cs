// Part of the stand-in for the sprite/UI toolkit: a sprite whose frames come from a packed atlas.
public class PackedSprite : SpriteBase
{
	public enum Animation { Idle, Pause }

	// The atlas frames of each animation; a blank sprite has none.
	public TextureAnim[] textureAnimations = new TextureAnim[0];
}
