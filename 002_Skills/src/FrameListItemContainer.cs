/*
 * Extends a UI list item container with an array of frame items.
 */
using UnityEngine;

public class FrameListItemContainer : UIListItemContainer
{
	public FrameItems[] frames;
}
