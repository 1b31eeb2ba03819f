/// <summary>
/// Stretches the left and right sprites to fill the space between the top and bottom sprites
/// </summary>
public class FlexAlert : EZScreenPlacement
{
	public PackedSprite _left;
	public PackedSprite _right;
	public PackedSprite _top;
	public PackedSprite _bottom;
	
	public FlexAlert _opponent;

	
	void OnReposition()
	{
		// Does nothing until the opponent instance has both started and awakened, so _opponent
		// must be assigned first.
		if (!_opponent.m_started || !_opponent.m_awake)
			return;
		
		// When unassigned, top and bottom both fall back to this object's own sprite.
		_top = _top ?? this.GetComponent<PackedSprite>();
		_bottom = _bottom ?? this.GetComponent<PackedSprite>();
		
		var topLocalPosition = _top.transform.localPosition;
		var bottomLocalPosition = _bottom.transform.localPosition;
		
		// The gap between the top and bottom positions, minus both sprite heights, plus 0.5; e.g.
		// top y 10, bottom y 0, heights 2 each gives 6.5.
		var height = topLocalPosition.y - bottomLocalPosition.y - _top.height - _bottom.height + 0.5f;
		// Midpoint of the top and bottom y, e.g. 5 for those values.
		var position = UnityEngine.Mathf.Lerp(topLocalPosition.y, bottomLocalPosition.y, 0.5f);
		
		_left.SetSize(_left.width, height);
		_right.SetSize(_right.width, height);
		
		// Only y is replaced, so each side sprite keeps its x and z.
		var position2 = _left.transform.localPosition;
		position2.y = position;
		_left.transform.localPosition = position2;
		position2 = _right.transform.localPosition;
		position2.y = position;
		_right.transform.localPosition = position2;
	}
}
