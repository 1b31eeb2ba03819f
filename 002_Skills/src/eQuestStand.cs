/// <summary>
/// Frames of the day-of-week sprite.
/// </summary>
public enum eQuestStand
{
	normal,
	select,
	clear,
	@lock,
}
