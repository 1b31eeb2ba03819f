/*
 * Finds runs of three or more landed jewels of one category on the 7x7 board and groups them for
 * scoring. Query scans every line in both directions and feeds each cell to _MatchJewels, which
 * grows the current Sequence and hands it to _Accumulate when the run breaks or the line ends.
 * _Accumulate stores finished runs in _setOfSequences and adds their jewels to _bangs, and
 * MergeSequence folds a run that crosses a stored one into it. Record drains the stored runs into
 * the scoreboard and must run before the next Query, which clears them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Skills;

class JudgeWithClassic : RandomSelector, IJudge
{
    protected Scoreboard.ICounter _counter;

    /// <summary>
    /// Every jewel in a qualifying run during the current Query; a failed Add here is how crossing
    /// runs are detected.
    /// </summary>
    protected HashSet<Jewel> _bangs = new HashSet<Jewel>();
    public ICollection<Jewel> bangs
    {
        get
        {
            return this._bangs;
        }
    }

    /// <summary>
    /// The run being built; once stored it is replaced by a fresh instance rather than cleared, so
    /// stored runs are not reused.
    /// </summary>
    protected Sequence _sequence = new Sequence();
    protected List<Sequence> _setOfSequences = new List<Sequence>();
    public List<Sequence> setOfSequences
    {
        get
        {
            return _setOfSequences;
        }
    }

    public JudgeWithClassic(Stage s, Scoreboard.ICounter counter)
    {
        _counter = counter;
        _counter.Reset();
        Scoreboard.instance.counter = _counter;
    }

    protected Sequence AllocateSequence()
    {
        Sequence seq = new Sequence();
        return seq;
    }

    /// <summary>
    /// The out set is the _bangs field itself, so the caller's set is emptied by the next Query.
    /// Returns true when any jewel is to be removed.
    /// </summary>
    public virtual bool Query(out HashSet<Jewel> bangs)
    {
        bangs = _bangs;

        _bangs.Clear();
        _sequence.Clear();
        _setOfSequences.Clear();

        for (int i = 0; i < 7; i++)
		{
			for (int j = 0; j < 7; j++)
			{
                var j1 = Jewel.board[j, i];
                _MatchJewels(j1);
			}
            // Flushing at the end of each line stops a run from continuing onto the next line.
            _Accumulate();
		}

        for( int i = 0; i < 7; ++i )
        {
            for (int j = 0; j < 7; ++j)
            {
                var j1 = Jewel.board[i, j];
                _MatchJewels(j1);
            }
            _Accumulate();
        }

        Jewel.dirty = false;
        return _bangs.Count > 0;
    }

    public virtual void Store()
    {
        for (int x = 0; x < 7; x++)
        {
            for (int y = 0; y < 7; y++)
            {
                Jewel item = Jewel.board[x, y];
                if (item)
                {
                    item.Unload();
                }
            }
        }
    }

    public virtual void Restore()
    {
    }

    public virtual void Record()
    {
        // Drains from the front, so runs reach the scoreboard in the order they were found.
        while(_setOfSequences.Count > 0)
        {
            Sequence popJewels = _setOfSequences[0];
            _setOfSequences.RemoveAt(0);
            if( null != popJewels )
            {
                Scoreboard.instance.Record(popJewels);
            }
        }
    }

    /// <summary>
    /// Tries indexes at random without repeating, skipping jewels that have child transforms;
    /// returns null for an empty list or when no index qualifies.
    /// </summary>
    protected new Jewel Select(List<Jewel> jewels)
    {
        if (jewels.Count == 0)
        {
            return null;
        }

        HashSet<int> visitedIndexes = new HashSet<int>();
        while (visitedIndexes.Count < jewels.Count)
        {
            int index = UnityEngine.Random.Range(0, jewels.Count);
            if (!visitedIndexes.Add(index))
            {
                continue;
            }

            Jewel jewel = jewels[index];
            if ((jewel) && (jewel.transform.childCount > 0))
            {
                continue;
            }

            return jewel;
        }

        return null;
    }

    public virtual void AttachNewItems(List<Jewel> freeJewels)
    {
        /*do nothing*/
    }

    /// <summary>
    /// A null, unlanded or negative-category cell ends the current run; otherwise a jewel of the
    /// first jewel's category extends it, and any other category closes it and starts a new run.
    /// </summary>
    private void _MatchJewels(Jewel j)
    {
        if (!j || !j.pLanded || j.category < 0)
        {
            _Accumulate();
            _sequence.Clear();
            return;
        }

        if (_sequence.Count == 0)
        {
            _sequence.Add(j);
            return;
        }

        Jewel first = _sequence[0];
        if(first.category == j.category )
        {
            _sequence.Add(j);
        }
        else
        {
            _Accumulate();
            _sequence.Add(j);
        }
    }

    protected virtual void _Accumulate()
    {
        // Example: a stored run of three shares one jewel with a new run of three; that jewel
        // fails _bangs.Add, MergeSequence appends the other two, leaving one sequence of five, and
        // the new run is cleared instead of stored.
        if (_sequence.Count >= 3)
        {
            for (int i = 0; i < _sequence.Count; i++)
            {
                var jewel = _sequence[i];
                if (jewel.swapping)
                {
                    _sequence.swappedJewel = jewel;
                }
                if (!_bangs.Add(jewel))
                {
                    MergeSequence(jewel, _sequence);
                }
            }

            if (!_sequence.merged)
            {
                _setOfSequences.Add(_sequence);
                _sequence = AllocateSequence();
                return;
            }
        }

        _sequence.Clear();
    }

    protected Sequence LookupClusters(Jewel j)
    {
        for (int i = 0; i < _setOfSequences.Count; i++)
        {
            Sequence q = _setOfSequences[i];
            if (q.Contains(j))
            {
                return q;
            }
        }

        return null;
    }

    /// <summary>
    /// If no stored run holds the cross point, seq is flagged unmerged so _Accumulate stores it on
    /// its own.
    /// </summary>
    protected Sequence MergeSequence(Jewel j, Sequence seq)
    {
        Sequence q = LookupClusters(j);
        if (null == q)
        {
            Logger.Log("failed to merge sequence. cross point is : " + j);
            seq.merged = false;
            return null;
        }

        for (int k = 0; k < seq.Count; k++)
        {
            Jewel jewel = seq[k];
            if (jewel != j)
            {
                q.Add(jewel);
            }
        }

        seq.merged = q.merged = true;

        return q;
    }
}
