/*
 * PackedSprite subclass whose Start only runs the base Start.
 */
using UnityEngine;

public class GatchaItem : PackedSprite
{	
	public override void Start()
	{
		base.Start();	
	}	
}
