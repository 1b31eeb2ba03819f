namespace Skills
{
	/// <summary>
	/// Shows the candy bar that a candy bar minimon adds to the fever gauge.
	/// </summary>
	public class CandyBar5 : Stage.IReaction
	{
		public CandyBar5(int count) { }

		public void React(Stage s)
		{
			s.controls.candyBar.Animate();
			s.Remove(this);
		}
	}
}
