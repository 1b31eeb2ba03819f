/// <summary>
/// Days of the week board: Mon to Sun are the slots 0 to 6 and Bonus is slot 7.
/// </summary>
public enum eDailyQuest
{
	Mon,
	Tue,
	Wed,
	Thu,
	Fri,
	Sat,
	Sun,
	Bonus,
	Err,
}
