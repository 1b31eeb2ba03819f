using System.Collections.Generic;

namespace Skills
{
	/// <summary>
	/// Once the board has settled, redraws the colours of its plain blocks until no match stands
	/// ready and at least one move is left.
	/// </summary>
	public class Refresh : Stage.IReaction
	{
		public void React(Stage s)
		{
			if (s.WaitForFallingJewels()) return;

			Rearrange(s);
			Speaker.instance.Play(SoundTags.Refresh);
			s.Remove(this);
		}

		protected virtual void Rearrange(Stage s)
		{
			var plain = new List<Jewel>(Stage.CAPACITY);
			foreach (Jewel j in Jewel.board)
			{
				if (j && j.category >= 0 && !j.minimonBlock && !j.pIsRedWhiteRaidMissionBlock)
					plain.Add(j);
			}

			HashSet<Jewel> bangs;
			for (int tries = 0; tries < 31; ++tries)
			{
				foreach (Jewel j in plain) j.category = Jewel.Category.Max;
				if (!s.judge.Query(out bangs) && Movable()) break;
			}

			foreach (Jewel j in plain) j.Dispatch(false);
			Jewel.dirty = true;
		}

		static bool Movable()
		{
			foreach (Jewel j in Jewel.board)
			{
				if (j && j.movable) return true;
			}
			return false;
		}
	}
}
