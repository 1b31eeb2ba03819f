/*
 * Holds inspector-set references for an event panel (date, reward and bottom text, two object
 * arrays, URL), with no logic.
 */
using UnityEngine;

public class DravaRia2CGPEvent : CaramelBehaviour {
	public SpriteText			_eventDate;
	public GameObject[]			_iosObjects;
	public GameObject[]			_aosObjects;
	public string				_eventURL;
	public SpriteText			_rewardDesc;
	public SpriteText			_rewardDesc_shadow;
	public SpriteText			_bottomDesc;
}
