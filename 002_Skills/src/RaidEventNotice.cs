/*
 * Builds the raid event notice screen from the same message as the main screen: period label, the
 * player's team title and "fight for your team" text, the target character with its flag, and a
 * language-specific layout for the reward description. Initialize runs these steps once. Unlike
 * the main screen, the flag follows the player's own team rather than the winner, and the loser
 * flag is hidden. Close and info buttons restore the lobby state or open the info page.
 */
using XDR;
using UnityEngine;

public class RaidEventNotice : CaramelBehaviour
{
	/// <summary>
	/// Holds no None value, so a teamId of 0 matches neither case in _updateCharacter.
	/// </summary>
	private enum RaidEventTeam
	{
		RedTeam = 1,
		WhiteTeam
	}

	[SerializeField]
	private SpriteText _eventPeriodLabel;

	[SerializeField]
	private Transform _characterPivot;

	[SerializeField]
	private RaidEventCharacterFlagPivot[] _flagPivots = new RaidEventCharacterFlagPivot[0];

	[SerializeField]
	private PackedSprite _loserFlagSprite;

	[SerializeField]
	private PackedSprite _winnerFlagSprite;

	[SerializeField]
	public GameObject _redTeamTitle;

	[SerializeField]
	public GameObject _whiteTeamTitle;

	[SerializeField]
	private SpriteTextDecoration _targetBlockName;

	[SerializeField]
	private SpriteTextDecoration _fightForYourTeamDesc;

	[SerializeField]
	private GlobalText _rewardDesc;

	[SerializeField]
	private GlobalText _rewardDesc_Shadow;

	public void Initialize(XXP_LINEPANGPANG_V40_0_RaidEventMainToC msg)
	{
		_updateEventPeriod(msg.startMon, msg.startDay, msg.startHour, msg.startMinute, msg.endMon, msg.endDay, msg.endHour, msg.endMinute);
		_updateTeam(msg);
		_updateCharacter(msg);
		_updateRewardDescription();
	}

	public void OnCloseButtonClicked()
	{
		Speaker.instance.Play(SoundTags.Close);
		LpLobbyControl.instance.RestoreState();
	}

	public void OnRaidEventInfoButtonClicked()
	{
		controller.LaunchWeb(" ", StringValues.RaidEventInfoUrl_aos);
	}

	/// <summary>
	/// teamId picks the flag frame and facing: red uses frame 0 and normal scale, white frame 1 and
	/// mirrored. Any other teamId leaves the frame and scale as they were.
	/// </summary>
	private void _updateCharacter(XXP_LINEPANGPANG_V40_0_RaidEventMainToC msg)
	{
		long value = 0L;
		long value2 = 0L;
		msg.mapTeamScore.TryGetValue(1, out value);
		msg.mapTeamScore.TryGetValue(2, out value2);
		RaidEventTeam raidEventTeam = (RaidEventTeam)msg.teamId;
		_winnerFlagSprite.PlayAnim();
		_loserFlagSprite.PlayAnim();
		switch (raidEventTeam)
		{
		case RaidEventTeam.RedTeam:
			_winnerFlagSprite.SetCurFrame(0);
			_loserFlagSprite.gameObject.SetActive(false);
			_characterPivot.localScale = new Vector3(1f, 1f, 1f);
			break;
		case RaidEventTeam.WhiteTeam:
			_winnerFlagSprite.SetCurFrame(1);
			_loserFlagSprite.gameObject.SetActive(false);
			_characterPivot.localScale = new Vector3(-1f, 1f, 1f);
			break;
		}
		_winnerFlagSprite.PauseAnim();
		_loserFlagSprite.PauseAnim();
		// targetType is both the pivot index and the HyperBlockType value for the name below.
		_setCharacter(msg.targetType);
		string empty = string.Empty;
		switch ((HyperBlockType)msg.targetType)
		{
		case HyperBlockType.HYPER_BLOCK_4_YELLOW_DUCK:
			empty = StringValues.YellowSallyHyperBlock;
			break;
		case HyperBlockType.HYPER_BLOCK_4_BROWN:
			empty = StringValues.BrownHyperBlock;
			break;
		case HyperBlockType.HYPER_BLOCK_4_GREEN_FROG:
			empty = StringValues.GreenLeonardHyperBlock;
			break;
		case HyperBlockType.HYPER_BLOCK_4_PINK_CONY:
			empty = StringValues.PinkConyHyperBlock;
			break;
		case HyperBlockType.HYPER_BLOCK_4_WHITE_MOON:
			empty = StringValues.WhiteMoonHyperBlock;
			break;
		case HyperBlockType.HYPER_BLOCK_4_RED_MOON:
			empty = StringValues.RedMoonHyperBlock;
			break;
		case HyperBlockType.HYPER_BLOCK_4_BLUE_CAT:
			empty = StringValues.BlueJessicaHyperBlock;
			break;
		}
		// A targetType with no case gives PopBlock an empty block name.
		_targetBlockName.Text = string.Format(StringValues.PopBlock, empty);
	}

