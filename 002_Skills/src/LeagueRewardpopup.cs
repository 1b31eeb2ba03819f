/*
 * Shows the league reward popup from the server's accept-league-gift reply, and hides it again
 * when OK is pressed. The title frame depends on the UI language and the league type. The reward
 * area shows either a trophy picked by ranking or a treasure key, with the count label moved to
 * suit each.
 */
using UnityEngine;

public class LeagueRewardpopup : MonoBehaviour
{
	public PackedSprite _rewardTitle;

	public SpriteText _leagueCount;

	public SpriteText _ranking;

	public GameObject _trophyReward;

	public GameObject _trasureKey;

	public SpriteText _rewardCount;

	public PackedSprite _trophyImage;

	public void PopupLeagueReward(XXP_TELRERO_V24_AcceptLeagueGiftInMailBoxToC msg)
	{
		base.gameObject.SetActive(true);
		CaramelBehaviour.AdjustPosition(base.transform, 34f);
		// Frame 0 is used for Japanese and frame 1 for every other language. The count label moves
		// to match.
		int frameNum = 1;
		if (LPUIManager.language == SystemLanguage.Japanese)
		{
			frameNum = 0;
			this._leagueCount.transform.localPosition = new Vector3(-5f, 74f, -1f);
		}
		else
		{
			frameNum = 1;
			this._leagueCount.transform.localPosition = new Vector3(-30f, 66f, -1f);
		}
		if (msg.leagueType == 1)
		{
			this._rewardTitle.PlayAnim(0, frameNum);
		}
		else
		{
			this._rewardTitle.PlayAnim(1, frameNum);
		}
		// Pausing holds the chosen frame as a still title.
		this._rewardTitle.PauseAnim();
		this._leagueCount.Text = msg.leagueSeq.ToString();
		this._ranking.Text = msg.leagueRanking.ToString();
		// Item types other than 1 and 3 leave both reward objects as they were, but the count is
		// still updated.
		if (msg.itemType == 1)
		{
			this._trophyReward.SetActive(true);
			this._trasureKey.SetActive(false);
			Vector3 localPosition = this._rewardCount.transform.localPosition;
			localPosition.x = 61f;
			this._rewardCount.transform.localPosition = localPosition;
			uint leagueRanking = msg.leagueRanking;
			// Rank 1 plays trophy animation 2 and rank 2 plays 1; every other rank plays 0.
			if (leagueRanking != 1u)
			{
				if (leagueRanking != 2u)
				{
					this._trophyImage.PlayAnim(0);
				}
				else
				{
					this._trophyImage.PlayAnim(1);
				}
			}
			else
			{
				this._trophyImage.PlayAnim(2);
			}
		}
		else if (msg.itemType == 3)
		{
			this._trophyReward.SetActive(false);
			this._trasureKey.SetActive(true);
			Vector3 localPosition2 = this._rewardCount.transform.localPosition;
			localPosition2.x = 13f;
			this._rewardCount.transform.localPosition = localPosition2;
		}
		this._rewardCount.Text = msg.rewardCount.ToString();
	}

	private void OnOkButtonClicked()
	{
		Speaker.instance.Play(SoundTags.Close);
		base.gameObject.SetActive(false);
		// Re-parents the hidden popup under the /popups object, but only when that object exists.
		GameObject x = GameObject.Find("/popups");
		if (null != x)
		{
			base.transform.parent = x.transform;
		}
	}
}
