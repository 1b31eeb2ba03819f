/// <summary>
/// State of a bingo quest unit. The values run from NONE at 0 to COMPLETE at 4, in declared order.
/// </summary>
public enum ELpBingoQuestUnitState
{
	NONE,
	NORMAL,
	SELECT,
	FINISHED,
	COMPLETE,
}
