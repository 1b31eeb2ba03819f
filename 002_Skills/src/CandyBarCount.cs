/// <summary>
/// Candy bars a minimon skill adds to the fever gauge's reward.
/// </summary>
public enum CandyBarCount
{
	None,
	NoCandyBar = None,
	CandyBar1,
	CandyBar2
}
