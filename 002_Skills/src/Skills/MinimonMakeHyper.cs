/*
 * Turns a given number of random unequipped jewels into Hyper3 jewels after a minimon animation,
 * as a one-shot stage reaction. React calls a delegate that steps from Start to idle while the
 * coroutine runs, then to Finish, which removes the reaction on the next call.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Skills
{

	public class MinimonMakeHyper : RandomSelector, Stage.IReaction
	{
		int _count;
		System.Action<Stage> _proceed;

		public MinimonMakeHyper(int count)
		{
			_count = count;
			_proceed = Start;
		}
		void Start(Stage s)
		{
			s.StartCoroutine(_ShowMinimon(s.controls));
			_proceed = DoNothing;
		}
		System.Collections.IEnumerator _ShowMinimon(StageControl control)
		{
			Logger.LogWarning("new hypers : " + _count);
			Speaker.instance.Play(SoundTags.LastHyper1);
			
			float invertal = control.minimonEffect.LastHyperBonusPlay();
			// The second sound plays 0.78 s before the effect ends; an effect of 2.0 s waits 1.22
			// s, then 0.78 s.
			yield return new WaitForSeconds(invertal - 0.78f);
			Speaker.instance.Play(SoundTags.LastHyper2);
			yield return new WaitForSeconds(0.78f);
			Collect(_jewels);
			while (_count-- > 0)
			{
				// If candidates run out before an unequipped jewel is found, that hyper is lost
				// but the count still drops.
				while (_jewels.Count > 0)
				{
					Jewel j = Select();
					if (!j || j.equipped != Equipment.None)
						continue;
					if (null != j)
						j.Hyperize(Equipment.Hyper3);
					else
						Logger.LogWarning("unable to hyperize");
					break;
				}
			}
			yield return new WaitForSeconds(1.05f);
			_proceed = Finish;
		}
		void Finish(Stage s)
		{
			s.Remove(this);
		}
		void DoNothing(Stage s)
		{
		}
		#region Stage.IReaction implementation
		public void React(Stage s)
		{
			_proceed(s);
		}
		#endregion
	}
}
