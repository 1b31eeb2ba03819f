using UnityEngine;

namespace Skills
{
	/// <summary>
	/// Blinds (or unblinds) the board in a wave that spreads from the centre cell, then leaves the
	/// queue once the wave has passed.
	/// </summary>
	public class BlindAnimation : Stage.Wave
	{
		bool _blind;

		public BlindAnimation(bool blind)
		{
			_blind = blind;
			_proceed = Work;
		}

		protected void Work(Stage s)
		{
			_proceed = DoNothing;
			s.StartCoroutine(_DoWave(Jewel.board[3, 3], 0.05f, (j, next) =>
			{
				if (j.blinded == _blind) return;
				j.blinded = _blind;
				next.Add(j.left); next.Add(j.top); next.Add(j.right); next.Add(j.bottom);
			}));
		}

		protected override void OnCompleted()
		{
			if (0 == taskCount)
			{
				_proceed = (Stage s) => { s.Remove(this); };
			}
		}
	}
}
