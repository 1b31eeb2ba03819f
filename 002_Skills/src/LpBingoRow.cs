/*
 * Holds one serialized row of bingo quest units, filled from the Unity inspector through the
 * array, and returns a unit by its column index.
 */
using System;
using UnityEngine;

//--------------------------------------------------------------
/// <summary>
/// ビンゴ行クラス
/// </summary>
//--------------------------------------------------------------
[Serializable] public class LpBingoRow
{
	[SerializeField]
	private LpBingoQuestUnit[] _BingoRow;

	//--------------------------------------------------------------
	/// <summary>
	/// 指定行位置からユニットクラスを返す
	/// </summary>
	/// <returns></returns>
	//--------------------------------------------------------------
	public LpBingoQuestUnit GetUnit( int nColumnPos )
	{
		// There is no range check, so an index outside the array throws IndexOutOfRangeException.
		return _BingoRow[ nColumnPos ];
	}

	//--------------------------------------------------------------
}
