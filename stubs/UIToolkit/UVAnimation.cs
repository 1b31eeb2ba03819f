// Part of the stand-in for the sprite/UI toolkit: one frame animation of a sprite. A blank one has
// FRAMES frames at FRAMERATE, so a non-looping play ends after half a second of engine time.
[System.Serializable]
public class UVAnimation
{
	public const int FRAMES = 10;
	public const float FRAMERATE = 20f;

	public string name;
	public int index;
	// 0 plays once, n plays n more times, -1 loops for ever.
	public int loopCycles;
	public float framerate = FRAMERATE;
	int _frames = FRAMES, _pos, _cycles;

	public UVAnimation() { }
	public UVAnimation(string name, int index) { this.name = name; this.index = index; }

	public int GetCurPosition() { return _pos; }
	public int GetFrameCount() { return _frames; }
	public void SetCurrentFrame(int frame) { _pos = frame; }
	public void Reset() { _pos = 0; _cycles = 0; }

	// Moves one frame on; false when the last frame of the last cycle is passed.
	public bool StepAnim()
	{
		if (++_pos < _frames)
			return true;
		if (loopCycles < 0 || _cycles++ < loopCycles)
		{
			_pos = 0;
			return true;
		}
		_pos = _frames - 1;
		return false;
	}
}
