/*
 * Runs a bingo board of 25 distinct numbers from 1 to 30 and draws random numbers against it.
 * Reset refills the board and clears the draw count. Each OK draw shows the number, increases the
 * count and marks the matching cell in red.
 */
using UnityEngine;
using System.Collections.Generic;

public class bingo : MonoBehaviour 
{
	public SpriteText[] _bingoPans;

	
	
	int[]		_bingoNums;
	
	public SpriteText	_curNum;
	
	public SpriteText 	_selCount;
	int			selCount;
	// Use this for initialization
	void Start () 
	{
		OnResetButtonClicekd();
	}
	void OnOkButtonClicekd()
	{
		// The maximum is exclusive, so the draw is 1 to 30 with repeats allowed. Five of those
		// values are not on the board and mark nothing.
		int cur = Random.Range( 1, 31);
		_curNum.Text = cur.ToString();
		selCount++;
		_selCount.Text = selCount.ToString();
		for( int i = 0; i < 25; i ++)
		{
			if( cur == _bingoNums[i] )
			{
				_bingoPans[i].Text = "x" + cur.ToString() +"x";
				_bingoPans[i].Color = Color.red;
				break;
			}
		}
		
		
		
	}
	void OnResetButtonClicekd()
	{
		selCount = 0;
		_selCount.Text = selCount.ToString();
		_curNum.Text = "??";
		_bingoNums = new int[25];
		
		for( int i = 0 ; i < 25; i++)
			_bingoNums[i] = -1;

		List<int> data = new List<int>(30);

		for (int i = 0; i < 30; ++i) 
		{
			data.Add(i + 1);
		}

		for( int i =0 ; i < 25; i++)
		{
			// Drawing without replacement from data keeps all 25 cells distinct.
			int g = Random.Range(0, data.Count);

			_bingoNums[i] = data[g];
			_bingoPans[i].Text = data[g].ToString();
            _bingoPans[i].Color = Color.white;
			
			data.RemoveAt(g);
		}
	}
}