	/// <summary>
	/// Shows only the pivot at index and, when index is in range, attaches both flags to it; this
	/// screen has no necklace or target block sprites.
	/// </summary>
	private void _setCharacter(int index)
	{
		for (int i = 0; i < _flagPivots.Length; i++)
		{
			_flagPivots[i].gameObject.SetActive(i == index);
		}
		if (_flagPivots != null && _flagPivots.Length > index)
		{
			_flagPivots[index].SetWinnerFlag(_winnerFlagSprite.gameObject);
			_flagPivots[index].SetLoserFlag(_loserFlagSprite.gameObject);
		}
	}

	private void _updateEventPeriod(byte startMonth, byte startDay, byte startHour, byte startMinute, byte endMonth, byte endDay, byte endHour, byte endMinute)
	{
		_eventPeriodLabel.Text = string.Format("{0:D2}/{1:D2} {2:D2}:{3:D2} ~ {4:D2}/{5:D2} {6:D2}:{7:D2}", startMonth, startDay, startHour, startMinute, endMonth, endDay, endHour, endMinute);
	}

	/// <summary>
	/// Any teamId other than 1, including 0, shows the white title and the white team name.
	/// </summary>
	private void _updateTeam(XXP_LINEPANGPANG_V40_0_RaidEventMainToC msg)
	{
		string empty = string.Empty;
		if (msg.teamId == 1)
		{
			_redTeamTitle.SetActive(true);
			_whiteTeamTitle.SetActive(false);
			empty = StringValues.RaidRedTeam;
		}
		else
		{
			_redTeamTitle.SetActive(false);
			_whiteTeamTitle.SetActive(true);
			empty = StringValues.RaidWhiteTeam;
		}
		_fightForYourTeamDesc.Text = string.Format(StringValues.RaidRedWhiteFightForYourTeam, empty);
	}

	/// <summary>
	/// Japanese, Korean and Chinese each move the description to their own x offset and set line
	/// spacing 1.5 on the text and its shadow; other languages keep the prefab's layout.
	/// </summary>
	private void _updateRewardDescription()
	{
		if (LPUIManager.language == SystemLanguage.Japanese)
		{
			_rewardDesc.transform.localPosition = new Vector3(-252f, -20f, -2f);
			_rewardDesc.SetLineSpacing(1.5f);
			_rewardDesc_Shadow.SetLineSpacing(1.5f);
		}
		else if (LPUIManager.language == SystemLanguage.Korean)
		{
			_rewardDesc.transform.localPosition = new Vector3(-270f, -20f, -2f);
			_rewardDesc.SetLineSpacing(1.5f);
			_rewardDesc_Shadow.SetLineSpacing(1.5f);
		}
		else if (LPUIManager.language == SystemLanguage.Chinese)
		{
			_rewardDesc.transform.localPosition = new Vector3(-275f, -20f, -2f);
			_rewardDesc.SetLineSpacing(1.5f);
			_rewardDesc_Shadow.SetLineSpacing(1.5f);
		}
	}
}
