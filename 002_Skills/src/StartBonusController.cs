using UnityEngine;

/// <summary>
/// Shows the start bonus a treasure chest gave: the new level and start score.
/// </summary>
public class StartBonusController : MonoBehaviour
{
	public SpriteText _level;
	public SpriteText _score;

	public void Process(XXP_TELRERO_V41_0_OpenTreasureChestToC msg)
	{
		_level.Text = msg.startBonusScoreLV.ToString();
		_score.Text = msg.startBonusScore.ToString("N0");
	}
}
