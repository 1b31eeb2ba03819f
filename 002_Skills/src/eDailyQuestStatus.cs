/// <summary>
/// clear must stay 0: DayQuest.SetStatus tests the cast value.
/// </summary>
public enum eDailyQuestStatus
{
	clear,
	bonus,
	fail,
	failToday,
	locking,
}
