/*
 * A notice list row with an image, a message text and a background.
 */
using UnityEngine;

public class NoticeListItem : UIListItemContainer
{
	public Sprite _image;
	public SpriteText _message;
	public Sprite _background;
}
