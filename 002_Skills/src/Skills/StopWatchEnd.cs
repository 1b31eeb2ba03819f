/*
 * Pauses the game clock for five one-second ticks after a stopwatch skill. React shows the
 * countdown, arms timer 4 with Clock as callback and removes itself at once; each Clock tick
 * updates the display and re-arms through a coroutine until the fifth tick, which ends the blind,
 * resumes music and the fever drain and delays the clock by five seconds.
 */
using UnityEngine;


namespace Skills
{
	internal class StopWatchEnd : Stage.IPassive
	{
		private Stage _stage;
		private int _count;
		private int _stopTime = 5;

		public StopWatchEnd ()
		{
		}
		#region implemented abstract members of Stage.IReaction

		public void React (Stage s)
		{
			_stage = s;
			_count = 0;
			StageControl.instance.minimonEffect.PauseTimeCountDown(_stopTime);
			s.controls.SetStopWatchTimer (4, 1.0f, Clock);
			s.Remove (this);
		}

		#endregion
		private System.Collections.IEnumerator CountDown()
		{
			yield return null;
			// Re-arms the same timer one frame after the tick.
			_stage.controls.SetStopWatchTimer (4, 1.0f, Clock);
		}
		private void Clock(int id)
		{
			_count++;
			Logger.LogWarning ("count = " + _count);
			StageControl.instance.minimonEffect.PauseTimeCountDown(_stopTime - _count);
			if (_count == _stopTime) {
				//stop the animation
				#region roll back the anima

				_stage.AddLast (new BlindAnimation (false));
				#endregion

				_stage.stopWatchEnabled = false;
				Speaker.instance.ResumeMusic ();
				// Starts the fever drain only if it is not already repeating, so it is not
				// scheduled twice.
				if (!Scoreboard.instance._fever.IsInvoking ("DischargeGauge"))
					Scoreboard.instance._fever.InvokeRepeating ("DischargeGauge", 2.0f, 2.0f);
				Scoreboard.instance.DelayTime (_stopTime);
			} else {
				_stage.StartCoroutine (CountDown ());
			}
		}
	}
}
