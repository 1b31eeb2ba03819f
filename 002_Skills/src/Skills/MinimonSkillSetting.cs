/*
 * Turns the chosen lead minimon and helper minimon of a StageControl into stage bonuses when the
 * object is constructed, and hands out the delayed parts later. Each switch case either changes
 * shared Scoreboard.instance fields at once, queues a task delegate in _tasks, or queues a
 * Stage.IPassive in _passives. The constructor finally appends InsertPassives, so the passives
 * reach the stage only after every earlier task has run. After that the Stage calls React
 * repeatedly; each call after the stage has started runs and drops one task, and the object
 * removes itself once the queue is empty.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Skills
{
	/// <summary>
	/// Acts as a Stage.IReaction whose whole job is to drain two queues: _tasks, run one per React
	/// call in insertion order, and _passives, inserted into the stage in one batch. Public helper
	/// methods below let code add effects to those queues and to Scoreboard.
	/// </summary>
	public class MinimonSkillSetting : RandomSelector, Stage.IReaction
	{
		/// <summary>
		/// Builds every effect up front: the lead switch runs first, then the helper switch, then
		/// InsertPassives is appended. Neither switch has a default, so a minimon value that is not
		/// listed adds nothing for that slot.
		/// </summary>
		public MinimonSkillSetting(StageControl controls) : base(false)
		{
			// Clears the flag before the switches so it ends up true only when a case below sets
			// it; other Scoreboard fields such as minimonStartScore and minimonPlusTime are not
			// reset here and the += lines add to whatever they already hold.
			Scoreboard.instance.minimonLastMakeLeader = false;
			
			// Lead slot; passives built here carry MinimonState.LeadMinimon. Immediate Scoreboard
			// effects take hold during construction, while entries in _tasks wait for React after
			// the stage starts.
			switch(controls.minimon)
			{
			// Worked trace for Kururu as lead with no helper: AddBonusScore(Brown, 0.5) happens
			// now, one MinimonHyperInserter(5) goes to _passives, and _tasks becomes [ExpBonus30,
			// InsertPassives]. After start, the first React runs ExpBonus30, the second adds the
			// inserter to the stage, and the third finds the list empty and removes this object.
			case MinimonList.Kururu:
				BrownBonusScore(0.5f);
				// The passive is only stored here; it is handed to the stage by InsertPassives at
				// the end of the task queue, not when the constructor runs.
				_passives.Add(new MinimonHyperInserter(5, MinimonState.LeadMinimon));
				_tasks.Add(ExpBonus30);
				break;
			case MinimonList.Cindy:
				HyperBonusScore(0.5f);
				_passives.Add(new MinimonHyperInserter(5, MinimonState.LeadMinimon));
				_tasks.Add(Time1Pause);
				break;
			case MinimonList.Micki:
				// Micki queues three tasks, so they run on three successive React calls in this
				// order: refresh item, start combo of 10, then minimonLastMake += 3.
				_tasks.Add(Refresh1Time);
				_tasks.Add(Start10Combo);
				_tasks.Add(LastMakeCandy3);
				// Paired with the LastMakeCandy3 task above; a helper that later calls
				// LastMakeCandy(n, HelpMinimon1) sets this flag back to false.
				Scoreboard.instance.minimonLastMakeLeader = true;
				break;
			case MinimonList.Winnie:
				BasicBonusScore(0.1f);
				_tasks.Add(Time1Pause);
				_tasks.Add(LastMakeCandy3);
				Scoreboard.instance.minimonLastMakeLeader = true;
				break;
			case MinimonList.Tori:
				BasicBonusScore(0.1f);
				_tasks.Add(ExpBonus30);
				break;
			case MinimonList.Bibikon:
				HyperBonusScore(0.3f);
				_tasks.Add(Time1Pause);
				break;
			
			// Berry pairs a Brown bonus with LastMakeCandy2, which adds 2 to minimonLastMake when
			// its task runs.
			case MinimonList.Berry:
				BrownBonusScore(0.3f);
				_tasks.Add(LastMakeCandy2);
				Scoreboard.instance.minimonLastMakeLeader = true;
				break;
			case MinimonList.Sanju:
				_tasks.Add(Start10Combo);
				_passives.Add(new MinimonHyperInserter(3, MinimonState.LeadMinimon));
				break;
			case MinimonList.Choco:
				_tasks.Add(ExpBonus50);
				break;
			
			case MinimonList.Conobie:
				BasicBonusScore(0.1f);
				break;
			case MinimonList.Heru:
				HyperBonusScore(0.5f);
				break;
			case MinimonList.Milk:
				BrownBonusScore(0.5f);
				break;
			case MinimonList.Combie:
				_tasks.Add(Refresh1Time);
				break;
			
			case MinimonList.Bino:
				_tasks.Add(Time2Pause);
				break;
			case MinimonList.Ponpuni:
				_tasks.Add(Start10Combo);
				break;
			case MinimonList.Ryu:
				_tasks.Add(ExpBonus20);
				break;
			case MinimonList.Riju:
				// Applied during construction rather than queued, so it does not use up a React
				// call.
				Scoreboard.instance.MinimonEasyCombo(10);
				break;
			case MinimonList.Rey:
				Scoreboard.instance.MinimonEasyCombo(7);
				break;
			
			case MinimonList.Kanku:
				_tasks.Add(LastMakeCandy3);
				Scoreboard.instance.minimonLastMakeLeader = true;
				break;
			case MinimonList.Goring:
				_tasks.Add(LastMakeCandy2);
				Scoreboard.instance.minimonLastMakeLeader = true;
				break;
			case MinimonList.Yuri:
				_passives.Add(new MinimonHyperInserter(5, MinimonState.LeadMinimon));
				break;
			case MinimonList.Moring:
				_passives.Add(new MinimonHyperInserter(3, MinimonState.LeadMinimon));
				break;
			
			case MinimonList.Torina:
				BasicBonusScore(0.05f);
				break;
			case MinimonList.Bonono:
				HyperBonusScore(0.3f);
				break;
			case MinimonList.Bony:
				HyperBonusScore(0.25f);
				break;
			case MinimonList.Juring:
				BrownBonusScore(0.25f);
				break;
			
			case MinimonList.Bakun:
				BrownBonusScore(0.2f);
				break;
			case MinimonList.Puchi:
				_tasks.Add(Time1Pause);
				break;
			case MinimonList.Pring:
				_tasks.Add(Start7Combo);
				break;
			case MinimonList.Naring:
				_tasks.Add(Start5Combo);
				break;
			
			case MinimonList.Bracula:
				// Builds the item inserter directly with a count of 0; going through
				// CreateItemBlock(0) would add nothing, because that helper skips counts below 1.
				_passives.Add(new MinimonItemInserter(0, MinimonState.LeadMinimon));
				break;
			case MinimonList.Cosper:
				_tasks.Add(ExpBonus30);
				break;
			case MinimonList.Sellderella:
				// Same effect as the StartFever helper further down, written inline.
				Scoreboard.instance.StartFever = true;
				break;
			case MinimonList.Bany:
				// MinimonHyper3Inserter is the same type that CreateCandyBlock builds, so this
				// line matches CreateCandyBlock(3, LeadMinimon).
				_passives.Add(new MinimonHyper3Inserter(3, MinimonState.LeadMinimon));
				break;
			case MinimonList.Broclaus:
				// minimonStartScore is added to, not assigned: Broclaus as lead with no other
				// start-score source raises it by 100000 over its prior value.
				Scoreboard.instance.minimonStartScore += 100000;
				_passives.Add(new MinimonHyperInserter(5, MinimonState.LeadMinimon));
				_tasks.Add(LastMakeCandy3);
				Scoreboard.instance.minimonLastMakeLeader = true;
				break;
			case MinimonList.Rudolphy:
				Scoreboard.instance.minimonStartScore += 50000;
				_passives.Add(new MinimonHyper3Inserter(2, MinimonState.LeadMinimon));
				break;
			case MinimonList.Snowy:
				Scoreboard.instance.minimonStartScore += 20000;
				break;
			
			case MinimonList.Porini:
				// minimonPlusTime accumulates as well: Porini as lead (+3.0) with Yuri as helper
				// (+1.0) raises it by 4.0 in total.
				PlusTime(3.0f);
				_tasks.Add(Start10Combo);
				BrownBonusScore(0.2f);
				break;
			case MinimonList.Daru:
				_tasks.Add(Refresh1Time);
				_tasks.Add(Start5Combo);
				break;
			
			
			case MinimonList.Choki:
				Scoreboard.instance.minimonStartScore += 20000;
				// minimonComboShield is assigned, so only the last assignment made during
				// construction survives; a helper case such as NatsuuShika5 replaces this 10 with
				// 30.
				Scoreboard.instance.minimonComboShield = 10;
				break;
			case MinimonList.Chops:
				Scoreboard.instance.minimonStartScore += 50000;
				Scoreboard.instance.minimonComboShield = 20;
				break;
			case MinimonList.Ferro:
				Scoreboard.instance.minimonStartScore += 100000;
				Scoreboard.instance.minimonComboShield = 30;
				_tasks.Add(LastMakeCandy2);
				// Ferro combines three Scoreboard writes made now with one LastMakeCandy2 task
				// that runs after the stage starts.
				Scoreboard.instance.minimonLastMakeLeader = true;
				break;
			
			case MinimonList.Cherry:
				PlusTime(3.0f);
				break;
			case MinimonList.Vivi:
				PlusTime(3.0f);
				_tasks.Add(LastMakeCandy3);
				Scoreboard.instance.minimonLastMakeLeader = true;
				break;
			case MinimonList.Toto:
				PlusTime(3.0f);
				_tasks.Add(LastMakeCandy3);
				Scoreboard.instance.minimonLastMakeLeader = true;
				// Tasks run in the order added here: LastMakeCandy3 first, then the refresh item
				// is placed on a later React call.
				_tasks.Add(Refresh1Time);
				break;
			
			case MinimonList.Zombo:
				Scoreboard.instance.minimonComboShield = 20;
				break;
			case MinimonList.Combicon:
				Scoreboard.instance.minimonComboShield = 30;
				_tasks.Add(Start5Combo);
				break;
			case MinimonList.Mizubi:
				Scoreboard.instance.minimonComboShield = 40;
				_tasks.Add(Start10Combo);
				// Mizubi queues the start combo before the stopwatch, so minimonCombo is set one
				// React call before Time1Pause edits the board.
				_tasks.Add(Time1Pause);
				break;
			case MinimonList.Leonard:
				_passives.Add(new MinimonHyper3Inserter(3, MinimonState.LeadMinimon));
				break;
			case MinimonList.Jessica:
				_passives.Add(new MinimonItemInserter(1, MinimonState.LeadMinimon));
				_tasks.Add(LastMakeCandy2);
				Scoreboard.instance.minimonLastMakeLeader = true;
				break;
			case MinimonList.Boss:
				_passives.Add(new MinimonItemInserter(2, MinimonState.LeadMinimon));
				_tasks.Add(LastMakeCandy3);
				Scoreboard.instance.minimonLastMakeLeader = true;
				break;
			case MinimonList.EggMon:
				Scoreboard.instance.minimonComboShield = 30;
				PlusTime(3.0f);
				_tasks.Add(LastMakeCandy2);
				Scoreboard.instance.minimonLastMakeLeader = true;
				// EggMon adds both a task and a passive; the passive waits until both the
				// LastMakeCandy2 task and InsertPassives have run.
				_passives.Add(new MinimonItemInserter(2, MinimonState.LeadMinimon));
				break;
			case MinimonList.DoruDoru:
				Scoreboard.instance.minimonComboShield = 30;
				PlusTime(3.0f);
				_tasks.Add(LastMakeCandy2);
				Scoreboard.instance.minimonLastMakeLeader = true;
				break;
			
			case MinimonList.Trony:
				Scoreboard.instance.minimonComboShield = 30;
				_passives.Add(new MinimonItemInserter(2, MinimonState.LeadMinimon));
				break;
			case MinimonList.Shakiri:
				// CandyBar6 is a task, and when it runs it adds a CandyBarInserter to _passives;
				// that passive still reaches the stage because InsertPassives sits after it in
				// _tasks.
				_tasks.Add(CandyBar6);
				_passives.Add(new MinimonItemInserter(2, MinimonState.LeadMinimon));
				BrownBonusScore(0.3f);
				Scoreboard.instance.StartFever = true;
				break;
			case MinimonList.Takomon:
				_tasks.Add(CandyBar6);
				_passives.Add(new MinimonItemInserter(2, MinimonState.LeadMinimon));
				Scoreboard.instance.StartFever = true;
				break;
			case MinimonList.ZariKani:
				// CandyBar7 runs as a task, so the fever gauge changes and chargeStep setting
				// happen after start, not during construction.
				_tasks.Add(CandyBar7);
				_passives.Add(new MinimonItemInserter(1, MinimonState.LeadMinimon));
				break;
			case MinimonList.Daerong:
				_tasks.Add(CandyBar7);
				break;
			
			case MinimonList.RedDragon:
				PlusTime(3.0f);
				_passives.Add(new MinimonHyperInserter(5, MinimonState.LeadMinimon));
				HyperBonusScore(0.5f);
				_tasks.Add(Refresh1Time);
				break;
			case MinimonList.BlueDragon:
				PlusTime(3.0f);
				_passives.Add(new MinimonHyperInserter(5, MinimonState.LeadMinimon));
				_tasks.Add(Refresh1Time);
				break;
			case MinimonList.GreenDragon:
				PlusTime(3.0f);
				_passives.Add(new MinimonHyperInserter(5, MinimonState.LeadMinimon));
				break;
			case MinimonList.Mankenchi:
				_passives.Add(new MinimonHyperInserter(5, MinimonState.LeadMinimon));
				break;
			
			case MinimonList.MegaSally:
				// SallyBonusScore routes to AddBonusScore with Jewel.Category.Yellow.
				SallyBonusScore(0.5f);
				Scoreboard.instance.minimonComboShield = 40;
				_passives.Add(new MinimonHyperInserter(5, MinimonState.LeadMinimon));
				_tasks.Add(Start10Combo);
				break;
			case MinimonList.SallyBee:
				SallyBonusScore(0.5f);
				_passives.Add(new MinimonHyperInserter(5, MinimonState.LeadMinimon));
				_tasks.Add(Start10Combo);
				break;
			case MinimonList.Bubbly:
				SallyBonusScore(0.5f);
				_passives.Add(new MinimonHyperInserter(5, MinimonState.LeadMinimon));
				break;
			case MinimonList.Vitolly:
				SallyBonusScore(0.5f);
				break;
			
			case MinimonList.Tsruri:
				// Queued rather than run, so s._ultraRainbowHyper is set on the stage only when
				// React reaches this task.
				_tasks.Add(UltraRainbowHyper);
				_passives.Add(new MinimonItemInserter(2, MinimonState.LeadMinimon));
				Scoreboard.instance.MinimonEasyCombo(10);
				Scoreboard.instance.StartFever = true;
				break;
			case MinimonList.Conppu:
				_passives.Add(new MinimonItemInserter(2, MinimonState.LeadMinimon));
				Scoreboard.instance.MinimonEasyCombo(10);
				_tasks.Add(LastMakeCandy3);
				Scoreboard.instance.minimonLastMakeLeader = true;
				break;
			case MinimonList.Ichorimi:
				_passives.Add(new MinimonItemInserter(2, MinimonState.LeadMinimon));
				Scoreboard.instance.MinimonEasyCombo(10);
				break;
			case MinimonList.Pampi:
				_passives.Add(new MinimonItemInserter(2, MinimonState.LeadMinimon));
				break;
			
			case MinimonList.Broween:
				_passives.Add(new MinimonItemInserter(2, MinimonState.LeadMinimon));
				_tasks.Add(LastMakeCandy3);
				Scoreboard.instance.minimonLastMakeLeader = true;
				BasicBonusScore(0.1f);
				_tasks.Add(Refresh1Time);
				break;
			case MinimonList.Bosstein:
				_tasks.Add(LastMakeCandy3);
				Scoreboard.instance.minimonLastMakeLeader = true;
				BasicBonusScore(0.1f);
				_tasks.Add(Refresh1Time);
				break;
			case MinimonList.Boniconi:
				_tasks.Add(LastMakeCandy3);
				Scoreboard.instance.minimonLastMakeLeader = true;
				_tasks.Add(Refresh1Time);
				break;
			case MinimonList.Sevilly:
				_tasks.Add(LastMakeCandy3);
				Scoreboard.instance.minimonLastMakeLeader = true;
				break;
			
			case MinimonList.Brummer:
				BrownBonusScore(0.5f);
				_passives.Add(new MinimonHyperInserter(5, MinimonState.LeadMinimon));
				PlusTime(3.0f);
				_passives.Add(new MinimonItemInserter(1, MinimonState.LeadMinimon));
				break;
			case MinimonList.Brosent:
				BrownBonusScore(0.5f);
				_passives.Add(new MinimonHyperInserter(5, MinimonState.LeadMinimon));
				PlusTime(3.0f);
				break;
			case MinimonList.Ballown:
				BrownBonusScore(0.5f);
				_passives.Add(new MinimonHyperInserter(5, MinimonState.LeadMinimon));
				break;
			case MinimonList.Croown:
				BrownBonusScore(0.5f);
				break;
			
			case MinimonList.Penvi:
				_tasks.Add(UltraRainbowHyper);
				_passives.Add(new MinimonItemInserter(2, MinimonState.LeadMinimon));
				_tasks.Add(Time1Pause);
				// Penvi passes 30 to MinimonEasyCombo, against the 10 most combo cases in this
				// switch use.
				Scoreboard.instance.MinimonEasyCombo(30);
				break;
			case MinimonList.Karu:
				_tasks.Add(UltraRainbowHyper);
				_passives.Add(new MinimonItemInserter(2, MinimonState.LeadMinimon));
				_tasks.Add(Time1Pause);
				break;
			case MinimonList.Hizumon:
				_passives.Add(new MinimonItemInserter(2, MinimonState.LeadMinimon));
				_tasks.Add(Time1Pause);
				break;
			case MinimonList.Roka:
				_passives.Add(new MinimonItemInserter(2, MinimonState.LeadMinimon));
				break;
			case MinimonList.SantaJames:
				_tasks.Add(LastMakeCandy3);
				Scoreboard.instance.minimonLastMakeLeader = true;
				HyperBonusScore(0.5f);
				_tasks.Add(Start10Combo);
				_tasks.Add(Refresh1Time);
				break;
			case MinimonList.Conix:
				_tasks.Add(LastMakeCandy3);
				Scoreboard.instance.minimonLastMakeLeader = true;
				HyperBonusScore(0.5f);
				_tasks.Add(Refresh1Time);
				break;
			case MinimonList.Jessicu:
				_tasks.Add(LastMakeCandy3);
				Scoreboard.instance.minimonLastMakeLeader = true;
				HyperBonusScore(0.5f);
				break;
			case MinimonList.Leonell:
				HyperBonusScore(0.5f);
				break;
			case MinimonList.Maneko:
				// Maneko sets fever, shield and the leader flag now; its CandyBar7 and
				// LastMakeCandy2 tasks follow on two later React calls.
				_tasks.Add(CandyBar7);
				_tasks.Add(LastMakeCandy2);
				Scoreboard.instance.minimonLastMakeLeader = true;
				Scoreboard.instance.StartFever = true;
				Scoreboard.instance.minimonComboShield = 40;
				break;
			case MinimonList.Mari:
				_tasks.Add(CandyBar7);
				_tasks.Add(LastMakeCandy2);
				Scoreboard.instance.minimonLastMakeLeader = true;
				Scoreboard.instance.minimonComboShield = 40;
				break;
			case MinimonList.Sprout:
				_tasks.Add(CandyBar7);
				_tasks.Add(LastMakeCandy2);
				Scoreboard.instance.minimonLastMakeLeader = true;
				break;
			case MinimonList.Moti:
				_tasks.Add(CandyBar7);
				break;
			
			case MinimonList.Aki:
				// LastMakeCandy4 adds 4 to minimonLastMake when it runs, against 3 for the
				// LastMakeCandy3 cases above.
				_tasks.Add(LastMakeCandy4);
				Scoreboard.instance.minimonLastMakeLeader = true;
				_passives.Add(new MinimonItemInserter(3, MinimonState.LeadMinimon));
				SallyBonusScore(0.5f);
				_tasks.Add(Time1Pause);
				break;
			case MinimonList.Mosika:
				_tasks.Add(LastMakeCandy4);
				Scoreboard.instance.minimonLastMakeLeader = true;
				_passives.Add(new MinimonItemInserter(3, MinimonState.LeadMinimon));
				SallyBonusScore(0.5f);
				break;
			case MinimonList.Dono:
				_tasks.Add(LastMakeCandy4);
				Scoreboard.instance.minimonLastMakeLeader = true;
				_passives.Add(new MinimonItemInserter(3, MinimonState.LeadMinimon));
				break;
			case MinimonList.Vani:
				_tasks.Add(LastMakeCandy4);
				Scoreboard.instance.minimonLastMakeLeader = true;
				break;
			
			case MinimonList.Korreto:
				_passives.Add(new MinimonHyperInserter(5, MinimonState.LeadMinimon));
				HyperBonusScore(0.5f);
				_tasks.Add(LastMakeCandy4);
				Scoreboard.instance.minimonLastMakeLeader = true;
				_tasks.Add(Refresh1Time);
				break;
			case MinimonList.Valentin:
				_passives.Add(new MinimonHyperInserter(5, MinimonState.LeadMinimon));
				HyperBonusScore(0.5f);
				_tasks.Add(LastMakeCandy4);
				Scoreboard.instance.minimonLastMakeLeader = true;
				break;
			case MinimonList.Hatto:
				_passives.Add(new MinimonHyperInserter(5, MinimonState.LeadMinimon));
				HyperBonusScore(0.5f);
				break;
			case MinimonList.Pappi:
				_passives.Add(new MinimonHyperInserter(5, MinimonState.LeadMinimon));
				break;
			
			case MinimonList.Kindy:
				_tasks.Add(CandyBar6);
				_tasks.Add(LastMakeCandy2);
				Scoreboard.instance.minimonLastMakeLeader = true;
				SallyBonusScore(0.5f);
				_tasks.Add(Time1Pause);
				Scoreboard.instance.StartFever = true;
				break;
			case MinimonList.Bobe:
				_tasks.Add(CandyBar6);
				SallyBonusScore(0.5f);
				_tasks.Add(Time1Pause);
				Scoreboard.instance.StartFever = true;
				break;
			case MinimonList.Loli:
				_tasks.Add(CandyBar6);
				SallyBonusScore(0.5f);
				_tasks.Add(Time1Pause);
				break;
			case MinimonList.Pake:
				_tasks.Add(CandyBar7);
				SallyBonusScore(0.5f);
				break;
			case MinimonList.Chupa:
				_tasks.Add(CandyBar7);
				break;
			
			case MinimonList.Jamesoom:
				_tasks.Add(UltraRainbowHyper);
				_tasks.Add(LastMakeCandy3);
				_passives.Add(new MinimonItemInserter(2, MinimonState.LeadMinimon));
				Scoreboard.instance.minimonLastMakeLeader = true;
				Scoreboard.instance.MinimonEasyCombo(10);
				Scoreboard.instance.StartFever = true;
				break;
			case MinimonList.Leonally:
				_tasks.Add(UltraRainbowHyper);
				_tasks.Add(LastMakeCandy3);
				Scoreboard.instance.minimonLastMakeLeader = true;
				Scoreboard.instance.MinimonEasyCombo(10);
				Scoreboard.instance.StartFever = true;
				break;
			case MinimonList.Jessiful:
				_tasks.Add(LastMakeCandy3);
				Scoreboard.instance.minimonLastMakeLeader = true;
				Scoreboard.instance.MinimonEasyCombo(10);
				Scoreboard.instance.StartFever = true;
				break;
			case MinimonList.Conimin:
				_tasks.Add(LastMakeCandy3);
				Scoreboard.instance.minimonLastMakeLeader = true;
				Scoreboard.instance.MinimonEasyCombo(10);
				break;
			case MinimonList.Moony:
				_tasks.Add(LastMakeCandy3);
				Scoreboard.instance.minimonLastMakeLeader = true;
				break;
			case MinimonList.EggMon5:
				// EggMon5 queues CandyBar7, Refresh1Time and LastMakeCandy4 in that order; the
				// item inserter with count 4 reaches the stage only after all three.
				_tasks.Add(CandyBar7);
				_tasks.Add(Refresh1Time);
				Scoreboard.instance.minimonComboShield = 30;
				_tasks.Add(LastMakeCandy4);
				Scoreboard.instance.minimonLastMakeLeader = true;
				_passives.Add(new MinimonItemInserter(4, MinimonState.LeadMinimon));
				break;
			case MinimonList.Shakiri5:
				_tasks.Add(Time1Pause);
				_tasks.Add(CandyBar6);
				_passives.Add(new MinimonItemInserter(2, MinimonState.LeadMinimon));
				BrownBonusScore(0.3f);
				Scoreboard.instance.StartFever = true;
				break;
			case MinimonList.MegaSally5:
				SallyBonusScore(0.5f);
				HyperBonusScore(0.5f);
				_passives.Add(new MinimonHyperInserter(5, MinimonState.LeadMinimon));
				_passives.Add(new MinimonItemInserter(2, MinimonState.LeadMinimon));
				// MegaSally5 raises both the Yellow and the hyper bonus by 0.5 and adds 5 to
				// minimonLastMake through its task.
				_tasks.Add(LastMakeCandy5);
				Scoreboard.instance.minimonLastMakeLeader = true;
				break;
			case MinimonList.Tsruri5:
				BasicBonusScore(0.2f);
				_tasks.Add(UltraRainbowHyper);
				_passives.Add(new MinimonItemInserter(2, MinimonState.LeadMinimon));
				Scoreboard.instance.MinimonEasyCombo(10);
				Scoreboard.instance.StartFever = true;
				break;
			case MinimonList.Broween5:
				_tasks.Add(UltraRainbowHyper);
				_passives.Add(new MinimonItemInserter(2, MinimonState.LeadMinimon));
				_tasks.Add(LastMakeCandy3);
				Scoreboard.instance.minimonLastMakeLeader = true;
				BasicBonusScore(0.1f);
				_tasks.Add(Refresh1Time);
				break;
			case MinimonList.Brummer5:
				_tasks.Add(LastMakeCandy5);
				Scoreboard.instance.minimonLastMakeLeader = true;
				BrownBonusScore(0.5f);
				_passives.Add(new MinimonHyperInserter(5, MinimonState.LeadMinimon));
				PlusTime(3.0f);
				_passives.Add(new MinimonItemInserter(3, MinimonState.LeadMinimon));
				break;
			case MinimonList.Penvi5:
				SallyBonusScore(0.5f);
				_tasks.Add(UltraRainbowHyper);
				_passives.Add(new MinimonItemInserter(2, MinimonState.LeadMinimon));
				_tasks.Add(Time1Pause);
				Scoreboard.instance.MinimonEasyCombo(30);
				break;
			case MinimonList.JameClaus5:
				BasicBonusScore(0.2f);
				_tasks.Add(LastMakeCandy4);
				Scoreboard.instance.minimonLastMakeLeader = true;
				HyperBonusScore(0.5f);
				_passives.Add(new MinimonItemInserter(5, MinimonState.LeadMinimon));
				_tasks.Add(Refresh1Time);
				break;
			case MinimonList.Maneko5:
				_passives.Add(new MinimonItemInserter(2, MinimonState.LeadMinimon));
				_tasks.Add(CandyBar7);
				_tasks.Add(LastMakeCandy2);
				Scoreboard.instance.minimonLastMakeLeader = true;
				Scoreboard.instance.StartFever = true;
				Scoreboard.instance.minimonComboShield = 40;
				break;
			
			case MinimonList.Aki5:
				HyperBonusScore(0.5f);
				_tasks.Add(LastMakeCandy4);
				Scoreboard.instance.minimonLastMakeLeader = true;
				_passives.Add(new MinimonItemInserter(5, MinimonState.LeadMinimon));
				SallyBonusScore(0.5f);
				_tasks.Add(Time1Pause);
				break;
			case MinimonList.Korreto5:
				SallyBonusScore(0.5f);
				_passives.Add(new MinimonHyperInserter(5, MinimonState.LeadMinimon));
				HyperBonusScore(0.5f);
				_tasks.Add(LastMakeCandy5);
				Scoreboard.instance.minimonLastMakeLeader = true;
				_passives.Add(new MinimonItemInserter(3, MinimonState.LeadMinimon));
				break;
			case MinimonList.Bobe5:
				PlusTime(3.0f);
				_tasks.Add(CandyBar6);
				SallyBonusScore(0.5f);
				_tasks.Add(Time1Pause);
				Scoreboard.instance.StartFever = true;
				break;
			case MinimonList.Leonally5:
				_tasks.Add(UltraRainbowHyper);
				_tasks.Add(LastMakeCandy3);
				Scoreboard.instance.minimonLastMakeLeader = true;
				Scoreboard.instance.MinimonEasyCombo(10);
				Scoreboard.instance.StartFever = true;
				_tasks.Add(Refresh1Time);
				break;
			
			case MinimonList.Kindy4:
				_tasks.Add(CandyBar6);
				_tasks.Add(LastMakeCandy2);
				Scoreboard.instance.minimonLastMakeLeader = true;
				_tasks.Add(Time1Pause);
				Scoreboard.instance.StartFever = true;
				break;
			case MinimonList.Jamesoom4:
				_tasks.Add(UltraRainbowHyper);
				_tasks.Add(LastMakeCandy3);
				Scoreboard.instance.minimonLastMakeLeader = true;
				_passives.Add(new MinimonItemInserter(2, MinimonState.LeadMinimon));
				Scoreboard.instance.StartFever = true;
				break;
			case MinimonList.TyraMoons5:
				_tasks.Add(LastMakeCandy5);
				Scoreboard.instance.minimonLastMakeLeader = true;
				_passives.Add(new MinimonHyperInserter(5, MinimonState.LeadMinimon));
				HyperBonusScore(0.5f);
				BrownBonusScore(0.5f);
				_passives.Add(new MinimonItemInserter(3, MinimonState.LeadMinimon));
				break;
			case MinimonList.TyraMoons4:
				_tasks.Add(LastMakeCandy5);
				Scoreboard.instance.minimonLastMakeLeader = true;
				_passives.Add(new MinimonHyperInserter(5, MinimonState.LeadMinimon));
				HyperBonusScore(0.5f);
				BrownBonusScore(0.5f);
				break;
			case MinimonList.Conysaurus:
				_tasks.Add(LastMakeCandy5);
				Scoreboard.instance.minimonLastMakeLeader = true;
				_passives.Add(new MinimonHyperInserter(5, MinimonState.LeadMinimon));
				HyperBonusScore(0.5f);
				break;
			case MinimonList.Leonodon:
				_tasks.Add(LastMakeCandy5);
				Scoreboard.instance.minimonLastMakeLeader = true;
				_passives.Add(new MinimonHyperInserter(5, MinimonState.LeadMinimon));
				break;
			case MinimonList.UltraBoss:
				_tasks.Add(LastMakeCandy5);
				Scoreboard.instance.minimonLastMakeLeader = true;
				break;
			
			case MinimonList.Komahimon5:
				_tasks.Add(CandyBar6);
				_passives.Add(new MinimonHyperInserter(5, MinimonState.LeadMinimon));
				_passives.Add(new MinimonItemInserter(2, MinimonState.LeadMinimon));
				Scoreboard.instance.MinimonEasyCombo(10);
				_tasks.Add(Time1Pause);
				break;
			case MinimonList.Komahimon4:
				_tasks.Add(CandyBar6);
				_passives.Add(new MinimonItemInserter(2, MinimonState.LeadMinimon));
				Scoreboard.instance.MinimonEasyCombo(10);
				_tasks.Add(Time1Pause);
				break;
			case MinimonList.Kawappa:
				_tasks.Add(CandyBar6);
				_passives.Add(new MinimonItemInserter(2, MinimonState.LeadMinimon));
				Scoreboard.instance.MinimonEasyCombo(10);
				break;
			case MinimonList.Shishikoma:
				_tasks.Add(CandyBar6);
				_passives.Add(new MinimonItemInserter(2, MinimonState.LeadMinimon));
				break;
			case MinimonList.Kasabake:
				_tasks.Add(CandyBar6);
				break;
			
			case MinimonList.Peterown5:
				BrownBonusScore(0.5f);
				_tasks.Add(LastMakeCandy5);
				Scoreboard.instance.minimonLastMakeLeader = true;
				_passives.Add(new MinimonHyperInserter(5, MinimonState.LeadMinimon));
				HyperBonusScore(0.5f);
				_passives.Add(new MinimonItemInserter(3, MinimonState.LeadMinimon));
				break;
			case MinimonList.Peterown4:
				BrownBonusScore(0.5f);
				_tasks.Add(LastMakeCandy5);
				Scoreboard.instance.minimonLastMakeLeader = true;
				_passives.Add(new MinimonHyperInserter(5, MinimonState.LeadMinimon));
				HyperBonusScore(0.5f);
				break;
			case MinimonList.Conilly:
				_tasks.Add(LastMakeCandy5);
				Scoreboard.instance.minimonLastMakeLeader = true;
				_passives.Add(new MinimonHyperInserter(5, MinimonState.LeadMinimon));
				HyperBonusScore(0.5f);
				break;
			case MinimonList.Merssica:
				_tasks.Add(LastMakeCandy5);
				Scoreboard.instance.minimonLastMakeLeader = true;
				_passives.Add(new MinimonHyperInserter(5, MinimonState.LeadMinimon));
				break;
			case MinimonList.Leocchio:
				_tasks.Add(LastMakeCandy5);
				Scoreboard.instance.minimonLastMakeLeader = true;
				break;
			
			case MinimonList.Swimoon5:
				_tasks.Add(CandyBar6);
				_passives.Add(new MinimonItemInserter(2, MinimonState.LeadMinimon));
				HyperBonusScore(0.3f);
				_tasks.Add(Refresh1Time);
				Scoreboard.instance.StartFever = true;
				break;
			case MinimonList.Swimoon4:
				_tasks.Add(CandyBar6);
				_passives.Add(new MinimonItemInserter(2, MinimonState.LeadMinimon));
				HyperBonusScore(0.3f);
				_tasks.Add(Refresh1Time);
				break;
			case MinimonList.Conytion:
				_tasks.Add(CandyBar6);
				HyperBonusScore(0.3f);
				_tasks.Add(Refresh1Time);
				break;
			case MinimonList.Leonarf:
				_tasks.Add(CandyBar6);
				HyperBonusScore(0.3f);
				break;
			case MinimonList.Ressica:
				_tasks.Add(CandyBar6);
				break;
				
			case MinimonList.NatsuuShika5:
				_passives.Add(new MinimonItemInserter(5, MinimonState.LeadMinimon));
				HyperBonusScore(0.5f);
				_tasks.Add(CandyBar7);
				PlusTime(3.0f);
				Scoreboard.instance.StartFever = true;
				break;
			case MinimonList.NatsuuShika4:
				_passives.Add(new MinimonItemInserter(5, MinimonState.LeadMinimon));
				HyperBonusScore(0.5f);
				_tasks.Add(CandyBar7);
				PlusTime(3.0f);
				break;
			case MinimonList.NatsuBoss:
				_passives.Add(new MinimonItemInserter(5, MinimonState.LeadMinimon));
				HyperBonusScore(0.5f);
				PlusTime(3.0f);
				break;
			case MinimonList.CoNatsu:
				_passives.Add(new MinimonItemInserter(3, MinimonState.LeadMinimon));
				HyperBonusScore(0.3f);
				break;
			
			case MinimonList.JameNatsu:
				_passives.Add(new MinimonItemInserter(3, MinimonState.LeadMinimon));
				break;
			case MinimonList.DonaSally5:
				_tasks.Add(UltraRainbowHyper);
				_passives.Add(new MinimonHyperInserter(3, MinimonState.LeadMinimon));
				SallyBonusScore(0.5f);
				_passives.Add(new MinimonItemInserter(3, MinimonState.LeadMinimon));
				Scoreboard.instance.MinimonEasyCombo(10);
				break;
			case MinimonList.DonaSally4:
				_tasks.Add(UltraRainbowHyper);
				SallyBonusScore(0.5f);
				_passives.Add(new MinimonItemInserter(3, MinimonState.LeadMinimon));
				Scoreboard.instance.MinimonEasyCombo(10);
				break;
			case MinimonList.Farbro:
				_tasks.Add(UltraRainbowHyper);
				_passives.Add(new MinimonItemInserter(3, MinimonState.LeadMinimon));
				Scoreboard.instance.MinimonEasyCombo(10);
				break;
			case MinimonList.FoolMoon:
				_tasks.Add(UltraRainbowHyper);
				_passives.Add(new MinimonItemInserter(2, MinimonState.LeadMinimon));
				break;
			case MinimonList.Conytumn:
				_passives.Add(new MinimonItemInserter(2, MinimonState.LeadMinimon));
				break;
			
			case MinimonList.Magibro5:
				// Magibro5 uses 7 for its hyper inserter and 0.7 for both the Brown and the hyper
				// bonus, where Magibro4 below uses 5 and 0.5.
				_passives.Add(new MinimonHyperInserter(7, MinimonState.LeadMinimon));
				BrownBonusScore(0.7f);
				HyperBonusScore(0.7f);
				_tasks.Add(CandyBar7);
				_tasks.Add(Refresh1Time);
				break;
			case MinimonList.Magibro4:
				_passives.Add(new MinimonHyperInserter(5, MinimonState.LeadMinimon));
				BrownBonusScore(0.5f);
				HyperBonusScore(0.5f);
				_tasks.Add(Refresh1Time);
				break;
			case MinimonList.Jamesula:
				_passives.Add(new MinimonHyperInserter(5, MinimonState.LeadMinimon));
				HyperBonusScore(0.5f);
				_tasks.Add(Refresh1Time);
				break;
			case MinimonList.GhostSally:
				_passives.Add(new MinimonHyperInserter(3, MinimonState.LeadMinimon));
				HyperBonusScore(0.3f);
				break;
			case MinimonList.Pompukin:
				HyperBonusScore(0.2f);
				break;
			
			case MinimonList.PartiBro5:
				_tasks.Add(CandyBar6);
				_passives.Add(new MinimonItemInserter(3, MinimonState.LeadMinimon));
				_passives.Add(new MinimonHyperInserter(3, MinimonState.LeadMinimon));
				BrownBonusScore(0.3f);
				
				Scoreboard.instance.StartFever = true;
				break;
			case MinimonList.PartiBro4:
				_tasks.Add(CandyBar6);
				_passives.Add(new MinimonItemInserter(2, MinimonState.LeadMinimon));
				_passives.Add(new MinimonHyperInserter(2, MinimonState.LeadMinimon));
				BrownBonusScore(0.2f);
				break;
			case MinimonList.Conissiere:
				_tasks.Add(CandyBar6);
				_passives.Add(new MinimonItemInserter(2, MinimonState.LeadMinimon));
				BrownBonusScore(0.2f);
				break;
			case MinimonList.Giftimoon:
				_passives.Add(new MinimonItemInserter(2, MinimonState.LeadMinimon));
				BrownBonusScore(0.2f);
				break;
			case MinimonList.Brownee:
				BrownBonusScore(0.2f);
				break;
				
			case MinimonList.Conicess5:
				_tasks.Add(LastMakeCandy5);
				Scoreboard.instance.minimonLastMakeLeader = true;
				
				// Conicess5 adds 5.0 to minimonPlusTime, where Conicess4 adds 3.0.
				_passives.Add(new MinimonItemInserter(7, MinimonState.LeadMinimon));
				HyperBonusScore(0.7f);
				PlusTime(5.0f);
				Scoreboard.instance.minimonComboShield = 30;
				break;
			case MinimonList.Conicess4:
				_tasks.Add(LastMakeCandy5);
				Scoreboard.instance.minimonLastMakeLeader = true;
				
				_passives.Add(new MinimonItemInserter(5, MinimonState.LeadMinimon));
				HyperBonusScore(0.5f);
				PlusTime(3.0f);
				break;
			case MinimonList.Unclefairy:
				_tasks.Add(LastMakeCandy3);
				Scoreboard.instance.minimonLastMakeLeader = true;
				
				HyperBonusScore(0.5f);
				PlusTime(3.0f);
				break;
			case MinimonList.Leorince:
				_tasks.Add(LastMakeCandy3);
				Scoreboard.instance.minimonLastMakeLeader = true;
				
				PlusTime(3.0f);
				break;
			case MinimonList.Lolliheel:
				_tasks.Add(LastMakeCandy2);
				Scoreboard.instance.minimonLastMakeLeader = true;
				break;
			
			case MinimonList.SantaBoss5:
				_tasks.Add(UltraRainbowHyper);
				_tasks.Add(LastMakeCandy5);
				Scoreboard.instance.minimonLastMakeLeader = true;
				
				_passives.Add(new MinimonItemInserter(5, MinimonState.LeadMinimon));
				_passives.Add(new MinimonHyperInserter(5, MinimonState.LeadMinimon));
				_tasks.Add(Refresh1Time);
				break;
			case MinimonList.SantaBoss4:
				_tasks.Add(LastMakeCandy3);
				Scoreboard.instance.minimonLastMakeLeader = true;
				
				_passives.Add(new MinimonItemInserter(3, MinimonState.LeadMinimon));
				_passives.Add(new MinimonHyperInserter(3, MinimonState.LeadMinimon));
				_tasks.Add(Refresh1Time);
				break;
			
			
			case MinimonList.RednoseSally:
				_passives.Add(new MinimonItemInserter(3, MinimonState.LeadMinimon));
				_passives.Add(new MinimonHyperInserter(3, MinimonState.LeadMinimon));
				_tasks.Add(Refresh1Time);
				break;
			case MinimonList.Snowmoon:
				_passives.Add(new MinimonItemInserter(2, MinimonState.LeadMinimon));
				_tasks.Add(Refresh1Time);
				break;
			case MinimonList.XmasTree:
				_passives.Add(new MinimonItemInserter(1, MinimonState.LeadMinimon));
				break;
			
			case MinimonList.RedWukong5:
				// RedWukong5 passes 1.0 to both bonus calls, and 7 to its hyper inserter.
				HyperBonusScore(1.0f);
				BrownBonusScore(1.0f);
				_passives.Add(new MinimonHyperInserter(7, MinimonState.LeadMinimon));
				Scoreboard.instance.MinimonEasyCombo(20);
				Scoreboard.instance.StartFever = true;
				break;
			case MinimonList.RedWukong4:
				BrownBonusScore(0.7f);
				_passives.Add(new MinimonHyperInserter(5, MinimonState.LeadMinimon));
				Scoreboard.instance.MinimonEasyCombo(10);
				Scoreboard.instance.StartFever = true;
				break;
			case MinimonList.MonkJames:
				HyperBonusScore(0.5f);
				_passives.Add(new MinimonHyperInserter(3, MinimonState.LeadMinimon));
				Scoreboard.instance.StartFever = true;
				break;
			case MinimonList.UncleEaters:
				_passives.Add(new MinimonHyperInserter(2, MinimonState.LeadMinimon));
				Scoreboard.instance.MinimonEasyCombo(10);
				break;
			case MinimonList.Leonartle:
				Scoreboard.instance.StartFever = true;
				break;
				
			case MinimonList.WinterJesiica5:
				// From here on, cases call the public helper methods, which queue the same things
				// as the inline calls above: ModifyCreateCandyBlockCombo(7) queues CandyBar7, and
				// TimePause(1) queues Time1Pause.
				ModifyCreateCandyBlockCombo(7);
				CreateItemBlock(3, MinimonState.LeadMinimon);
				BasicBonusScore(0.2f);
				CreateHyperBlock(3, MinimonState.LeadMinimon);
				TimePause(1);
				break;
			case MinimonList.WinterJesiica4:
				ModifyCreateCandyBlockCombo(7);
				BasicBonusScore(0.15f);
				CreateHyperBlock(2, MinimonState.LeadMinimon);
				TimePause(1);
				break;
			case MinimonList.SnowFoxi:
				BasicBonusScore(0.1f);
				CreateHyperBlock(2, MinimonState.LeadMinimon);
				TimePause(1);
				break;
			case MinimonList.SnowBunny:
				CreateHyperBlock(2, MinimonState.LeadMinimon);
				TimePause(1);
				break;
			case MinimonList.Crystal:
				TimePause(1);
				break;
				
			case MinimonList.LovelyCony5:
				// ModifyBrownBonusScore only forwards to BrownBonusScore, so this is
				// AddBonusScore(Brown, 2.0).
				ModifyBrownBonusScore(2.0f);
				CreateHyperBlock(5, MinimonState.LeadMinimon);
				PlusTime(5.0f);
				// PreventComboMiss assigns minimonComboShield, so this equals writing
				// minimonComboShield = 30 inline.
				PreventComboMiss(30);
				// RefreshAllBlock queues one Refresh1Time task whatever number is passed.
				RefreshAllBlock(0);
				break;
			case MinimonList.LovelyCony4:
				ModifyBrownBonusScore(1.0f);
				CreateHyperBlock(3, MinimonState.LeadMinimon);
				PreventComboMiss(20);
				RefreshAllBlock(0);
				break;
			
			case MinimonList.SadMoon:
				CreateHyperBlock(3, MinimonState.LeadMinimon);
				PreventComboMiss(20);
				RefreshAllBlock(0);
				break;
			case MinimonList.Angelicacao:
				CreateHyperBlock(2, MinimonState.LeadMinimon);
				PreventComboMiss(10);
				break;
			case MinimonList.HeartChoco:
				CreateHyperBlock(2, MinimonState.LeadMinimon);
				break;
			
			case MinimonList.SugarBrown5:
				// LastMakeCandy(5, LeadMinimon) queues LastMakeCandy5 and sets
				// minimonLastMakeLeader to true in one call.
				LastMakeCandy(5, MinimonState.LeadMinimon);
				// CreateCandyBlock adds a MinimonHyper3Inserter with this count.
				CreateCandyBlock(5, MinimonState.LeadMinimon);
				// ModifyHyperBlockBonusScore forwards to HyperBonusScore, so this is
				// AddHyperBonus(0.5).
				ModifyHyperBlockBonusScore(0.5f);
				Scoreboard.instance.MinimonEasyCombo(20);
				// Sets Scoreboard.instance.StartFever = true at construction time.
				StartFever();
				break;
			case MinimonList.SugarBrown4:
				LastMakeCandy(4, MinimonState.LeadMinimon);
				CreateCandyBlock(4, MinimonState.LeadMinimon);
				Scoreboard.instance.MinimonEasyCombo(20);
				StartFever();
				break;
			case MinimonList.ParttimeJessi:
				LastMakeCandy(3, MinimonState.LeadMinimon);
				CreateCandyBlock(3, MinimonState.LeadMinimon);
				Scoreboard.instance.MinimonEasyCombo(20);
				break;
			case MinimonList.Angelolli:
				CreateCandyBlock(2, MinimonState.LeadMinimon);
				Scoreboard.instance.MinimonEasyCombo(20);
				break;
			case MinimonList.Candypop:
				Scoreboard.instance.MinimonEasyCombo(20);
				break;
			
			case MinimonList.PinkybeeSally5:
				ModifyCreateCandyBlockCombo(7);
				ModifySallyBonusScore(0.7f);
				CreateItemBlock(3, MinimonState.LeadMinimon);
				StartFever();
				// ModifyStartComboCount(7) queues Start7Combo; only 5, 7 and 10 queue anything.
				ModifyStartComboCount(7);
				break;
			case MinimonList.PinkybeeSally4:
				ModifyCreateCandyBlockCombo(7);
				ModifySallyBonusScore(0.3f);
				StartFever();
				ModifyStartComboCount(5);
				break;
			case MinimonList.FlowerBro:
				CreateItemBlock(5, MinimonState.LeadMinimon);
				StartFever();
				ModifyStartComboCount(5);
				break;
			case MinimonList.DandyBoss:
				CreateItemBlock(3, MinimonState.LeadMinimon);
				StartFever();
				break;
			case MinimonList.CherryBlossom:
				StartFever();
				break;
			case MinimonList.DelMoont5:
				CreateHyperBlock(5, MinimonState.LeadMinimon);
				CreateCandyBlock(5, MinimonState.LeadMinimon);
				CreateItemBlock(5, MinimonState.LeadMinimon);
				PreventComboMiss(30);
				TimePause(1);
				break;
			case MinimonList.DelMoont4:
				CreateHyperBlock(4, MinimonState.LeadMinimon);
				CreateCandyBlock(4, MinimonState.LeadMinimon);
				CreateItemBlock(4, MinimonState.LeadMinimon);
				PreventComboMiss(15);
				break;
			case MinimonList.Oranshica:
				CreateHyperBlock(3, MinimonState.LeadMinimon);
				CreateCandyBlock(3, MinimonState.LeadMinimon);
				CreateItemBlock(3, MinimonState.LeadMinimon);
				break;
			case MinimonList.Fashionking:
				CreateCandyBlock(2, MinimonState.LeadMinimon);
				TimePause(1);
				break;
			case MinimonList.Orange100:
				PreventComboMiss(10);
				break;
			case MinimonList.JessicaSith5:
				ModifyHyperBlockBonusScore(1.3f);
				CreateHyperBlock(3, MinimonState.LeadMinimon);
				BasicBonusScore(0.3f);
				CreateItemBlock(3, MinimonState.LeadMinimon);
				Scoreboard.instance.MinimonEasyCombo(30);
				break;
			case MinimonList.JessicaSith4:
				ModifyHyperBlockBonusScore(0.8f);
				CreateHyperBlock(2, MinimonState.LeadMinimon);
				BasicBonusScore(0.2f);
				Scoreboard.instance.MinimonEasyCombo(20);
				break;
			case MinimonList.Edward:
				ModifyHyperBlockBonusScore(0.5f);
				CreateHyperBlock(2, MinimonState.LeadMinimon);
				BasicBonusScore(0.1f);
				break;
			case MinimonList.ChildishBoss:
				CreateHyperBlock(2, MinimonState.LeadMinimon);
				BasicBonusScore(0.1f);
				break;
			case MinimonList.LuckyClover:
				CreateItemBlock(2, MinimonState.LeadMinimon);
				break;
			
			case MinimonList.RosyCony4:
				// Color splash and color change are passives tagged with the lead state; the Pink
				// bonus in between goes straight to Scoreboard.AddBonusScore.
				CreateColorSplashBlock(Jewel.Category.Pink, 3, MinimonState.LeadMinimon);
				ModifyHyperBlockBonusScore(0.5f);
				BlockBonusScore(Jewel.Category.Pink, 0.5f, MinimonState.LeadMinimon);
				// Queues a MinimonColorChangeInserter for Pink with count 5; like the other
				// passives, it reaches the stage through InsertPassives.
				ChangeColorBlock(Jewel.Category.Pink, 5, MinimonState.LeadMinimon);
				break;
			case MinimonList.RosyCony5:
				CreateColorSplashBlock(Jewel.Category.Pink, 5, MinimonState.LeadMinimon);
				ModifyHyperBlockBonusScore(1.0f);
				BlockBonusScore(Jewel.Category.Pink, 1.0f, MinimonState.LeadMinimon);
				ChangeColorBlock(Jewel.Category.Pink, 10, MinimonState.LeadMinimon);
				StartFever();
				break;
			case MinimonList.RomanticBrown:
				CreateColorSplashBlock(Jewel.Category.Brown, 3, MinimonState.LeadMinimon);
				ChangeColorBlock(Jewel.Category.Brown, 5, MinimonState.LeadMinimon);
				StartFever();
				break;
			case MinimonList.RoseSallivery:
				BlockBonusScore(Jewel.Category.Yellow, 0.2f, MinimonState.LeadMinimon);
				StartFever();
				break;
			case MinimonList.RosesBouquet:
				StartFever();
				break;
			
			case MinimonList.JamesLenon4:
				CreateColorSplashBlock(Jewel.Category.White, 3, MinimonState.LeadMinimon);
				LastMakeCandy(3, MinimonState.LeadMinimon);
				BlockBonusScore(Jewel.Category.White, 0.7f, MinimonState.LeadMinimon);
				ChangeColorBlock(Jewel.Category.White, 7, MinimonState.LeadMinimon);
				break;
			case MinimonList.JamesLenon5:
				CreateColorSplashBlock(Jewel.Category.White, 5, MinimonState.LeadMinimon);
				LastMakeCandy(5, MinimonState.LeadMinimon);
				BlockBonusScore(Jewel.Category.White, 2.0f, MinimonState.LeadMinimon);
				ChangeColorBlock(Jewel.Category.White, 15, MinimonState.LeadMinimon);
				RefreshAllBlock(0);
				break;
			case MinimonList.UncleDrummer:
				CreateColorSplashBlock(Jewel.Category.White, 2, MinimonState.LeadMinimon);
				BlockBonusScore(Jewel.Category.White, 0.4f, MinimonState.LeadMinimon);
				RefreshAllBlock(0);
				break;
			case MinimonList.Moonitar:
				CreateColorSplashBlock(Jewel.Category.White, 2, MinimonState.LeadMinimon);
				BlockBonusScore(Jewel.Category.White, 0.2f, MinimonState.LeadMinimon);
				break;
			case MinimonList.MelodiBrown:
				RefreshAllBlock(0);
				break;
			
			case MinimonList.CowboyBrown5:
				CreateColorSplashBlock(Jewel.Category.Brown, 5, MinimonState.LeadMinimon);
				// RefreshColorSplash(Brown) queues RefreshBrownColorSplash1Time, which places a
				// refresh item carrying the Brown category.
				RefreshColorSplash(Jewel.Category.Brown);
				ModifyBrownBonusScore(1.5f);
				ModifyHyperBlockBonusScore(1.2f);
				CreateHyperBlock(5, MinimonState.LeadMinimon);
				break;
			case MinimonList.CowboyBrown4:
				CreateColorSplashBlock(Jewel.Category.Brown, 3, MinimonState.LeadMinimon);
				RefreshColorSplash(Jewel.Category.Brown);
				BlockBonusScore(Jewel.Category.Brown, 0.7f, MinimonState.LeadMinimon);
				ModifyHyperBlockBonusScore(0.5f);
				break;
			case MinimonList.WeaverCony:
				RefreshColorSplash(Jewel.Category.Pink);
				ModifyHyperBlockBonusScore(0.3f);
				BlockBonusScore(Jewel.Category.Pink, 0.25f, MinimonState.LeadMinimon);
				break;
			case MinimonList.CowSally:
				RefreshColorSplash(Jewel.Category.Yellow);
				ChangeColorBlock(Jewel.Category.Yellow, 3, MinimonState.LeadMinimon);
				break;
			case MinimonList.Bamboo:
				CreateItemBlock(1, MinimonState.LeadMinimon);
				break;
			
			case MinimonList.NinetailedJessi5:
				CreateColorSplashBlock(Jewel.Category.Blue, 5, MinimonState.LeadMinimon);
				RefreshColorSplash(Jewel.Category.Blue);
				CreateCandyBlock(9, MinimonState.LeadMinimon);
				BlockBonusScore(Jewel.Category.Blue, 0.9f, MinimonState.LeadMinimon);
				PlusTime(5.0f);
				break;
			case MinimonList.NinetailedJessi4:
				CreateColorSplashBlock(Jewel.Category.Blue, 3, MinimonState.LeadMinimon);
				RefreshColorSplash(Jewel.Category.Blue);
				CreateCandyBlock(3, MinimonState.LeadMinimon);
				BlockBonusScore(Jewel.Category.Blue, 0.5f, MinimonState.LeadMinimon);
				break;
			case MinimonList.CrowMoon:
				RefreshColorSplash(Jewel.Category.White);
				CreateCandyBlock(2, MinimonState.LeadMinimon);
				BlockBonusScore(Jewel.Category.White, 0.2f, MinimonState.LeadMinimon);
				break;
			case MinimonList.VampireJames:
				RefreshColorSplash(Jewel.Category.Red);
				BlockBonusScore(Jewel.Category.Red, 0.15f, MinimonState.LeadMinimon);
				break;
			case MinimonList.GoblinBoss:
				BlockBonusScore(Jewel.Category.Red, 0.09999999f, MinimonState.LeadMinimon);
				break;
			
			// Two color splash inserters are stored, Red then Yellow, and InsertPassives adds them
			// to the stage in that same order.
			case MinimonList.Rio_De_Jessica5:
				CreateColorSplashBlock(Jewel.Category.Red, 4, MinimonState.LeadMinimon);
				CreateColorSplashBlock(Jewel.Category.Yellow, 2, MinimonState.LeadMinimon);
				// A Green refresh task alongside Red and Yellow splash passives; the color of the
				// refresh task is separate from those passives.
				RefreshColorSplash(Jewel.Category.Green);
				ModifyCreateCandyBlockCombo(7);
				CreateItemBlock(4, MinimonState.LeadMinimon);
				break;
			case MinimonList.Rio_De_Jessica4:
				CreateColorSplashBlock(Jewel.Category.Yellow, 2, MinimonState.LeadMinimon);
				RefreshColorSplash(Jewel.Category.Green);
				ModifyCreateCandyBlockCombo(7);
				CreateItemBlock(2, MinimonState.LeadMinimon);
				break;
			case MinimonList.CarnivalLeo:
				CreateColorSplashBlock(Jewel.Category.Green, 1, MinimonState.LeadMinimon);
				RefreshColorSplash(Jewel.Category.Green);
				CreateItemBlock(2, MinimonState.LeadMinimon);
				break;
			case MinimonList.SambaCony:
				CreateColorSplashBlock(Jewel.Category.Pink, 1, MinimonState.LeadMinimon);
				CreateItemBlock(1, MinimonState.LeadMinimon);
				break;
			case MinimonList.Maracas:
				CreateColorSplashBlock(Jewel.Category.Red, 1, MinimonState.LeadMinimon);
				break;
			
			case MinimonList.SallyMelon5:
				CreateColorSplashBlock(Jewel.Category.Yellow, 4, MinimonState.LeadMinimon);
				CreateColorSplashBlock(Jewel.Category.Green, 2, MinimonState.LeadMinimon);
				RefreshColorSplash(Jewel.Category.Yellow);
				ModifyHyperBlockBonusScore(1.5f);
				ChangeColorBlock(Jewel.Category.Green, 15, MinimonState.LeadMinimon);
				break;
			case MinimonList.SallyMelon4:
				CreateColorSplashBlock(Jewel.Category.Green, 2, MinimonState.LeadMinimon);
				RefreshColorSplash(Jewel.Category.Yellow);
				ModifyHyperBlockBonusScore(1.0f);
				ChangeColorBlock(Jewel.Category.Green, 7, MinimonState.LeadMinimon);
				break;
			case MinimonList.Lime:
				CreateColorSplashBlock(Jewel.Category.Green, 1, MinimonState.LeadMinimon);
				ModifyHyperBlockBonusScore(0.5f);
				ChangeColorBlock(Jewel.Category.Green, 3, MinimonState.LeadMinimon);
				break;
			case MinimonList.LycheeKing:
				ModifyHyperBlockBonusScore(0.3f);
				RefreshColorSplash(Jewel.Category.White);
				break;
			case MinimonList.BanaBana:
				RefreshColorSplash(Jewel.Category.Yellow);
				break;
			
			case MinimonList.BraveBrown5:
				CreateColorSplashBlock(Jewel.Category.Brown, 5, MinimonState.LeadMinimon);
				RefreshColorSplash(Jewel.Category.Brown);
				BlockBonusScore(Jewel.Category.Brown, 1.5f, MinimonState.LeadMinimon);
				ModifyHyperBlockBonusScore(1.5f);
				CreateHyperBlock(3, MinimonState.LeadMinimon);
				break;
			case MinimonList.BraveBrown4:
				CreateColorSplashBlock(Jewel.Category.Brown, 3, MinimonState.LeadMinimon);
				RefreshColorSplash(Jewel.Category.Brown);
				BlockBonusScore(Jewel.Category.Brown, 1.0f, MinimonState.LeadMinimon);
				CreateHyperBlock(3, MinimonState.LeadMinimon);
				break;
			case MinimonList.MagiCony:
				CreateColorSplashBlock(Jewel.Category.Pink, 2, MinimonState.LeadMinimon);
				RefreshColorSplash(Jewel.Category.Pink);
				CreateHyperBlock(2, MinimonState.LeadMinimon);
				break;
			case MinimonList.FighterJessi:
				CreateColorSplashBlock(Jewel.Category.Blue, 1, MinimonState.LeadMinimon);
				RefreshColorSplash(Jewel.Category.Blue);
				break;
			case MinimonList.EdwardKing:
				CreateColorSplashBlock(Jewel.Category.Green, 1, MinimonState.LeadMinimon);
				break;
			
			case MinimonList.AutumnLady5:
				// ModifyCreateCandyBlockCombo(6) queues CandyBar6; AutumnLady4 below passes 7 and
				// gets CandyBar7.
				ModifyCreateCandyBlockCombo(6);
				RefreshColorSplash(Jewel.Category.Pink);
				PreventComboMiss(15);
				ChangeColorBlock(Jewel.Category.Pink, 15, MinimonState.LeadMinimon);
				Scoreboard.instance.MinimonEasyCombo(15);
				break;
			case MinimonList.AutumnLady4:
				ModifyCreateCandyBlockCombo(7);
				RefreshColorSplash(Jewel.Category.Pink);
				
				ChangeColorBlock(Jewel.Category.Pink, 10, MinimonState.LeadMinimon);
				Scoreboard.instance.MinimonEasyCombo(10);
				break;
			case MinimonList.WriterBrown:
				ModifyCreateCandyBlockCombo(7);
				RefreshColorSplash(Jewel.Category.Brown);
				ChangeColorBlock(Jewel.Category.Brown, 5, MinimonState.LeadMinimon);
				break;
			case MinimonList.RedDragonfly:
				RefreshColorSplash(Jewel.Category.Red);
				ChangeColorBlock(Jewel.Category.Red, 15, MinimonState.LeadMinimon);
				break;
			case MinimonList.Cosmos:
				ChangeColorBlock(Jewel.Category.Pink, 10, MinimonState.LeadMinimon);
				break;
			
			case MinimonList.MoonRun5:
				CreateColorSplashBlock(Jewel.Category.White, 5, MinimonState.LeadMinimon);
				RefreshColorSplash(Jewel.Category.White);
				BlockBonusScore(Jewel.Category.White, 1.5f, MinimonState.LeadMinimon);
				ModifyHyperBlockBonusScore(1.5f);
				CreateHyperBlock(3, MinimonState.LeadMinimon);
				break;
			case MinimonList.MoonRun4:
				CreateColorSplashBlock(Jewel.Category.White, 5, MinimonState.LeadMinimon);
				RefreshColorSplash(Jewel.Category.White);
				BlockBonusScore(Jewel.Category.White, 1.5f, MinimonState.LeadMinimon);
				CreateHyperBlock(3, MinimonState.LeadMinimon);
				break;
			case MinimonList.RefereeBoos:
				CreateColorSplashBlock(Jewel.Category.White, 2, MinimonState.LeadMinimon);
				RefreshColorSplash(Jewel.Category.White);
				CreateHyperBlock(2, MinimonState.LeadMinimon);
				break;
			case MinimonList.CheerSally:
				CreateColorSplashBlock(Jewel.Category.White, 1, MinimonState.LeadMinimon);
				RefreshColorSplash(Jewel.Category.Blue);
				break;
			case MinimonList.PomPom:
				CreateColorSplashBlock(Jewel.Category.White, 1, MinimonState.LeadMinimon);
				break;
			
			case MinimonList.CosJames5:
				CreateColorSplashBlock(Jewel.Category.Pink, 5, MinimonState.LeadMinimon);
				RefreshColorSplash(Jewel.Category.Pink);
				CreateCandyBlock(9, MinimonState.LeadMinimon);
				BlockBonusScore(Jewel.Category.Blue, 0.9f, MinimonState.LeadMinimon);
				PlusTime(5.0f);
				break;
			case MinimonList.CosJames4:
				CreateColorSplashBlock(Jewel.Category.Pink, 3, MinimonState.LeadMinimon);
				RefreshColorSplash(Jewel.Category.Pink);
				CreateCandyBlock(3, MinimonState.LeadMinimon);
				BlockBonusScore(Jewel.Category.Blue, 0.5f, MinimonState.LeadMinimon);
				break;
			case MinimonList.JessicaWoman:
				CreateColorSplashBlock(Jewel.Category.Pink, 1, MinimonState.LeadMinimon);
				CreateCandyBlock(2, MinimonState.LeadMinimon);
				BlockBonusScore(Jewel.Category.Blue, 0.2f, MinimonState.LeadMinimon);
				break;
			case MinimonList.SweetBat:
				CreateColorSplashBlock(Jewel.Category.Pink, 1, MinimonState.LeadMinimon);
				BlockBonusScore(Jewel.Category.Blue, 0.15f, MinimonState.LeadMinimon);
				break;
			case MinimonList.Jawbreaker:
				BlockBonusScore(Jewel.Category.Blue, 0.09999999f, MinimonState.LeadMinimon);
				break;
			
			case MinimonList.DemeterCony5:
				CreateColorSplashBlock(Jewel.Category.Green, 4, MinimonState.LeadMinimon);
				CreateColorSplashBlock(Jewel.Category.Brown, 2, MinimonState.LeadMinimon);
				RefreshColorSplash(Jewel.Category.Pink);
				BlockBonusScore(Jewel.Category.Pink, 1.5f, MinimonState.LeadMinimon);
				CreateItemBlock(4, MinimonState.LeadMinimon);
				break;
			case MinimonList.DemeterCony4:
				CreateColorSplashBlock(Jewel.Category.Green, 2, MinimonState.LeadMinimon);
				RefreshColorSplash(Jewel.Category.Pink);
				BlockBonusScore(Jewel.Category.Pink, 1.5f, MinimonState.LeadMinimon);
				CreateItemBlock(2, MinimonState.LeadMinimon);
				break;
			
			case MinimonList.HungryBrown:
				CreateColorSplashBlock(Jewel.Category.Brown, 1, MinimonState.LeadMinimon);
				RefreshColorSplash(Jewel.Category.Pink);
				CreateItemBlock(1, MinimonState.LeadMinimon);
				break;
			case MinimonList.GluttonLeonard:
				CreateColorSplashBlock(Jewel.Category.Green, 1, MinimonState.LeadMinimon);
				CreateItemBlock(1, MinimonState.LeadMinimon);
				break;
			case MinimonList.Wheat:
				CreateColorSplashBlock(Jewel.Category.Brown, 1, MinimonState.LeadMinimon);
				break;
			
			case MinimonList.KotatsuBrown5:
				CreateColorSplashBlock(Jewel.Category.Brown, 5, MinimonState.LeadMinimon);
				RefreshColorSplash(Jewel.Category.Brown);
				Scoreboard.instance.MinimonEasyCombo(17);
				ModifyBrownBonusScore(1.5f);
				PlusTime(7.0f);
				break;
			case MinimonList.KotatsuBrown4:
				CreateColorSplashBlock(Jewel.Category.Brown, 2, MinimonState.LeadMinimon);
				RefreshColorSplash(Jewel.Category.Brown);
				Scoreboard.instance.MinimonEasyCombo(17);
				ModifyBrownBonusScore(1.5f);
				break;
			case MinimonList.RoosterSally:
				CreateColorSplashBlock(Jewel.Category.Yellow, 1, MinimonState.LeadMinimon);
				RefreshColorSplash(Jewel.Category.Yellow);
				Scoreboard.instance.MinimonEasyCombo(10);
				break;
			case MinimonList.OrangeLeonard:
				CreateColorSplashBlock(Jewel.Category.Green, 1, MinimonState.LeadMinimon);
				Scoreboard.instance.MinimonEasyCombo(5);
				break;
			case MinimonList.NewYearMochi:
				CreateColorSplashBlock(Jewel.Category.White, 1, MinimonState.LeadMinimon);
				break;
			
			case MinimonList.CupidCony5:
				RefreshColorSplash(Jewel.Category.Pink);
				CreateHyperBlock(5, MinimonState.LeadMinimon);
				ModifyHyperBlockBonusScore(1.0f);
				ModifyStartComboCount(7);
				StartFever();
				break;
			case MinimonList.CupidCony4:
				RefreshColorSplash(Jewel.Category.Pink);
				CreateHyperBlock(3, MinimonState.LeadMinimon);
				ModifyHyperBlockBonusScore(1.0f);
				StartFever();
				break;
			case MinimonList.LoveJessica:
				RefreshColorSplash(Jewel.Category.Blue);
				CreateCandyBlock(2, MinimonState.LeadMinimon);
				StartFever();
				break;
			case MinimonList.HeartEdward:
				RefreshColorSplash(Jewel.Category.Green);
				StartFever();
				break;
			case MinimonList.LoveHeart:
				StartFever();
				break;
			
			case MinimonList.SteamMoon5:
				CreateColorSplashBlock(Jewel.Category.White, 5, MinimonState.LeadMinimon);
				RefreshColorSplash(Jewel.Category.White);
				BlockBonusScore(Jewel.Category.White, 1.5f, MinimonState.LeadMinimon);
				CreateHyperBlock(3, MinimonState.LeadMinimon);
				TimePause(1);
				break;
			case MinimonList.SteamMoon4:
				CreateColorSplashBlock(Jewel.Category.White, 2, MinimonState.LeadMinimon);
				RefreshColorSplash(Jewel.Category.White);
				BlockBonusScore(Jewel.Category.White, 1.0f, MinimonState.LeadMinimon);
				TimePause(1);
				break;
			case MinimonList.DrNostradamus:
				CreateColorSplashBlock(Jewel.Category.Blue, 1, MinimonState.LeadMinimon);
				RefreshColorSplash(Jewel.Category.Blue);
				TimePause(1);
				break;
			case MinimonList.FeudalCony:
				RefreshColorSplash(Jewel.Category.Pink);
				TimePause(1);
				break;
			case MinimonList.GearFace:
				TimePause(1);
				break;
			
			case MinimonList.EiffelBoss:
				CreateColorSplashBlock(Jewel.Category.White, 5, MinimonState.LeadMinimon);
				CreateHyperBlock(3, MinimonState.LeadMinimon);
				CreateItemBlock(3, MinimonState.LeadMinimon);
				BasicBonusScore(0.3f);
				Scoreboard.instance.MinimonEasyCombo(20);
				break;
			case MinimonList.SelfieBoss:
				CreateColorSplashBlock(Jewel.Category.White, 3, MinimonState.LeadMinimon);
				CreateHyperBlock(2, MinimonState.LeadMinimon);
				BasicBonusScore(0.2f);
				Scoreboard.instance.MinimonEasyCombo(15);
				break;
			case MinimonList.AlohaBoss:
				CreateHyperBlock(2, MinimonState.LeadMinimon);
				BasicBonusScore(0.09999999f);
				Scoreboard.instance.MinimonEasyCombo(10);
				break;
			case MinimonList.Browncase:
				CreateItemBlock(2, MinimonState.LeadMinimon);
				BasicBonusScore(0.09999999f);
				break;
			case MinimonList.PocketGuide:
				CreateItemBlock(2, MinimonState.LeadMinimon);
				break;
			
			case MinimonList.EcoCony5:
				CreateColorSplashBlock(Jewel.Category.Green, 5, MinimonState.LeadMinimon);
				RefreshColorSplash(Jewel.Category.Green);
				TimePause(1);
				CreateItemBlock(3, MinimonState.LeadMinimon);
				ChangeColorBlock(Jewel.Category.Green, 15, MinimonState.LeadMinimon);
				break;
			case MinimonList.EcoCony4:
				CreateColorSplashBlock(Jewel.Category.Green, 3, MinimonState.LeadMinimon);
				RefreshColorSplash(Jewel.Category.Green);
				TimePause(1);
				CreateItemBlock(1, MinimonState.LeadMinimon);
				break;
			case MinimonList.EcoBrown:
				CreateColorSplashBlock(Jewel.Category.Brown, 1, MinimonState.LeadMinimon);
				RefreshColorSplash(Jewel.Category.Brown);
				TimePause(1);
				break;
			case MinimonList.Edworld:
				CreateColorSplashBlock(Jewel.Category.Green, 1, MinimonState.LeadMinimon);
				TimePause(1);
				break;
			case MinimonList.HopiumSeed:
				TimePause(1);
				break;
			
			case MinimonList.PopStarBrown5:
				CreateColorSplashBlock(Jewel.Category.Brown, 5, MinimonState.LeadMinimon);
				RefreshColorSplash(Jewel.Category.Brown);
				ModifyCreateCandyBlockCombo(7);
				
				CreateItemBlock(3, MinimonState.LeadMinimon);
				Scoreboard.instance.MinimonEasyCombo(15);
				break;
			case MinimonList.PopStarBrown4:
				CreateColorSplashBlock(Jewel.Category.Brown, 3, MinimonState.LeadMinimon);
				RefreshColorSplash(Jewel.Category.Brown);
				CreateItemBlock(2, MinimonState.LeadMinimon);
				Scoreboard.instance.MinimonEasyCombo(10);
				break;
			case MinimonList.RedSally:
				CreateColorSplashBlock(Jewel.Category.Yellow, 1, MinimonState.LeadMinimon);
				ModifyCreateCandyBlockCombo(7);
				CreateItemBlock(1, MinimonState.LeadMinimon);
				break;
			case MinimonList.BlueSally:
				RefreshColorSplash(Jewel.Category.Yellow);
				ModifyCreateCandyBlockCombo(7);
				CreateItemBlock(1, MinimonState.LeadMinimon);
				break;
			case MinimonList.PopFanCony:
				CreateColorSplashBlock(Jewel.Category.Pink, 1, MinimonState.LeadMinimon);
				Scoreboard.instance.MinimonEasyCombo(10);
				break;
			case MinimonList.FansFunFan:
				Scoreboard.instance.MinimonEasyCombo(10);
				break;
			
			case MinimonList.Mooniverse5:
				// DoUltraRainbowHyper queues the same task that older cases add with
				// _tasks.Add(UltraRainbowHyper).
				DoUltraRainbowHyper();
				CreateHyperBlock(3, MinimonState.LeadMinimon);
				BlockBonusScore(Jewel.Category.White, 0.4f, MinimonState.LeadMinimon);
				CreateItemBlock(3, MinimonState.LeadMinimon);
				Scoreboard.instance.MinimonEasyCombo(5);
				break;
			case MinimonList.Mooniverse4:
				DoUltraRainbowHyper();
				BlockBonusScore(Jewel.Category.White, 0.4f, MinimonState.LeadMinimon);
				CreateItemBlock(3, MinimonState.LeadMinimon);
				Scoreboard.instance.MinimonEasyCombo(5);
				break;
			case MinimonList.Leonardaut:
				CreateColorSplashBlock(Jewel.Category.Green, 1, MinimonState.LeadMinimon);
				ModifyHyperBlockBonusScore(0.5f);
				ChangeColorBlock(Jewel.Category.Green, 3, MinimonState.LeadMinimon);
				break;
			case MinimonList.Martian:
				CreateColorSplashBlock(Jewel.Category.Green, 2, MinimonState.LeadMinimon);
				BlockBonusScore(Jewel.Category.Green, 0.2f, MinimonState.LeadMinimon);
				break;
			case MinimonList.Microsaucer:
				CreateColorSplashBlock(Jewel.Category.Red, 1, MinimonState.LeadMinimon);
				break;
			
			case MinimonList.BuoyantBrown5:
				CreateColorSplashBlock(Jewel.Category.Brown, 5, MinimonState.LeadMinimon);
				LastMakeCandy(5, MinimonState.LeadMinimon);
				CreateCandyBlock(5, MinimonState.LeadMinimon);
				PlusTime(5.0f);
				ModifyStartComboCount(5);
				break;
			case MinimonList.BuoyantBrown4:
				CreateColorSplashBlock(Jewel.Category.Brown, 3, MinimonState.LeadMinimon);
				LastMakeCandy(3, MinimonState.LeadMinimon);
				CreateCandyBlock(3, MinimonState.LeadMinimon);
				PlusTime(3.0f);
				break;
			case MinimonList.CakeBrown:
				CreateColorSplashBlock(Jewel.Category.Brown, 5, MinimonState.LeadMinimon);
				PlusTime(5.0f);
				CreateCandyBlock(5, MinimonState.LeadMinimon);
				ChangeColorBlock(Jewel.Category.Brown, 5, MinimonState.LeadMinimon);
				break;
			case MinimonList.CheeryCony:
				CreateColorSplashBlock(Jewel.Category.Pink, 2, MinimonState.LeadMinimon);
				LastMakeCandy(2, MinimonState.LeadMinimon);
				CreateCandyBlock(2, MinimonState.LeadMinimon);
				break;
			case MinimonList.SunshineSally:
				CreateColorSplashBlock(Jewel.Category.Yellow, 1, MinimonState.LeadMinimon);
				CreateCandyBlock(2, MinimonState.LeadMinimon);
				break;
			case MinimonList.HappyEdward:
				CreateColorSplashBlock(Jewel.Category.Green, 1, MinimonState.LeadMinimon);
				break;
			
			// SnowballBrwon5 mixes immediate effects (White bonus, fever) with a queued White
			// refresh task and two White passives.
			case MinimonList.SnowballBrwon5:
				CreateColorSplashBlock(Jewel.Category.White, 5, MinimonState.LeadMinimon);
				RefreshColorSplash(Jewel.Category.White);
				ChangeColorBlock(Jewel.Category.White, 15, MinimonState.LeadMinimon);
				BlockBonusScore(Jewel.Category.White, 1.0f, MinimonState.LeadMinimon);
				StartFever();
				break;
			case MinimonList.SnowballBrwon4:
				CreateColorSplashBlock(Jewel.Category.White, 3, MinimonState.LeadMinimon);
				ChangeColorBlock(Jewel.Category.White, 12, MinimonState.LeadMinimon);
				BlockBonusScore(Jewel.Category.White, 0.5f, MinimonState.LeadMinimon);
				StartFever();
				break;
			case MinimonList.SnowballCony:
				CreateColorSplashBlock(Jewel.Category.White, 1, MinimonState.LeadMinimon);
				ChangeColorBlock(Jewel.Category.White, 10, MinimonState.LeadMinimon);
				StartFever();
				break;
			case MinimonList.SnoDude:
				ChangeColorBlock(Jewel.Category.White, 10, MinimonState.LeadMinimon);
				StartFever();
				break;
			case MinimonList.SnoBawl:
				ChangeColorBlock(Jewel.Category.White, 10, MinimonState.LeadMinimon);
				break;
			
			case MinimonList.ShibaLnuCony5:
				CreateColorSplashBlock(Jewel.Category.Pink, 5, MinimonState.LeadMinimon);
				RefreshColorSplash(Jewel.Category.Pink);
				Scoreboard.instance.MinimonEasyCombo(18);
				BlockBonusScore(Jewel.Category.Pink, 1.0f, MinimonState.LeadMinimon);
				TimePause(1);
				break;
			case MinimonList.ShibaLnuCony4:
				CreateColorSplashBlock(Jewel.Category.Pink, 3, MinimonState.LeadMinimon);
				Scoreboard.instance.MinimonEasyCombo(18);
				BlockBonusScore(Jewel.Category.Pink, 1.0f, MinimonState.LeadMinimon);
				TimePause(1);
				break;
			case MinimonList.PoodleSally:
				CreateColorSplashBlock(Jewel.Category.Pink, 1, MinimonState.LeadMinimon);
				Scoreboard.instance.MinimonEasyCombo(18);
				TimePause(1);
				break;
			case MinimonList.LuckyMax:
				Scoreboard.instance.MinimonEasyCombo(18);
				TimePause(1);
				break;
			case MinimonList.MrBigBelly:
				TimePause(1);
				break;
			}
			
			// Helper slot: the same kinds of effects, usually smaller, with passives tagged
			// MinimonState.HelpMinimon1. Because this switch runs second, its tasks queue after
			// all of the lead's tasks, and its assignments to shared Scoreboard fields replace the
			// lead's values.
			switch(controls.helpMinimon)
			{
			case MinimonList.Kururu:
				BrownBonusScore(0.2f);
				break;
			case MinimonList.Cindy:
				HyperBonusScore(0.2f);
				break;
			case MinimonList.Micki:
				// Added directly, so minimonLastMakeLeader keeps whatever the lead switch set;
				// LastMakeCandy(1, HelpMinimon1) would have cleared it.
				_tasks.Add(LastMakeCandy1);
				break;
			case MinimonList.Winnie:
				Scoreboard.instance.MinimonEasyCombo(10);
				break;
			case MinimonList.Tori:
				BasicBonusScore(0.05f);
				break;
			case MinimonList.Bibikon:
				HyperBonusScore(0.1f);
				break;
			case MinimonList.Berry:
				BrownBonusScore(0.1f);
				break;
			case MinimonList.Sanju:
				// Same inserter type as the lead cases, but tagged HelpMinimon1 with a count of 1.
				_passives.Add(new MinimonHyper3Inserter(1, MinimonState.HelpMinimon1));
				break;
			case MinimonList.Choco:
				Scoreboard.instance.MinimonEasyCombo(7);
				break;
				
			case MinimonList.Conobie:
				BasicBonusScore(0.05f);
				break;
			case MinimonList.Heru:
				HyperBonusScore(0.1f);
				break;
			case MinimonList.Milk:
				BrownBonusScore(0.1f);
				break;
			case MinimonList.Combie:
				_tasks.Add(LastMakeCandy1);
				break;
				
			case MinimonList.Bino:
				SallyBonusScore(0.1f);
				break;
			case MinimonList.Ponpuni:
				SallyBonusScore(0.1f);
				break;
			case MinimonList.Ryu:
				_passives.Add(new MinimonHyper3Inserter(1, MinimonState.HelpMinimon1));
				break;
			case MinimonList.Riju:
				Scoreboard.instance.MinimonEasyCombo(7);
				break;
			case MinimonList.Rey:
				Scoreboard.instance.MinimonEasyCombo(7);
				break;
				
			case MinimonList.Kanku:
				_tasks.Add(LastMakeCandy1);
				break;
			case MinimonList.Goring:
				_tasks.Add(LastMakeCandy1);
				break;
			case MinimonList.Yuri:
				// Adds 1.0 to minimonPlusTime on top of any PlusTime from the lead case.
				PlusTime(1.0f);
				break;
			case MinimonList.Moring:
				_passives.Add(new MinimonHyper3Inserter(1, MinimonState.HelpMinimon1));
				break;
				
			case MinimonList.Torina:
				BasicBonusScore(0.05f);
				break;
			case MinimonList.Bonono:
				HyperBonusScore(0.1f);
				break;
			case MinimonList.Bony:
				HyperBonusScore(0.1f);
				break;
			case MinimonList.Juring:
				BrownBonusScore(0.1f);
				break;
			case MinimonList.Bakun:
				BrownBonusScore(0.1f);
				break;
				
			case MinimonList.Puchi:
				_passives.Add(new MinimonItemInserter(1, MinimonState.HelpMinimon1));
				break;
			case MinimonList.Pring:
				SallyBonusScore(0.1f);
				break;
			case MinimonList.Naring:
				PlusTime(1.0f);
				break;
			case MinimonList.Bracula:
				_passives.Add(new MinimonItemInserter(2, MinimonState.HelpMinimon1));
				break;
				
			case MinimonList.Cosper:
				Scoreboard.instance.MinimonEasyCombo(7);
				break;
			case MinimonList.Sellderella:
				SallyBonusScore(0.1f);
				break;
			case MinimonList.Bany:
				_passives.Add(new MinimonHyper3Inserter(1, MinimonState.HelpMinimon1));
				break;
			case MinimonList.Broclaus:
				Scoreboard.instance.MinimonEasyCombo(10);
				break;
				
			case MinimonList.Rudolphy:
				_passives.Add(new MinimonHyper3Inserter(1, MinimonState.HelpMinimon1));
				break;
			case MinimonList.Snowy:
				BasicBonusScore(0.05f);
				break;
			case MinimonList.Porini:
				// If the lead also queued Time1Pause, this second stopwatch task targets the same
				// cell [6,6], since TimePauseCount falls back to [0,6] only when [6,6] holds a
				// Refresh jewel.
				_tasks.Add(Time1Pause);
				break;
			case MinimonList.Daru:
				SallyBonusScore(0.1f);
				break;
				
			case MinimonList.Choki:
				_passives.Add(new MinimonItemInserter(1, MinimonState.HelpMinimon1));
				break;
			case MinimonList.Chops:
				HyperBonusScore(0.1f);
				break;
			case MinimonList.Ferro:
				SallyBonusScore(0.2f);
				break;
			case MinimonList.Cherry:
				PlusTime(1.0f);
				break;
				
			case MinimonList.Vivi:
				PlusTime(1.0f);
				break;
			case MinimonList.Toto:
				// If the lead already placed a stopwatch at [6,6], RefreshTimeCount moves this
				// refresh item to [0,6].
				_tasks.Add(Refresh1Time);
				break;
			case MinimonList.Zombo:
				BasicBonusScore(0.05f);
				break;
			case MinimonList.Combicon:
				BasicBonusScore(0.05f);
				break;
				
			case MinimonList.Mizubi:
				_tasks.Add(Time1Pause);
				break;
			case MinimonList.Leonard:
				_passives.Add(new MinimonHyper3Inserter(1, MinimonState.HelpMinimon1));
				break;
			case MinimonList.Jessica:
				_tasks.Add(LastMakeCandy1);
				break;
			case MinimonList.Boss:
				BasicBonusScore(0.1f);
				break;
			case MinimonList.EggMon:
				_passives.Add(new MinimonHyper3Inserter(2, MinimonState.HelpMinimon1));
				break;
			case MinimonList.DoruDoru:
				_tasks.Add(LastMakeCandy1);
				break;
			case MinimonList.Trony:
				_passives.Add(new MinimonItemInserter(1, MinimonState.HelpMinimon1));
				break;
			case MinimonList.Shakiri:
				HyperBonusScore(0.3f);
				break;
				
			case MinimonList.Takomon:
				_passives.Add(new MinimonItemInserter(2, MinimonState.HelpMinimon1));
				break;
			case MinimonList.ZariKani:
				_passives.Add(new MinimonItemInserter(1, MinimonState.HelpMinimon1));
				break;
			case MinimonList.Daerong:
				Scoreboard.instance.MinimonEasyCombo(7);
				break;
			case MinimonList.RedDragon:
				_tasks.Add(LastMakeCandy2);
				break;
				
			case MinimonList.BlueDragon:
				_tasks.Add(Refresh1Time);
				break;
			case MinimonList.GreenDragon:
				PlusTime(1.0f);
				break;
			case MinimonList.Mankenchi:
				_passives.Add(new MinimonHyper3Inserter(1, MinimonState.HelpMinimon1));
				break;
			case MinimonList.MegaSally:
				SallyBonusScore(0.25f);
				break;
				
			case MinimonList.SallyBee:
				SallyBonusScore(0.2f);
				break;
			case MinimonList.Bubbly:
				SallyBonusScore(0.1f);
				break;
			case MinimonList.Vitolly:
				SallyBonusScore(0.1f);
				break;
			case MinimonList.Tsruri:
				_tasks.Add(LastMakeCandy2);
				break;
				
			case MinimonList.Conppu:
				HyperBonusScore(0.2f);
				break;
			case MinimonList.Ichorimi:
				Scoreboard.instance.MinimonEasyCombo(7);
				break;
			case MinimonList.Pampi:
				_passives.Add(new MinimonItemInserter(1, MinimonState.HelpMinimon1));
				break;
			case MinimonList.Broween:
				_passives.Add(new MinimonHyper3Inserter(2, MinimonState.HelpMinimon1));
				break;
				
			case MinimonList.Bosstein:
				BasicBonusScore(0.1f);
				break;
			case MinimonList.Boniconi:
				_tasks.Add(LastMakeCandy1);
				break;
			case MinimonList.Sevilly:
				_tasks.Add(LastMakeCandy1);
				break;
			case MinimonList.Brummer:
				BrownBonusScore(0.25f);
				break;
				
			case MinimonList.Brosent:
				BrownBonusScore(0.2f);
				break;
			case MinimonList.Ballown:
				BrownBonusScore(0.1f);
				break;
			case MinimonList.Croown:
				BrownBonusScore(0.1f);
				break;
			case MinimonList.Penvi:
				BasicBonusScore(0.15f);
				break;
				
			case MinimonList.Karu:
				_passives.Add(new MinimonItemInserter(2, MinimonState.HelpMinimon1));
				break;
			case MinimonList.Hizumon:
				_passives.Add(new MinimonItemInserter(1, MinimonState.HelpMinimon1));
				break;
			case MinimonList.Roka:
				HyperBonusScore(0.1f);
				break;
			case MinimonList.SantaJames:
				_tasks.Add(LastMakeCandy2);
				break;
				
			case MinimonList.Conix:
				HyperBonusScore(0.2f);
				break;
			case MinimonList.Jessicu:
				Scoreboard.instance.MinimonEasyCombo(7);
				break;
			case MinimonList.Leonell:
				_passives.Add(new MinimonItemInserter(1, MinimonState.HelpMinimon1));
				break;
			case MinimonList.Maneko:
				HyperBonusScore(0.3f);
				break;
			case MinimonList.Mari:
				_passives.Add(new MinimonItemInserter(2, MinimonState.HelpMinimon1));
				break;
			case MinimonList.Sprout:
				_passives.Add(new MinimonItemInserter(1, MinimonState.HelpMinimon1));
				break;
			case MinimonList.Moti:
				Scoreboard.instance.MinimonEasyCombo(7);
				break;
				
			case MinimonList.Aki:
				SallyBonusScore(0.25f);
				break;
			case MinimonList.Mosika:
				SallyBonusScore(0.2f);
				break;
			case MinimonList.Dono:
				SallyBonusScore(0.1f);
				break;
			case MinimonList.Vani:
				SallyBonusScore(0.1f);
				break;
				
			case MinimonList.Korreto:
				_tasks.Add(LastMakeCandy2);
				break;
			case MinimonList.Valentin:
				HyperBonusScore(0.2f);
				break;
			case MinimonList.Hatto:
				Scoreboard.instance.MinimonEasyCombo(7);
				break;
			case MinimonList.Pappi:
				_passives.Add(new MinimonItemInserter(1, MinimonState.HelpMinimon1));
				break;
				
			case MinimonList.Kindy:
				BasicBonusScore(0.2f);
				break;
			case MinimonList.Bobe:
				BasicBonusScore(0.15f);
				break;
			case MinimonList.Loli:
				_passives.Add(new MinimonItemInserter(2, MinimonState.HelpMinimon1));
				break;
			case MinimonList.Pake:
				_passives.Add(new MinimonItemInserter(1, MinimonState.HelpMinimon1));
				break;
				
			case MinimonList.Chupa:
				HyperBonusScore(0.1f);
				break;
			case MinimonList.Jamesoom:
				BrownBonusScore(0.3f);
				break;
			case MinimonList.Leonally:
				BrownBonusScore(0.25f);
				break;
			case MinimonList.Jessiful:
				BrownBonusScore(0.2f);
				break;
				
			case MinimonList.Conimin:
				BrownBonusScore(0.1f);
				break;
			case MinimonList.Moony:
				BrownBonusScore(0.1f);
				break;
			case MinimonList.EggMon5:
				_passives.Add(new MinimonHyper3Inserter(2, MinimonState.HelpMinimon1));
				break;
			case MinimonList.Shakiri5:
				HyperBonusScore(0.3f);
				break;
			case MinimonList.MegaSally5:
				SallyBonusScore(0.25f);
				break;
			case MinimonList.Tsruri5:
				_tasks.Add(LastMakeCandy2);
				break;
				
			case MinimonList.Broween5:
				_passives.Add(new MinimonHyper3Inserter(2, MinimonState.HelpMinimon1));
				break;
			case MinimonList.Brummer5:
				BrownBonusScore(0.25f);
				break;
			case MinimonList.Penvi5:
				BasicBonusScore(0.15f);
				break;
			case MinimonList.JameClaus5:
				_tasks.Add(LastMakeCandy2);
				break;
				
			case MinimonList.Maneko5:
				HyperBonusScore(0.3f);
				break;
			case MinimonList.Aki5:
				SallyBonusScore(0.25f);
				break;
			case MinimonList.Korreto5:
				_tasks.Add(LastMakeCandy2);
				break;
			case MinimonList.Bobe5:
				BasicBonusScore(0.15f);
				break;
				
			case MinimonList.Leonally5:
				BrownBonusScore(0.25f);
				break;
			case MinimonList.Kindy4:
				BasicBonusScore(0.2f);
				break;
			case MinimonList.Jamesoom4:
				BrownBonusScore(0.3f);
				break;
			case MinimonList.TyraMoons5:
				BasicBonusScore(0.15f);
				break;
				
			case MinimonList.TyraMoons4:
				BasicBonusScore(0.15f);
				break;
			case MinimonList.Conysaurus:
				_passives.Add(new MinimonItemInserter(2, MinimonState.HelpMinimon1));
				break;
			case MinimonList.Leonodon:
				_passives.Add(new MinimonItemInserter(1, MinimonState.HelpMinimon1));
				break;
			case MinimonList.UltraBoss:
				HyperBonusScore(0.1f);
				break;
				
			case MinimonList.Komahimon5:
				BrownBonusScore(0.3f);
				break;
			case MinimonList.Komahimon4:
				BrownBonusScore(0.25f);
				break;
			case MinimonList.Kawappa:
				BrownBonusScore(0.2f);
				break;
			case MinimonList.Shishikoma:
				BrownBonusScore(0.1f);
				break;
				
			case MinimonList.Kasabake:
				BrownBonusScore(0.1f);
				break;
			case MinimonList.Peterown5:
				BrownBonusScore(0.3f);
				break;
			case MinimonList.Peterown4:
				BrownBonusScore(0.25f);
				break;
			case MinimonList.Conilly:
				BrownBonusScore(0.2f);
				break;
				
			case MinimonList.Merssica:
				BrownBonusScore(0.1f);
				break;
			case MinimonList.Leocchio:
				BrownBonusScore(0.1f);
				break;
			case MinimonList.Swimoon5:
				HyperBonusScore(0.3f);
				break;
			case MinimonList.Swimoon4:
				HyperBonusScore(0.3f);
				break;
				
			case MinimonList.Conytion:
				_passives.Add(new MinimonItemInserter(2, MinimonState.HelpMinimon1));
				break;
			case MinimonList.Leonarf:
				_passives.Add(new MinimonItemInserter(1, MinimonState.HelpMinimon1));
				break;
			case MinimonList.Ressica:
				Scoreboard.instance.MinimonEasyCombo(7);
				break;
			
			case MinimonList.NatsuuShika5:
				// Assigns rather than adds, so any shield value set by the lead case is replaced
				// by 30.
				Scoreboard.instance.minimonComboShield = 30;
				break;
			case MinimonList.NatsuuShika4:
				Scoreboard.instance.minimonComboShield = 30;
				break;
			
			case MinimonList.NatsuBoss:
				Scoreboard.instance.MinimonEasyCombo(10);
				break;
			case MinimonList.CoNatsu:
				Scoreboard.instance.MinimonEasyCombo(7);
				break;
			case MinimonList.JameNatsu:
				Scoreboard.instance.MinimonEasyCombo(7);
				break;
				
			case MinimonList.DonaSally5:
				BasicBonusScore(0.2f);
				break;
			case MinimonList.DonaSally4:
				BasicBonusScore(0.15f);
				break;
			case MinimonList.Farbro:
				BasicBonusScore(0.1f);
				break;
			case MinimonList.FoolMoon:
				BasicBonusScore(0.05f);
				break;
				
			case MinimonList.Conytumn:
				BrownBonusScore(0.1f);
				break;
			case MinimonList.Magibro5:
				_passives.Add(new MinimonHyper3Inserter(2, MinimonState.HelpMinimon1));
				break;
			case MinimonList.Magibro4:
				_passives.Add(new MinimonHyper3Inserter(1, MinimonState.HelpMinimon1));
				break;
			case MinimonList.Jamesula:
				HyperBonusScore(0.2f);
				break;
				
			case MinimonList.GhostSally:
				HyperBonusScore(0.15f);
				break;
			case MinimonList.Pompukin:
				HyperBonusScore(0.1f);
				break;
			case MinimonList.PartiBro5:
				_passives.Add(new MinimonItemInserter(3, MinimonState.HelpMinimon1));
				break;
			case MinimonList.PartiBro4:
				_passives.Add(new MinimonItemInserter(2, MinimonState.HelpMinimon1));
				break;
				
			case MinimonList.Conissiere:
				BasicBonusScore(0.15f);
				break;
			case MinimonList.Giftimoon:
				BasicBonusScore(0.1f);
				break;
			case MinimonList.Brownee:
				BasicBonusScore(0.05f);
				break;
				
			case MinimonList.Conicess5:
				BrownBonusScore(0.3f);
				break;
			case MinimonList.Conicess4:
				BrownBonusScore(0.2f);
				break;
			case MinimonList.Unclefairy:
				_passives.Add(new MinimonHyper3Inserter(2, MinimonState.HelpMinimon1));
				break;
				
			case MinimonList.Leorince:
				_passives.Add(new MinimonHyper3Inserter(1, MinimonState.HelpMinimon1));
				break;
			case MinimonList.Lolliheel:
				_passives.Add(new MinimonHyper3Inserter(1, MinimonState.HelpMinimon1));
				break;
			case MinimonList.SantaBoss5:
				_tasks.Add(LastMakeCandy2);
				break;
				
			case MinimonList.SantaBoss4:
				_tasks.Add(LastMakeCandy2);
				break;
			case MinimonList.RednoseSally:
				_passives.Add(new MinimonItemInserter(2, MinimonState.HelpMinimon1));
				break;
			case MinimonList.Snowmoon:
				_passives.Add(new MinimonItemInserter(1, MinimonState.HelpMinimon1));
				break;
			case MinimonList.XmasTree:
				_passives.Add(new MinimonHyper3Inserter(1, MinimonState.HelpMinimon1));
				break;
				
			case MinimonList.RedWukong5:
				BasicBonusScore(0.2f);
				break;
			case MinimonList.RedWukong4:
				BasicBonusScore(0.15f);
				break;
			case MinimonList.MonkJames:
				HyperBonusScore(0.2f);
				break;
				
			case MinimonList.UncleEaters:
				HyperBonusScore(0.15f);
				break;
			case MinimonList.Leonartle:
				HyperBonusScore(0.1f);
				break;
			case MinimonList.WinterJesiica5:
				BasicBonusScore(0.2f);
				break;
			
			case MinimonList.WinterJesiica4:
				BasicBonusScore(0.15f);
				break;
			case MinimonList.SnowFoxi:
				BasicBonusScore(0.1f);
				break;
			case MinimonList.SnowBunny:
				BasicBonusScore(0.1f);
				break;
			case MinimonList.Crystal:
				BasicBonusScore(0.05f);
				break;
				
			case MinimonList.LovelyCony5:
				ModifyBrownBonusScore(0.3f);
				break;
			case MinimonList.LovelyCony4:
				ModifyBrownBonusScore(0.2f);
				break;
			case MinimonList.SadMoon:
				// CreateItemBlock adds an item inserter only when the count is above 0; here it is
				// 1, tagged for the helper.
				CreateItemBlock(1, MinimonState.HelpMinimon1);
				break;
			case MinimonList.Angelicacao:
				CreateItemBlock(1, MinimonState.HelpMinimon1);
				break;
				
			case MinimonList.HeartChoco:
				CreateItemBlock(1, MinimonState.HelpMinimon1);
				break;
			case MinimonList.SugarBrown5:
				// LastMakeCandy with HelpMinimon1 queues LastMakeCandy2 and sets
				// minimonLastMakeLeader to false, even if the lead case set it to true a moment
				// earlier.
				LastMakeCandy(2, MinimonState.HelpMinimon1);
				break;
			case MinimonList.SugarBrown4:
				LastMakeCandy(2, MinimonState.HelpMinimon1);
				break;
			case MinimonList.ParttimeJessi:
				CreateCandyBlock(1, MinimonState.HelpMinimon1);
				break;
				
			case MinimonList.Angelolli:
				CreateCandyBlock(1, MinimonState.HelpMinimon1);
				break;
			case MinimonList.Candypop:
				CreateCandyBlock(1, MinimonState.HelpMinimon1);
				break;
			case MinimonList.PinkybeeSally5:
				// Forwards to SallyBonusScore, that is AddBonusScore(Yellow, 0.3).
				ModifySallyBonusScore(0.3f);
				break;
			
			case MinimonList.PinkybeeSally4:
				ModifySallyBonusScore(0.2f);
				break;
			case MinimonList.FlowerBro:
				BasicBonusScore(0.1f);
				break;
			case MinimonList.DandyBoss:
				BasicBonusScore(0.05f);
				break;
			case MinimonList.CherryBlossom:
				CreateCandyBlock(1, MinimonState.HelpMinimon1);
				break;
				
			case MinimonList.DelMoont5:
				CreateCandyBlock(3, MinimonState.HelpMinimon1);
				break;
			case MinimonList.DelMoont4:
				CreateCandyBlock(2, MinimonState.HelpMinimon1);
				break;
			case MinimonList.Oranshica:
				CreateCandyBlock(2, MinimonState.HelpMinimon1);
				break;
			case MinimonList.Fashionking:
				ModifyHyperBlockBonusScore(0.1f);
				break;
				
			case MinimonList.Orange100:
				ModifyHyperBlockBonusScore(0.05f);
				break;
			case MinimonList.JessicaSith5:
				ModifyHyperBlockBonusScore(0.3f);
				break;
			case MinimonList.JessicaSith4:
				ModifyHyperBlockBonusScore(0.2f);
				break;
			case MinimonList.Edward:
				CreateHyperBlock(2, MinimonState.HelpMinimon1);
				break;
				
			case MinimonList.ChildishBoss:
				CreateHyperBlock(1, MinimonState.HelpMinimon1);
				break;
			case MinimonList.LuckyClover:
				BasicBonusScore(0.05f);
				break;
			case MinimonList.RosyCony4:
				ModifyBrownBonusScore(0.2f);
				break;
			case MinimonList.RosyCony5:
				ModifyBrownBonusScore(0.3f);
				break;
				
			case MinimonList.RomanticBrown:
				// BlockBonusScore sends only the category and amount to Scoreboard, so a helper's
				// Pink bonus goes through the same call as a lead's Pink bonus.
				BlockBonusScore(Jewel.Category.Pink, 0.15f, MinimonState.HelpMinimon1);
				break;
			case MinimonList.RoseSallivery:
				BlockBonusScore(Jewel.Category.Red, 0.09999999f, MinimonState.HelpMinimon1);
				break;
			case MinimonList.RosesBouquet:
				BlockBonusScore(Jewel.Category.Red, 0.05f, MinimonState.HelpMinimon1);
				break;
			case MinimonList.JamesLenon4:
				BlockBonusScore(Jewel.Category.Blue, 0.2f, MinimonState.HelpMinimon1);
				break;
				
			case MinimonList.JamesLenon5:
				BlockBonusScore(Jewel.Category.Blue, 0.3f, MinimonState.HelpMinimon1);
				break;
			case MinimonList.UncleDrummer:
				BlockBonusScore(Jewel.Category.White, 0.09999999f, MinimonState.HelpMinimon1);
				break;
			case MinimonList.Moonitar:
				BlockBonusScore(Jewel.Category.White, 0.05f, MinimonState.HelpMinimon1);
				break;
			case MinimonList.MelodiBrown:
				BlockBonusScore(Jewel.Category.Pink, 0.05f, MinimonState.HelpMinimon1);
				break;
				
			case MinimonList.CowboyBrown5:
				BlockBonusScore(Jewel.Category.Pink, 0.3f, MinimonState.HelpMinimon1);
				break;
			case MinimonList.CowboyBrown4:
				BlockBonusScore(Jewel.Category.Pink, 0.2f, MinimonState.HelpMinimon1);
				break;
			case MinimonList.WeaverCony:
				BlockBonusScore(Jewel.Category.Brown, 0.15f, MinimonState.HelpMinimon1);
				break;
			case MinimonList.CowSally:
				ChangeColorBlock(Jewel.Category.Yellow, 3, MinimonState.HelpMinimon1);
				break;
				
			case MinimonList.Bamboo:
				CreateItemBlock(1, MinimonState.HelpMinimon1);
				break;
			case MinimonList.NinetailedJessi5:
				BlockBonusScore(Jewel.Category.White, 0.3f, MinimonState.HelpMinimon1);
				break;
			case MinimonList.NinetailedJessi4:
				BlockBonusScore(Jewel.Category.White, 0.2f, MinimonState.HelpMinimon1);
				break;
			case MinimonList.CrowMoon:
				BlockBonusScore(Jewel.Category.White, 0.15f, MinimonState.HelpMinimon1);
				break;
				
			case MinimonList.VampireJames:
				BlockBonusScore(Jewel.Category.Blue, 0.09999999f, MinimonState.HelpMinimon1);
				break;
			case MinimonList.GoblinBoss:
				BlockBonusScore(Jewel.Category.White, 0.05f, MinimonState.HelpMinimon1);
				break;
			case MinimonList.Rio_De_Jessica5:
				BlockBonusScore(Jewel.Category.Red, 0.3f, MinimonState.HelpMinimon1);
				break;
				
			case MinimonList.Rio_De_Jessica4:
				BlockBonusScore(Jewel.Category.Red, 0.2f, MinimonState.HelpMinimon1);
				break;
			case MinimonList.CarnivalLeo:
				// A helper passive of the same type the lead cases use, tagged HelpMinimon1.
				CreateColorSplashBlock(Jewel.Category.Green, 1, MinimonState.HelpMinimon1);
				break;
			case MinimonList.SambaCony:
				CreateItemBlock(1, MinimonState.HelpMinimon1);
				break;
			case MinimonList.Maracas:
				BlockBonusScore(Jewel.Category.Red, 0.05f, MinimonState.HelpMinimon1);
				break;
				
			case MinimonList.SallyMelon5:
				BlockBonusScore(Jewel.Category.Green, 0.3f, MinimonState.HelpMinimon1);
				break;
			case MinimonList.SallyMelon4:
				BlockBonusScore(Jewel.Category.Green, 0.2f, MinimonState.HelpMinimon1);
				break;
			case MinimonList.Lime:
				ChangeColorBlock(Jewel.Category.Green, 5, MinimonState.HelpMinimon1);
				break;
			case MinimonList.LycheeKing:
				BlockBonusScore(Jewel.Category.Red, 0.09999999f, MinimonState.HelpMinimon1);
				break;
				
			case MinimonList.BanaBana:
				BlockBonusScore(Jewel.Category.Yellow, 0.05f, MinimonState.HelpMinimon1);
				break;
			case MinimonList.BraveBrown5:
				BlockBonusScore(Jewel.Category.Pink, 0.35f, MinimonState.HelpMinimon1);
				break;
			case MinimonList.BraveBrown4:
				BlockBonusScore(Jewel.Category.Pink, 0.25f, MinimonState.HelpMinimon1);
				break;
			case MinimonList.MagiCony:
				BlockBonusScore(Jewel.Category.Brown, 0.15f, MinimonState.HelpMinimon1);
				break;
				
			case MinimonList.FighterJessi:
				CreateHyperBlock(2, MinimonState.HelpMinimon1);
				break;
			case MinimonList.EdwardKing:
				CreateColorSplashBlock(Jewel.Category.Green, 1, MinimonState.HelpMinimon1);
				break;
			case MinimonList.AutumnLady5:
				BlockBonusScore(Jewel.Category.Brown, 0.35f, MinimonState.HelpMinimon1);
				break;
			case MinimonList.AutumnLady4:
				BlockBonusScore(Jewel.Category.Brown, 0.25f, MinimonState.HelpMinimon1);
				break;
				
			case MinimonList.WriterBrown:
				BlockBonusScore(Jewel.Category.Pink, 0.15f, MinimonState.HelpMinimon1);
				break;
			case MinimonList.RedDragonfly:
				BlockBonusScore(Jewel.Category.Red, 0.09999999f, MinimonState.HelpMinimon1);
				break;
			case MinimonList.Cosmos:
				BlockBonusScore(Jewel.Category.Pink, 0.05f, MinimonState.HelpMinimon1);
				break;
			case MinimonList.MoonRun5:
				BlockBonusScore(Jewel.Category.White, 0.25f, MinimonState.HelpMinimon1);
				break;
				
			case MinimonList.MoonRun4:
				BlockBonusScore(Jewel.Category.White, 0.25f, MinimonState.HelpMinimon1);
				break;
			case MinimonList.RefereeBoos:
				BlockBonusScore(Jewel.Category.Brown, 0.15f, MinimonState.HelpMinimon1);
				break;
			case MinimonList.CheerSally:
				ChangeColorBlock(Jewel.Category.Yellow, 3, MinimonState.HelpMinimon1);
				break;
			case MinimonList.PomPom:
				CreateItemBlock(1, MinimonState.HelpMinimon1);
				break;
				
			case MinimonList.CosJames5:
				BlockBonusScore(Jewel.Category.White, 0.3f, MinimonState.HelpMinimon1);
				break;
			case MinimonList.CosJames4:
				BlockBonusScore(Jewel.Category.White, 0.2f, MinimonState.HelpMinimon1);
				break;
			case MinimonList.JessicaWoman:
				BlockBonusScore(Jewel.Category.White, 0.15f, MinimonState.HelpMinimon1);
				break;
			case MinimonList.SweetBat:
				BlockBonusScore(Jewel.Category.Blue, 0.09999999f, MinimonState.HelpMinimon1);
				break;
				
			case MinimonList.Jawbreaker:
				BlockBonusScore(Jewel.Category.White, 0.05f, MinimonState.HelpMinimon1);
				break;
			case MinimonList.DemeterCony5:
				BlockBonusScore(Jewel.Category.Pink, 0.3f, MinimonState.HelpMinimon1);
				break;
			case MinimonList.DemeterCony4:
				BlockBonusScore(Jewel.Category.Pink, 0.2f, MinimonState.HelpMinimon1);
				break;
			case MinimonList.HungryBrown:
				BlockBonusScore(Jewel.Category.Brown, 0.15f, MinimonState.HelpMinimon1);
				break;
				
			case MinimonList.GluttonLeonard:
				BlockBonusScore(Jewel.Category.Green, 0.09999999f, MinimonState.HelpMinimon1);
				break;
			case MinimonList.Wheat:
				BlockBonusScore(Jewel.Category.Brown, 0.05f, MinimonState.HelpMinimon1);
				break;
			case MinimonList.KotatsuBrown5:
				ModifyBrownBonusScore(0.35f);
				break;
				
			case MinimonList.KotatsuBrown4:
				ModifyBrownBonusScore(0.25f);
				break;
			case MinimonList.RoosterSally:
				ModifySallyBonusScore(0.15f);
				break;
			case MinimonList.OrangeLeonard:
				BlockBonusScore(Jewel.Category.Green, 0.09999999f, MinimonState.HelpMinimon1);
				break;
				
			case MinimonList.NewYearMochi:
				BlockBonusScore(Jewel.Category.White, 0.05f, MinimonState.HelpMinimon1);
				break;
			case MinimonList.CupidCony5:
				LastMakeCandy(2, MinimonState.HelpMinimon1);
				break;
			case MinimonList.CupidCony4:
				LastMakeCandy(2, MinimonState.HelpMinimon1);
				break;
				
			case MinimonList.LoveJessica:
				CreateItemBlock(2, MinimonState.HelpMinimon1);
				break;
			case MinimonList.HeartEdward:
				CreateItemBlock(1, MinimonState.HelpMinimon1);
				break;
			case MinimonList.LoveHeart:
				CreateCandyBlock(1, MinimonState.HelpMinimon1);
				break;
				
			case MinimonList.SteamMoon5:
				BlockBonusScore(Jewel.Category.White, 0.35f, MinimonState.HelpMinimon1);
				break;
			case MinimonList.SteamMoon4:
				BlockBonusScore(Jewel.Category.White, 0.25f, MinimonState.HelpMinimon1);
				break;
			case MinimonList.DrNostradamus:
				CreateHyperBlock(1, MinimonState.HelpMinimon1);
				break;
				
			case MinimonList.FeudalCony:
				BlockBonusScore(Jewel.Category.Pink, 0.09999999f, MinimonState.HelpMinimon1);
				break;
			case MinimonList.GearFace:
				BlockBonusScore(Jewel.Category.Brown, 0.05f, MinimonState.HelpMinimon1);
				break;
			case MinimonList.EiffelBoss:
				ModifyHyperBlockBonusScore(0.3f);
				break;
			
			case MinimonList.SelfieBoss:
				ModifyHyperBlockBonusScore(0.2f);
				break;
			case MinimonList.AlohaBoss:
				CreateHyperBlock(2, MinimonState.HelpMinimon1);
				break;
			case MinimonList.Browncase:
				CreateHyperBlock(1, MinimonState.HelpMinimon1);
				break;
				
			case MinimonList.PocketGuide:
				BasicBonusScore(0.05f);
				break;
			case MinimonList.EcoCony5:
				CreateCandyBlock(3, MinimonState.HelpMinimon1);
				break;
			case MinimonList.EcoCony4:
				CreateCandyBlock(2, MinimonState.HelpMinimon1);
				break;
			case MinimonList.EcoBrown:
				CreateItemBlock(1, MinimonState.HelpMinimon1);
				break;
				
			case MinimonList.Edworld:
				ChangeColorBlock(Jewel.Category.Green, 5, MinimonState.HelpMinimon1);
				break;
			case MinimonList.HopiumSeed:
				BlockBonusScore(Jewel.Category.Green, 0.09999999f, MinimonState.HelpMinimon1);
				break;
			case MinimonList.PopStarBrown5:
				BlockBonusScore(Jewel.Category.Brown, 0.35f, MinimonState.HelpMinimon1);
				break;
			case MinimonList.PopStarBrown4:
				ModifyBrownBonusScore(0.25f);
				break;
				
			case MinimonList.RedSally:
				BlockBonusScore(Jewel.Category.Yellow, 0.15f, MinimonState.HelpMinimon1);
				break;
			case MinimonList.BlueSally:
				BlockBonusScore(Jewel.Category.Yellow, 0.15f, MinimonState.HelpMinimon1);
				break;
			case MinimonList.PopFanCony:
				BlockBonusScore(Jewel.Category.Pink, 0.09999999f, MinimonState.HelpMinimon1);
				break;
			case MinimonList.FansFunFan:
				BlockBonusScore(Jewel.Category.Red, 0.05f, MinimonState.HelpMinimon1);
				break;
			
			case MinimonList.Mooniverse5:
				BlockBonusScore(Jewel.Category.White, 0.35f, MinimonState.HelpMinimon1);
				break;
			case MinimonList.Mooniverse4:
				BlockBonusScore(Jewel.Category.White, 0.25f, MinimonState.HelpMinimon1);
				break;
			case MinimonList.Leonardaut:
				ChangeColorBlock(Jewel.Category.Green, 5, MinimonState.HelpMinimon1);
				break;
			case MinimonList.Martian:
				BlockBonusScore(Jewel.Category.Green, 0.05f, MinimonState.HelpMinimon1);
				break;
				
			case MinimonList.Microsaucer:
				BlockBonusScore(Jewel.Category.Red, 0.05f, MinimonState.HelpMinimon1);
				break;
			case MinimonList.BuoyantBrown5:
				ChangeColorBlock(Jewel.Category.Brown, 5, MinimonState.HelpMinimon1);
				break;
			case MinimonList.BuoyantBrown4:
				ChangeColorBlock(Jewel.Category.Brown, 3, MinimonState.HelpMinimon1);
				break;
			case MinimonList.CakeBrown:
				BlockBonusScore(Jewel.Category.Brown, 0.15f, MinimonState.HelpMinimon1);
				break;
				
			case MinimonList.CheeryCony:
				BasicBonusScore(0.15f);
				break;
			case MinimonList.SunshineSally:
				BasicBonusScore(0.09999999f);
				break;
			case MinimonList.HappyEdward:
				BasicBonusScore(0.05f);
				break;
			case MinimonList.SnowballBrwon5:
				BlockBonusScore(Jewel.Category.White, 0.3f, MinimonState.HelpMinimon1);
				break;
			
			case MinimonList.SnowballBrwon4:
				BlockBonusScore(Jewel.Category.White, 0.25f, MinimonState.HelpMinimon1);
				break;
			case MinimonList.SnowballCony:
				BlockBonusScore(Jewel.Category.White, 0.2f, MinimonState.HelpMinimon1);
				break;
			case MinimonList.SnoDude:
				BlockBonusScore(Jewel.Category.White, 0.15f, MinimonState.HelpMinimon1);
				break;
				
			case MinimonList.SnoBawl:
				BlockBonusScore(Jewel.Category.White, 0.05f, MinimonState.HelpMinimon1);
				break;
			case MinimonList.ShibaLnuCony5:
				BlockBonusScore(Jewel.Category.Pink, 0.3f, MinimonState.HelpMinimon1);
				break;
			case MinimonList.ShibaLnuCony4:
				BlockBonusScore(Jewel.Category.Pink, 0.25f, MinimonState.HelpMinimon1);
				break;
				
			case MinimonList.PoodleSally:
				BlockBonusScore(Jewel.Category.Pink, 0.2f, MinimonState.HelpMinimon1);
				break;
			case MinimonList.LuckyMax:
				BlockBonusScore(Jewel.Category.Pink, 0.15f, MinimonState.HelpMinimon1);
				break;
			case MinimonList.MrBigBelly:
				BlockBonusScore(Jewel.Category.Pink, 0.05f, MinimonState.HelpMinimon1);
				break;
			}
			
			// Appended after both switches so that it runs only after every task queued above;
			// CandyBar6 and CandyBar7 add passives while they run, and this order lets those
			// passives be inserted too.
			_tasks.Add(InsertPassives);
		}

		/// <summary>
		/// Hands each stored passive to the stage. Passives added to _passives after this task has
		/// run are never inserted by it.
		/// </summary>
		void InsertPassives(Stage s)
		{
			// Adds the passives in the order they were collected (lead first, then helper, then
			// any added by CandyBar tasks), each at the end of the stage's list.
			foreach(var p in _passives)
				s.AddLast(p);
		}
		
		/// <summary>
		/// Called by the Stage; runs at most one queued task per call and unregisters this object
		/// once the queue is empty.
		/// </summary>
		public void React(Stage s)
		{
			// The constructor always appends InsertPassives, so the list is empty only after every
			// queued task has run; the check happens before the started test, so removal does not
			// wait for the stage.
			if(_tasks.Count == 0)
			{
				s.Remove(this);
				return;
			}
			
			// Before the stage starts, tasks wait without being consumed, so tasks that read
			// Jewel.board or StageControl run against a started stage.
			if(s.started == false)
				return;
			
			// 実行
			_tasks[0](s);
			// Removed only after it has run; a task that adds to _tasks appends behind the
			// remaining entries.
			_tasks.RemoveAt(0);
		}
	
		/// <summary>
		/// Assigns minimonCombo, so when two start-combo tasks are queued, the value from the one
		/// that runs later stays.
		/// </summary>
		void Start5Combo(Stage s)
		{
			Logger.LogWarning("Start5Combo");
			Scoreboard.instance.minimonCombo = 5;
			// Triggers the start-combo effect on StageControl right after the value is set.
			StageControl.instance.minimonEffect.SettingStartComboMinimon();
		}
		
		void Start7Combo(Stage s)
		{
			Logger.LogWarning("Start7Combo");
			Scoreboard.instance.minimonCombo = 7;
			StageControl.instance.minimonEffect.SettingStartComboMinimon();
		}
		
		void Start10Combo(Stage s)
		{
			Logger.LogWarning("Start10Combo");
			Scoreboard.instance.minimonCombo = 10;
			StageControl.instance.minimonEffect.SettingStartComboMinimon();
		}
		
		/// <summary>
		/// Turns one board jewel into a stopwatch with the given count. It prefers cell [6,6] and
		/// moves to [0,6] when [6,6] already holds a Refresh jewel, so a stopwatch does not replace
		/// a refresh item placed earlier.
		/// </summary>
		void TimePauseCount(int count)
		{
			var jewel = Jewel.board[6, 6];
			// Only the Refresh category causes the fallback; any other jewel at [6,6], including
			// an earlier stopwatch, is reused.
			if (null != jewel && jewel.category == Jewel.Category.Refresh) {
				jewel = Jewel.board[0, 6];
			}
			// Either cell can be null; then nothing is placed and only a warning is logged.
			if (null != jewel) {
				jewel.MakeStopWatch(count);
			} else {
				Logger.LogWarning("unable to TimePauseCount");
			}
		}
	
		/// <summary>
		/// Stopwatch with count 1, queued by TimePause(1) and by many cases directly.
		/// </summary>
		void Time1Pause(Stage s)
		{
			TimePauseCount(1);
		}
		
		/// <summary>
		/// Stopwatch with count 2; Bino is the case in the lead switch that queues this.
		/// </summary>
		void Time2Pause(Stage s)
		{
			TimePauseCount(2);
		}
		
		/// <summary>
		/// Mirror of TimePauseCount: places a refresh item at [6,6], or at [0,6] when [6,6] already
		/// holds a StopWatch. The category argument goes to MakeRefreshItem with the count.
		/// </summary>
		void RefreshTimeCount(int count, Jewel.Category colorSplashCategory)
		{
			var jewel = Jewel.board[6, 6];
			// Example: Cindy leads and Toto helps. Time1Pause runs first and leaves a StopWatch at
			// [6,6], so the helper's Refresh1Time places its item at [0,6].
			if (null != jewel && jewel.category == Jewel.Category.StopWatch) {
				jewel = Jewel.board[0, 6];
			}
			if (null != jewel) {
				// When both cells are null, no item is placed and a warning is logged instead.
				jewel.MakeRefreshItem(count, colorSplashCategory);
			} else {
				Logger.LogWarning("Refresh1AllBlock");
			}
		}
	
		/// <summary>
		/// Passes Jewel.Category.Max as the category, where the color variants below pass a real
		/// color.
		/// </summary>
		void Refresh1Time(Stage s)
		{
			RefreshTimeCount(1, Jewel.Category.Max);
		}
		
		/// <summary>
		/// The seven color variants differ only in the category passed; RefreshColorSplash picks
		/// among them.
		/// </summary>
		void RefreshYellowColorSplash1Time(Stage s)
		{
			RefreshTimeCount(1, Jewel.Category.Yellow);
		}
		
		void RefreshBrownColorSplash1Time(Stage s)
		{
			RefreshTimeCount(1, Jewel.Category.Brown);
		}
		
		void RefreshGreenColorSplash1Time(Stage s)
		{
			RefreshTimeCount(1, Jewel.Category.Green);
		}
		
		void RefreshPinkColorSplash1Time(Stage s)
		{
			RefreshTimeCount(1, Jewel.Category.Pink);
		}
		
		void RefreshWhiteColorSplash1Time(Stage s)
		{
			RefreshTimeCount(1, Jewel.Category.White);
		}
		
		void RefreshRedColorSplash1Time(Stage s)
		{
			RefreshTimeCount(1, Jewel.Category.Red);
		}
		
		void RefreshBlueColorSplash1Time(Stage s)
		{
			RefreshTimeCount(1, Jewel.Category.Blue);
		}
		
		/// <summary>
		/// Public way to queue UltraRainbowHyper; a call made after InsertPassives has run still
		/// queues the task, and React runs it on a later call.
		/// </summary>
		public void DoUltraRainbowHyper() {
			_tasks.Add(UltraRainbowHyper);
		}
		
		/// <summary>
		/// Sets the flag on the Stage passed to React, not on Scoreboard, and only at the moment
		/// the task runs.
		/// </summary>
		void UltraRainbowHyper(Stage s)
		{
			Logger.LogWarning("UltraRainbowHyper");
			s._ultraRainbowHyper = true;
		}
		
		/// <summary>
		/// Public alias that forwards the amount to SallyBonusScore unchanged.
		/// </summary>
		public void ModifySallyBonusScore(float plusPoint) {
			SallyBonusScore(plusPoint);
		}
		
		/// <summary>
		/// The Sally bonus is stored under Jewel.Category.Yellow in Scoreboard.AddBonusScore, the
		/// same call BlockBonusScore makes for Yellow.
		/// </summary>
		void SallyBonusScore(float plusPoint)
		{
			Logger.LogWarning("SallyBonusScore plusPoint = " + plusPoint);
			Scoreboard.instance.AddBonusScore(Jewel.Category.Yellow, plusPoint);
		}
		
		/// <summary>
		/// Public alias that forwards the amount to BrownBonusScore unchanged.
		/// </summary>
		public void ModifyBrownBonusScore(float plusPoint) {
			BrownBonusScore(plusPoint);
		}
		
		/// <summary>
		/// Forwards to Scoreboard.AddBonusScore with the Brown category after logging the amount.
		/// </summary>
		void BrownBonusScore(float plusPoint)
		{
			Logger.LogWarning ("BrownBonusScore plusPoint = " + plusPoint);
			Scoreboard.instance.AddBonusScore(Jewel.Category.Brown, plusPoint);
		}
		
		/// <summary>
		/// Adds a MinimonHyperInserter to _passives; it reaches the stage only if added before
		/// InsertPassives runs.
		/// </summary>
		public void CreateHyperBlock (int createNum, MinimonState minimonState) {
			Logger.LogWarning ("BrownBonusScore plusPoint = " + createNum);
			_passives.Add(new MinimonHyperInserter(createNum, minimonState));
		}
		
		/// <summary>
		/// Maps 20, 30 and 50 to the matching ExpBonus task; any other percent queues nothing.
		/// </summary>
		public void IncreaseExp(int increasePercent)
		{
			switch(increasePercent)
			{
			case 20:
				_tasks.Add(ExpBonus20);
				break;
			case 30:
				_tasks.Add(ExpBonus30);
				break;
			case 50:
				_tasks.Add(ExpBonus50);
				break;
			}
		}
		
		/// <summary>
		/// Maps 1 and 2 to Time1Pause and Time2Pause; other values queue nothing.
		/// </summary>
		public void TimePause(int times)
		{
			switch(times)
			{
			case 1:
				_tasks.Add(Time1Pause);
				break;
			case 2:
				_tasks.Add(Time2Pause);
				break;
			}
		}
		
		/// <summary>
		/// Queues exactly one Refresh1Time task; the times argument does not change the count or
		/// the category.
		/// </summary>
		public void RefreshAllBlock(int times)
		{
			_tasks.Add(Refresh1Time);
		}
		
		/// <summary>
		/// Queues the color refresh task matching the category; categories without a case, such as
		/// Max, queue nothing.
		/// </summary>
		public void RefreshColorSplash(Jewel.Category category) {
			switch(category) {
			case Jewel.Category.Yellow:
				_tasks.Add(RefreshYellowColorSplash1Time);
				break;
			case Jewel.Category.Brown:
				_tasks.Add(RefreshBrownColorSplash1Time);
				break;
			case Jewel.Category.Green:
				_tasks.Add(RefreshGreenColorSplash1Time);
				break;
			case Jewel.Category.Pink:
				_tasks.Add(RefreshPinkColorSplash1Time);
				break;
			case Jewel.Category.White:
				_tasks.Add(RefreshWhiteColorSplash1Time);
				break;
			case Jewel.Category.Red:
				_tasks.Add(RefreshRedColorSplash1Time);
				break;
			case Jewel.Category.Blue:
				_tasks.Add(RefreshBlueColorSplash1Time);
				break;
			default:
				break;
			}
		}
		
		/// <summary>
		/// Only 5, 7 and 10 map to start-combo tasks; other counts queue nothing.
		/// </summary>
		public void ModifyStartComboCount(int times) {
			switch(times) {
			case 5:
				_tasks.Add(Start5Combo);
				break;
			case 7:
				_tasks.Add(Start7Combo);
				break;
			case 10:
				_tasks.Add(Start10Combo);
				break;
			default:
				break;
			}
		}
		
		/// <summary>
		/// Queues LastMakeCandy1 to LastMakeCandy5 for Num 1 to 5; any other Num queues nothing but
		/// the leader flag below is still written.
		/// </summary>
		public void LastMakeCandy(int Num, MinimonState minimonState) {
			switch(Num) {
			case 1:
				_tasks.Add(LastMakeCandy1);
				break;
			
			case 2:
				_tasks.Add(LastMakeCandy2);
				break;
				
			case 3:
				_tasks.Add(LastMakeCandy3);
				break;
				
			case 4:
				_tasks.Add(LastMakeCandy4);
				break;
				
			case 5:
				_tasks.Add(LastMakeCandy5);
				break;
				
			default:
				break;
			}

			// Writes the flag on every call. Since the helper switch runs after the lead switch, a
			// helper call here leaves it false even when the lead set it to true.
			if (minimonState == MinimonState.LeadMinimon) {
				Scoreboard.instance.minimonLastMakeLeader = true;
			}
			else {
				Scoreboard.instance.minimonLastMakeLeader = false;				
			}
		}

		/// <summary>
		/// Counts of 0 or below add no passive, unlike the direct MinimonItemInserter(0, ...)
		/// construction used for Bracula and in CreateItemBlockRandom.
		/// </summary>
		public void CreateItemBlock(int num, MinimonState minimonState) {
			if (num > 0) {
				_passives.Add(new MinimonItemInserter(num, minimonState));
			}
		}
		
		/// <summary>
		/// Stores a MinimonColorSplashInserter for the target color, count and state; it is
		/// inserted with the other passives.
		/// </summary>
		public void CreateColorSplashBlock(Jewel.Category targetCategory, int count, MinimonState minimonState) {
			_passives.Add(new MinimonColorSplashInserter(targetCategory, count, minimonState));
		}
		
		/// <summary>
		/// Stores a MinimonColorChangeInserter for the target color, count and state; it is
		/// inserted with the other passives.
		/// </summary>
		public void ChangeColorBlock(Jewel.Category targetCategory, int count, MinimonState minimonState) {
			_passives.Add(new MinimonColorChangeInserter(targetCategory, count, minimonState));
		}
		
		/// <summary>
		/// Applies at once through Scoreboard.AddBonusScore; minimonState is accepted but not
		/// passed on, so lead and helper bonuses of one color use the same call.
		/// </summary>
		public void BlockBonusScore (Jewel.Category targetCategory, float bonus,  MinimonState minimonState) {
			Scoreboard.instance.AddBonusScore(targetCategory, bonus);
		}
		
		/// <summary>
		/// Always adds an item inserter with count 0, bypassing the count check in CreateItemBlock.
		/// </summary>
		public void CreateItemBlockRandom(MinimonState minimonState) {
			_passives.Add(new MinimonItemInserter(0, minimonState));
		}
		
		/// <summary>
		/// Writes the Scoreboard fever flag at once; repeated calls keep it true.
		/// </summary>
		public void StartFever() {
			Scoreboard.instance.StartFever = true;
		}
		
		/// <summary>
		/// The candy block is built as a MinimonHyper3Inserter with the given count and state.
		/// </summary>
		public void CreateCandyBlock(int num, MinimonState minimonState)  {
			_passives.Add(new MinimonHyper3Inserter(num, minimonState));
		}
		
		/// <summary>
		/// Adds to minimonStartScore, so values from several sources stack: 20000 plus 50000 gives
		/// 70000 over the prior value.
		/// </summary>
		public void ModifyStartScore(int ModifiedStartScore)  {
			Scoreboard.instance.minimonStartScore += ModifiedStartScore;
		}
		
		/// <summary>
		/// Assigns minimonComboShield, so a later call replaces an earlier one instead of adding to
		/// it.
		/// </summary>
		public void PreventComboMiss(int percent)  {
			Scoreboard.instance.minimonComboShield = percent;
		}
		
		/// <summary>
		/// 6 queues CandyBar6 and 7 queues CandyBar7; other numbers queue nothing.
		/// </summary>
		public void ModifyCreateCandyBlockCombo(int num) {
			switch(num) {
			case 6:
				_tasks.Add(CandyBar6);
				break;
			
			case 7:
				_tasks.Add(CandyBar7);
				break;
			
			default:
				break;
			}
		}
		
		/// <summary>
		/// Public alias that forwards the amount to HyperBonusScore unchanged.
		/// </summary>
		public void ModifyHyperBlockBonusScore(float modifiedScore) {
			HyperBonusScore(modifiedScore);
		}
				
		/// <summary>
		/// The hyper bonus goes through Scoreboard.AddHyperBonus, not AddBonusScore, so it is not
		/// tied to a jewel color.
		/// </summary>
		void HyperBonusScore(float plusPoint)
		{
			Logger.LogWarning ("HyperBonusScore plusPoint = " + plusPoint);
			Scoreboard.instance.AddHyperBonus(plusPoint);
		}
		
		/// <summary>
		/// Logs the amount and passes it to Scoreboard.AddBasicBonus.
		/// </summary>
		public void BasicBonusScore(float plusPercent)
		{
			Logger.LogWarning ("BasicBonusScore  plus = " + plusPercent);
			Scoreboard.instance.AddBasicBonus(plusPercent);
		}
		
		/// <summary>
		/// The LastMakeCandy tasks add to minimonLastMake rather than set it: a LastMakeCandy3 from
		/// the lead plus a LastMakeCandy1 from the helper raise it by 4.
		/// </summary>
		void LastMakeCandy1(Stage s)
		{
			Logger.LogWarning("LastMakeCandy1");
			Scoreboard.instance.minimonLastMake+=1;
		}
		
		/// <summary>
		/// Adds 2 when the task runs, after the stage has started.
		/// </summary>
		void LastMakeCandy2(Stage s)
		{
			Logger.LogWarning("LastMakeCandy2");
			Scoreboard.instance.minimonLastMake+=2;
		}
		
		/// <summary>
		/// Adds 3 when the task runs, after the stage has started.
		/// </summary>
		void LastMakeCandy3(Stage s)
		{
			Logger.LogWarning("LastMakeCandy3");
			Scoreboard.instance.minimonLastMake+=3;
		}
		
		/// <summary>
		/// Adds 4 when the task runs, after the stage has started.
		/// </summary>
		void LastMakeCandy4(Stage s)
		{
			Logger.LogWarning("LastMakeCandy4");
			Scoreboard.instance.minimonLastMake+=4;
		}
		
		/// <summary>
		/// Adds 5 when the task runs, after the stage has started.
		/// </summary>
		void LastMakeCandy5(Stage s)
		{
			Logger.LogWarning("LastMakeCandy5");
			Scoreboard.instance.minimonLastMake+=5;
		}
		
		/// <summary>
		/// Besides the log line, the shown body changes no state; it still takes up one React call
		/// in the queue.
		/// </summary>
		void ExpBonus20(Stage s)
		{
			Logger.LogWarning("ExpBonus20");
		}
		
		void ExpBonus30(Stage s)
		{
			Logger.LogWarning("ExpBonus30");
		}
		
		void ExpBonus50(Stage s)
		{
			Logger.LogWarning("ExpBonus50");
		}
		
		/// <summary>
		/// Adds seconds to minimonPlusTime during construction or whenever it is called; calls
		/// stack.
		/// </summary>
		public void PlusTime(float plusTime)
		{
			Logger.LogWarning ("PlusTime = " + plusTime);
			Scoreboard.instance.minimonPlusTime += plusTime;
		}
		
		/// <summary>
		/// Switches the StageControl candy bar to CandyBar1, plays spin animation 1, shows only
		/// _gauge1 of the three fever gauges and adds a six-count CandyBarInserter.
		/// </summary>
		void CandyBar6(Stage s)
		{
			StageControl.instance._minimonCandyBar = CandyBarCount.CandyBar1;
			StageControl.instance._rainbowBall._spin.PlayAnim(1);
			StageControl.instance.feverTime._gauge.gameObject.SetActive(false);
			StageControl.instance.feverTime._gauge1.gameObject.SetActive(true);
			StageControl.instance.feverTime._gauge2.gameObject.SetActive(false);
			// Adding to _passives here works because InsertPassives is still further back in the
			// queue when this task runs during normal construction order.
			_passives.Add(new CandyBarInserter(6));
			// Six steps of 0.167 add up to 1.002.
			StageControl.instance.feverTime.chargeStep = 0.167f;
		}
		
		/// <summary>
		/// Same steps as CandyBar6 with CandyBar2, animation 2, only _gauge2 shown and a
		/// seven-count inserter; seven steps of 0.143 add up to 1.001.
		/// </summary>
		void CandyBar7(Stage s)
		{
			StageControl.instance._minimonCandyBar = CandyBarCount.CandyBar2;
			StageControl.instance._rainbowBall._spin.PlayAnim(2);
			StageControl.instance.feverTime._gauge.gameObject.SetActive(false);
			StageControl.instance.feverTime._gauge1.gameObject.SetActive(false);
			StageControl.instance.feverTime._gauge2.gameObject.SetActive(true);
			_passives.Add(new CandyBarInserter(7));
			StageControl.instance.feverTime.chargeStep = 0.143f;
		}
		
		/// <summary>
		/// Defers the work: it adds a post-process callback that places a new ClearAll at the front
		/// of the stage's list.
		/// </summary>
		void ClearAll(Stage s)
		{
			// Uses the stage passed to the callback, ss, rather than the s captured when the task
			// ran.
			s.postProcess.Add((ss)=>{ss.AddFirst(new ClearAll()); });
		}
		
		private static System.Action<Stage> nx;
		/// <summary>
		/// Passives gathered during construction and by CandyBar tasks; InsertPassives adds them
		/// all to the stage at once.
		/// </summary>
		private System.Collections.Generic.List<Stage.IPassive> _passives = new System.Collections.Generic.List<Stage.IPassive>();
		
		/// <summary>
		/// Work waiting for React, run front first, one entry per call once the stage has started.
		/// </summary>
		private System.Collections.Generic.List<System.Action<Stage> > _tasks = new System.Collections.Generic.List<System.Action<Stage> >();
	}
}
