/*
 * Unity component whose only member is a PackedSprite reference, null by default.
 */
using UnityEngine;

public class RainbowBall : MonoBehaviour
{
	public PackedSprite _spin = null;
}
