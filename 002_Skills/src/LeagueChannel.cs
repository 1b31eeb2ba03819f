/*
 * Fills two labels from the league channel reply, one for the score league and one for the mission
 * league. Each label shows the league's sequence and its start and end dates; the mission label
 * adds the league title.
 */
using UnityEngine;

public class LeagueChannel : MonoBehaviour
{
	public SpriteText _scoreLeague;
	public SpriteText _missionLeague;

	public void SetChannelInfo(XXP_TELRERO_V8_LeagueChannelToC msg)
	{
		var score = msg.scoreLeaugeInfo;
		// {0:00} pads to two digits: leagueSeq 3, start 7/1 and end 7/14 show "03 07/01 - 07/14".
		_scoreLeague.Text = string.Format("{0:00} {1:00}/{2:00} - {3:00}/{4:00}",
			score.leagueSeq, score.startMonth, score.startDay, score.endMonth, score.endDay);

		var mission = msg.missionLeagueInfo;
		_missionLeague.Text = string.Format("{0:00} {1:00}/{2:00} - {3:00}/{4:00} {5}",
			mission.leagueSeq, mission.startMonth, mission.startDay, mission.endMonth, mission.endDay, mission.leagueTitle);
	}
}
