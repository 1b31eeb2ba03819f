/*
 * Unity component whose write-only property shows a jewel category on a bomb sprite; it does
 * nothing when no sprite is assigned.
 */
using UnityEngine;

public class RefreshBomb : MonoBehaviour
{
	#region SerializeField Variables
	[SerializeField] private PackedSprite _bombSprite = null;
	#endregion

	public Jewel.Category BombBlockCategory
	{
		set
		{
			if(_bombSprite != null)
			{
				// Only categories 0 to 6 show the sprite, with their integer value passed to
				// SetFrame; any other value hides it.
				if(0 <= (int)value && (int)value <= 6)
				{
					_bombSprite.gameObject.SetActive(true);
					_bombSprite.SetFrame(0, (int)value);
				}
				else
				{
					_bombSprite.gameObject.SetActive(false);
				}
			}
		}
	}
}
