/*
 * Runs a minimon refresh bomb as a stage wave that blanks input and the automator while it clears
 * the board. The delegate steps from Start through waiting for falling jewels and any Hyper3
 * skills, to a coroutine that plays the effect and sends four waves out from the center cell, then
 * to NextReaction, which waits for the board to settle, removes the wave, pushes the game clock
 * back and restores input.
 */
using UnityEngine;
using System.Linq;
using System.Collections;
using System.Collections.Generic;

namespace Skills
{
	public class MinimonRefresh : Stage.Wave
	{
		protected float _started;
		Jewel.Category _colorSplashCategory;
		bool _automatorEnabled;

		protected bool reserveHypers = true;
		protected float interval = 0.10f;
		
		public MinimonRefresh(Jewel.Category colorSplashCategory)
		{
			_proceed = Start;
			_colorSplashCategory = colorSplashCategory;
		}
		protected void Start(Stage s)
		{
			_started = Time.time;
			// The automator state is saved here so NextReaction can put it back as it was.
			_automatorEnabled = s.automatorEnabled;
			s.automatorEnabled = false;
			s.inputEnabled = false;
			Scoreboard.instance.SetHitTime(Time.time, new Vector3(100, 100));

			_proceed = WaitForFallingJewels;
		}
		void WaitForFallingJewels(Stage s)
		{
			if (s.Hyper3skills) return;

			if (s.WaitForFallingJewels()) return;
			Arrange(s);
		}
		protected virtual void Arrange(Stage s)
		{
			s.StartCoroutine(_Arrange(s));
			_proceed = DoNothing;
		}
		System.Collections.IEnumerator _Arrange(Stage s)
		{
			yield return null;
			var delay = StageControl.instance.minimonEffect.RefreshBombPlay(_colorSplashCategory);
			Speaker.instance.Play(SoundTags.BombMotion1);
			
			yield return new WaitForSeconds(delay - 0.3f);
			Speaker.instance.Play(SoundTags.BombMotion2);
			
			var board = Jewel.board;
			int c = 3, r = 3;
			// Each wave starts at one neighbor of the center cell (3,3) and spreads in two
			// directions, so the four waves between them sweep the four quadrants around the
			// center.
			s.StartCoroutine(_DoWave(board[c, r].left, interval, (j, next) =>
			                         {
				// Each jewel that is not invalid or a minimon block scores min(2400, 500 + combo *
				// 100): combo 5 gives 1000, and combo 19 or more reaches the 2400 cap.
				if (!j.invalid && !j.minimonBlock) { next.Add(j.top); next.Add(j.left); j.RfreshBang(); var arScore = Mathf.Min(2400, 500 + Scoreboard.instance.combo * 100); Scoreboard.instance.Record(arScore); Scoreboard.ShowScore(j.transform.position, arScore, Jewel.Category.None); }
			}));
			s.StartCoroutine(_DoWave(board[c, r].top, interval, (j, next) =>
			                         {
				if (!j.invalid && !j.minimonBlock) { next.Add(j.top); next.Add(j.right); j.RfreshBang(); var arScore = Mathf.Min(2400, 500 + Scoreboard.instance.combo * 100); Scoreboard.instance.Record(arScore); Scoreboard.ShowScore(j.transform.position, arScore, Jewel.Category.None); }
			}));
			s.StartCoroutine(_DoWave(board[c, r].right, interval, (j, next) =>
			                         {
				if (!j.invalid && !j.minimonBlock) { next.Add(j.right); next.Add(j.bottom); j.RfreshBang(); var arScore = Mathf.Min(2400, 500 + Scoreboard.instance.combo * 100); Scoreboard.instance.Record(arScore); Scoreboard.ShowScore(j.transform.position, arScore, Jewel.Category.None); }
			}));
			s.StartCoroutine(_DoWave(board[c, r].bottom, interval, (j, next) =>
			                         {
				if (!j.invalid && !j.minimonBlock) { next.Add(j.bottom); next.Add(j.left); j.RfreshBang(); var arScore = Mathf.Min(2400, 500 + Scoreboard.instance.combo * 100); Scoreboard.instance.Record(arScore); Scoreboard.ShowScore(j.transform.position, arScore, Jewel.Category.None); }
			}));
			var center = board[c, r];
			// The center is not reached by any wave, so it is banged and scored here directly.
			if (!center.invalid)
			{
				center.RfreshBang();
				var arScore = Mathf.Min(2400, 500 + Scoreboard.instance.combo * 100);
				Scoreboard.instance.Record(arScore);
				Scoreboard.ShowScore(center.transform.position, arScore, Jewel.Category.None);
			}
			yield return null;
			float elapsed = 0.0f;
			// Waits for the waves to finish, but no longer than about one second.
			while (taskCount > 0 && elapsed < 1.0f)
			{
				yield return null;
				elapsed += Time.deltaTime;
			}
			_proceed = NextReaction;
			Speaker.instance.Play(SoundTags.BombClear);

		}
		protected override void OnCompleted()
		{
		}

		void NextReaction(Stage s)
		{
			if (s.WaitForFallingJewels()) return;

			// Only when the wave is actually removed are the clock, automator and input restored,
			// so a failed removal changes nothing.
			if (s.Remove(this))
			{
				float advance = Time.time - _started;
				// Delays the clock by the whole run time plus 1.5 s; a refresh lasting 2 s delays
				// it 3.5 s.
				Scoreboard.instance.DelayTime(advance + 1.50f);

				s.automatorEnabled = _automatorEnabled;
				s.inputEnabled = true;
				taskCount = 0;
			}
		}
	}
}
