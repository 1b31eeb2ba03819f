/*
 * A list of matched jewels that also tracks whether it was merged with another run and which jewel
 * counts as the swapped one.
 */
using UnityEngine;
using System.Collections.Generic;

public class Sequence : List<Jewel> {

    bool _merged;
    public bool merged
    {
        get
        {
            return (_merged);
        }
        set
        {
            _merged = value;
        }
    }

    Jewel _swappedJewel;

	public Sequence() : base(16)
	{
	}

    /// <summary>
    /// Hides List.Clear, so the flags reset only when called through a Sequence reference.
    /// </summary>
    public new void Clear()
    {
        merged = false;
        swappedJewel = null;
        base.Clear();
    }

    public Jewel swappedJewel
    {
        get
        {
            // When unset, it falls back to the jewel with the latest landingTime and caches it; an
            // empty list yields null.
            if (!_swappedJewel)
            {
                var enumerater = GetEnumerator();
                enumerater.MoveNext();
                _swappedJewel = enumerater.Current;
                while (enumerater.MoveNext())
                {
                    if (enumerater.Current.landingTime > _swappedJewel.landingTime)
                    {
                        _swappedJewel = enumerater.Current;
                    }
                }
            }
            return _swappedJewel;
        }
        set
        {
            _swappedJewel = value;
        }
    }
}
