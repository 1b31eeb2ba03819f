/*
 * Turns the stage's item flags into one-time setup tasks and a list of passive stage behaviours.
 * The constructor reads the flags from StageControl, queues tasks and fills _passives. It also
 * changes stage and fever settings directly and hooks reward notification callbacks. As a stage
 * reaction, React runs one queued task per call once the stage has started. The last task,
 * InsertPassives, appends every passive to the stage, and after the queue is empty the next call
 * removes this reaction.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using Skills;

public class ItemSettings : RandomSelector, Stage.IReaction {
    List<Stage.IPassive> _passives = new List<Stage.IPassive>();
    List<Action<Stage>> _tasks = new List<Action<Stage>>();

    /// <summary>
    /// Task order is fixed: NewHypers, Plus5sec and BonusScore when their flags are set, then
    /// InsertPassives always last, so passives join the stage only after the other item tasks ran.
    /// </summary>
    public ItemSettings(StageControl controls) : base(false) {
        var items = controls.items;
        if (items.HasFlag(CalvirixItem.NewHypers))
            _tasks.Add(NewHypers);
        if (items.HasFlag(CalvirixItem.Plus5sec))
            _tasks.Add(Plus5sec);
        if (items.HasFlag(CalvirixItem.BonusScore))
            _tasks.Add(BonusScore);
        _tasks.Add(InsertPassives);
        // Either flag of each pair enables its inserter; Combination adds both the color splash
        // and the time plus inserters.
        if ((items & (CalvirixItem.ColorSplash | CalvirixItem.ColorSplash2)) != 0)
            _passives.Add(new ColorSplashInserter());
        if ((items & (CalvirixItem.TimePlus | CalvirixItem.TimePlus2)) != 0)
            _passives.Add(new TimePlusInserter());
        if ((items & (CalvirixItem.Combination | CalvirixItem.Combination2)) != 0) {
            _passives.Add(new ColorSplashInserter());
            _passives.Add(new TimePlusInserter());
        }
        if (items.HasFlag(CalvirixItem.Multiplier))
            _passives.Add(new MultiplierInserter());
        if (items.HasFlag(CalvirixItem.DoubleCandy))
            _passives.Add(new DoubleCandyInserter());
        // SixMode and SuperMix both raise the stage's category limit to 6.
        if (items.HasFlag(CalvirixItem.SixMode) || items.HasFlag(CalvirixItem.SuperMix)) {
            controls._stage._maxCategory = 6;
        }
        if (items.HasFlag(CalvirixItem.UltraHyper)) {
            controls._stage._ultraRainbowHyper = true;
            controls._stage._ultraHyper = true;
        }
        // CandyBar also speeds fever charging: 0.2 per charge fills the gauge in 5 charges instead
        // of 8.
        if (items.HasFlag(CalvirixItem.CandyBar)) {
            _passives.Add(new CandyBarInserter(5));
            controls.feverTime.chargeStep = 0.2f;
        }
        if (items.HasFlag(CalvirixItem.SpecialCandy))
            _passives.Add(new SpecialCandy());
        // Each reward kind gets an inserter only if some entry of its array is true. The stage
        // control's notify callback for that kind is then wired to the inserter's
        // OnNotifyRewardInsert.
        if (this.HasReward(controls.treasures)) {
            var inserter = new TreasureChestInserter();
            _passives.Add(inserter);
            controls.NotifyTreasureChestInsert = inserter.OnNotifyRewardInsert;
        }
        if (this.HasReward(controls.bingoTickets)) {
            var inserter = new BingoTicketInserter();
            _passives.Add(inserter);
            controls.NotifyBingoTicketInsert = inserter.OnNotifyRewardInsert;
        }
        if (this.HasReward(controls.leagueTickets)) {
            var inserter = new LeagueTicketInserter();
            _passives.Add(inserter);
            controls.NotifyLeagueTicketInsert = inserter.OnNotifyRewardInsert;
        }
        if (this.HasReward(controls.eventBlocks)) {
            var inserter = new EventBlockInserter();
            _passives.Add(inserter);
            controls.NotifyEventBlockInsert = inserter.OnNotifyRewardInsert;
        }
        {
            // The cheer-up hyper block inserter is added whatever the item flags, using the two
            // values held by the stage control.
            var inserter = new CheerUpHyperBlockInserter(controls.cheerUpHyperBlock4, controls.cheerUpHyperBlock5);
            _passives.Add(inserter);
        }
        Scoreboard.instance.OnItemNotified(items);
    }

    void InsertPassives(Stage s) {
        foreach (var p in _passives)
            s.AddLast(p);
    }

	/// <summary>
	/// Does nothing before the stage starts. Afterwards each call runs and dequeues the first task,
	/// so four queued tasks take four calls and the fifth call removes this reaction.
	/// </summary>
	public void React(Stage s) {
		if (_tasks.Count == 0) {
			s.Remove(this);
			return;
		}
		if (s.started == false)
			return;
		_tasks[0](s);
		_tasks.RemoveAt(0);
	}

    void Plus5sec(Stage s) {
        Debug.LogWarning("Plus5sec");
        // Sets the stage duration to a fixed 65 seconds rather than adding to the current value.
        s.controls.duration = 65f;
    }

    void BonusScore(Stage s) {
    }

    static Action<Stage> pc;

    /// <summary>
    /// Hyperizes 3 jewels drawn from the inherited selector, each with a random type among Hyper1,
    /// Hyper3 and Hyper2. A draw landing on a jewel that already has equipment gives the count back
    /// and draws again. A null draw uses up a count and is only logged.
    /// </summary>
    void NewHypers(Stage s) {
        Equipment[] equipments = {
          Equipment.Hyper1, Equipment.Hyper3, Equipment.Hyper2
        };
        int count = 3;
        Debug.LogWarning("new hypers : " + count);
        Collect(_jewels);
        while (count-- > 0) {
            Jewel jewel = Select();
            if (null != jewel && jewel.equipped != Equipment.None) {
                ++count;
                continue;
            }
            if (null != jewel) {
                jewel.Hyperize(equipments[UnityEngine.Random.Range(0, equipments.Length)]);
            }
            else {
                Debug.LogWarning("unable to hyperize");
            }
        }
        Scoreboard.instance.HyperizeCountSetThree();
    }

    void Special10(Stage s) {
        Equipment[] equipments = {
          Equipment.Hyper1, Equipment.Hyper3, Equipment.Hyper2
        };
        int count = 10;
        Debug.LogWarning("special10");
        Collect(_jewels);
        while (count-- > 0) {
            Jewel jewel = Select();
            if (null != jewel) {
                jewel.Hyperize(equipments[UnityEngine.Random.Range(0, equipments.Length)]);
            }
            else {
                Debug.LogWarning("unable to hyperize");
            }
        }
    }

    /// <summary>
    /// True if any entry is set; an empty array gives false.
    /// </summary>
    public bool HasReward(bool[] rewardList) {
        for (int i = 0; i < rewardList.Length; ++i) {
            if (rewardList[i]) return true;
        }
        return false;
    }

    void ClearAll(Stage s) {
        s.postProcess.Add(ss => {
            ss.AddFirst(new Skills.ClearAll());
        });
    }
}
