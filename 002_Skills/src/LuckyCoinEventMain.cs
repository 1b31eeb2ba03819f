/*
 * Holds inspector references for a coin event screen: date, coin count, buttons and four lever
 * animations.
 */
using UnityEngine;

public class LuckyCoinEventMain : CaramelBehaviour {
	public SpriteText	_eventDate;
	public SpriteText	_myCoinCount;
	public UIButton[]	_buttons;

	public Animation _goldLever;
	public Animation _silverLever;
	public Animation _bronzeLever;
	public Animation _haapyLever;
}
