/// <summary>
/// Five states in declaration order, from clear at 0 to locking at 4.
/// </summary>
public enum eDailyQuestStatus
{
	clear,
	bonus,
	fail,
	failToday,
	locking,
}
