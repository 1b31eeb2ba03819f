namespace Skills
{
	/// <summary>
	/// Clears every block on the board at once.
	/// </summary>
	public class ClearAll : Stage.IReaction
	{
		public void React(Stage s)
		{
			foreach (Jewel j in Jewel.board)
			{
				if (j && !j.invalid) j.RfreshBang();
			}
			s.Remove(this);
		}
	}
}
