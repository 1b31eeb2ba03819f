using System.Collections.Generic;

namespace Skills
{
	/// <summary>
	/// Once the board has settled, redraws the colours of its plain blocks until no match stands
	/// ready and at least one move is left.
	/// </summary>
	public class Refresh : Stage.IReaction
	{
		public Refresh() { }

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

			for (int tries = 0; tries < 31; ++tries)
			{
				foreach (Jewel j in plain) j.category = Jewel.Category.Max;
				if (!Matched() && Movable()) break;
			}

			foreach (Jewel j in plain) j.Dispatch(false);
			Jewel.dirty = true;
		}

		static bool Same(Jewel a, Jewel b, Jewel c)
		{
			return a && b && c && a.category >= 0 && a.category == b.category && b.category == c.category;
		}

		static bool Matched()
		{
			foreach (Jewel j in Jewel.board)
			{
				if (j && (Same(j, j.left, j.left ? j.left.left : null) || Same(j, j.top, j.top ? j.top.top : null)))
					return true;
			}
			return false;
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
