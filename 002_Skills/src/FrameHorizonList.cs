/*
 * List item container that carries a reference to a nested scroll list.
 */
using UnityEngine;

public class FrameHorizonList : UIListItemContainer
{
	#region MEMBER_VALUE

	public	UIScrollList	_subScrollList;

	#endregion MEMBER_VALUE
}
