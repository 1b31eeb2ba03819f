/*
 * Holds an unread-mail sprite and count label; Start is empty.
 */
using UnityEngine;

public class Mail : MonoBehaviour
{
    public PackedSprite _unreads;
    public SpriteText _count;
 
	public void Start ()
    {
	
	}
}
