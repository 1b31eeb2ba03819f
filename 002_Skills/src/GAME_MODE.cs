/// <summary>
/// Play mode of a round. Stage names the modes in capitals and Scoreboard in words; both names
/// stand for the same value.
/// </summary>
public enum GAME_MODE
{
	TimeAttack,
	League,
	TIMEATTACK = TimeAttack,
	LEAGUE = League
}
