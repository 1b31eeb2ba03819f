/// <summary>
/// Holds a progress bar and two text labels; startup only runs the base sprite's startup.
/// </summary>
public class Stars : PackedSprite {

	public UIProgressBar _progress;
	public SpriteText _percent;
	public SpriteText _level;

	public override void Start() {
		base.Start();
	}
}
