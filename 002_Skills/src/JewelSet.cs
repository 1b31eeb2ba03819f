/*
 * Keeps an ordered list of distinct Jewel items. Add rejects an item the list already contains,
 * using the list's equality check. Enumeration, membership, clearing and count all read the same
 * backing list.
 */
using System;
using System.Collections.Generic;
using System.Collections;

public class JewelSet : IEnumerable, IEnumerable<Jewel>
{
	private List<Jewel> _contianer = new List<Jewel>(8);

	#region IEnumerable<Jewel> 멤버

	IEnumerator<Jewel> IEnumerable<Jewel>.GetEnumerator()
	{
		return _contianer.GetEnumerator();
	}

	#endregion

	#region IEnumerable 멤버

	IEnumerator IEnumerable.GetEnumerator()
	{
		return _contianer.GetEnumerator();
	}

	#endregion

	public bool Add(Jewel item)
	{
		// A linear scan, so each Add costs time proportional to Count.
		if(_contianer.Contains(item))
			return false;

		_contianer.Add(item);
		return true;
	}
	public bool Contains(Jewel item)
	{
		return _contianer.Contains(item);
	}
	public void Clear()
	{
		_contianer.Clear();
	}

	public int Count
	{
		get { return _contianer.Count; }
	}
}
