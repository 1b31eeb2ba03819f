/*
 * Time-attack match judging built on the classic judge: runs of three or more jewels become
 * sequences, a run sharing a jewel with an earlier run is merged into a hyper on that jewel, and
 * runs longer than three hyperize their swapped jewel. During fever, fever-hyper bangs are queued;
 * Query empties the queue before judging and Record passes it to the stage after the base record.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;
using System.Linq;
using System.Collections.Generic;
using Skills;

internal class JudgeWithTimeAttack : JudgeWithClassic
{
	private Stage _stage;
	protected int _hypers;
	private System.Collections.Generic.List<Stage.HyperBang> _pendingTasks = new System.Collections.Generic.List<Stage.HyperBang>();

	public JudgeWithTimeAttack(Stage s, Scoreboard.ICounter counter) : base(s, counter) { _stage = s; }
	
	public override void Store()
	{
		// Unloads every jewel on the 7x7 board, skipping empty cells; base Store is not called.
		for (int c = 0; c < 7; c++) for (int r = 0; r < 7; r++)
			{
				Jewel j = Jewel.board[c, r];
				if (!j) continue;
				j.Unload();
			}
	}
	public override void Restore()
	{
		base.Restore();
		RestoreHypers();
	}

	protected void RestoreHypers()
	{
		// A jewel that already has children is skipped without spending a hyper, so the loop only
		// ends when hypers or candidates run out.
		while (_hypers > 0 && hasMoreJewels)
		{
			Jewel jewel = Select(_jewels);
			if (jewel && jewel.transform.childCount == 0)
			{
				jewel.Hyperize(Equipment.Hyper1);
				--_hypers;
			}
		}
	}

	protected override void _Accumulate()
	{
		if (_sequence.Count < 3)
		{
			_sequence.Clear();
			return;
		}
		Action finalizer = () =>
		{
			_setOfSequences.Add(_sequence);
			_sequence = AllocateSequence();
			return;
		};
		for (int i = 0; i < _sequence.Count; ++i)
		{
			Jewel jewel = _sequence[i];
			// A jewel already in the bang set belongs to an earlier run: this run merges into it,
			// the jewel becomes the swap point, and the finalizer switches to clearing so the run
			// is not stored twice.
			if (!_bangs.Add(jewel))
			{
				finalizer = () =>
				{
					_sequence.Clear();
					return;
				};
				var s = MergeSequence(jewel, _sequence);
				jewel.Hyperize(s);
				_sequence.swappedJewel = jewel;
			}
		}
		var swapped = _sequence.swappedJewel;
		if (!_sequence.merged && _sequence.Count > 3) // 3 jewel sequence is not accumulated
			swapped.Hyperize(_sequence);
		if (feverEnabled)
		{
			// A hyper nominee is hyperized later through a queued bang rather than here.
			if (swapped.hyperNominee)
				_pendingTasks.Add(new Stage.HyperBang(swapped, Equipment.FeverHyper));
			else if (!swapped.hyper)
				swapped.HyperizeFever();
		}
		finalizer();
	}

	public override bool Query(out HashSet<Jewel> bangs)
	{
		_pendingTasks.Clear();
		return base.Query(out bangs);
	}

	public override void Record()
	{
		base.Record();
		for (int i = 0; i < _pendingTasks.Count; ++i)
			_stage.AddFirst(_pendingTasks[i]);
		_pendingTasks.Clear();
	}

	protected virtual bool feverEnabled { get { return Scoreboard.instance.feverEnabled; } }
}
