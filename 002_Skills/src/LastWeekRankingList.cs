/*
 * Holds last week's ranking scroll list, list item and loading label, with no logic.
 */
using UnityEngine;

public class LastWeekRankingList : MonoBehaviour
{
	public UIScrollList _list;
	public LastWeekRankingListItem _listItem;
	public SpriteText _loading;
}
