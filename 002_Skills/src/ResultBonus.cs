/*
 * Result bonus badge sprite with a Counter for its rate text.
 */
using UnityEngine;

public class ResultBonus : PackedSprite 
{
	public Counter txtBonus;
}
