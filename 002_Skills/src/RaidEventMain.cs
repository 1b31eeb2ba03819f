/*
 * Builds the raid event main screen from one server message given to Initialize, which fills the
 * period label, team titles, score gauges, event progress and target character in that order, and
 * shows the final result panel only once the raid is no longer current. Team scores and the split
 * between them are animated by iTween callbacks that store values in fields and set a dirty flag.
 * Update redraws the gauges and labels while that flag is set. The static GetWinnerTeam and
 * CheckIfMyTeamWin hold the winner rules and need no instance. Button handlers relay requests to
 * the lobby or open popups.
 */
using UnityEngine;

public class RaidEventMain : CaramelBehaviour
{
	/// <summary>
	/// Values match the keys of msg.mapTeamScore and the values of msg.teamId; None (0) means the
	/// player belongs to no team.
	/// </summary>
	public enum RaidEventTeam
	{
		None = 0,
		RedTeam = 1,
		WhiteTeam = 2
	}

	/// <summary>
	/// Serializable so each side's widgets can be wired in the Inspector as one group, one for red
	/// and one for white.
	/// </summary>
	[System.Serializable]
	private class TeamUI
	{
		[SerializeField]
		public GameObject _teamTitle;

		[SerializeField]
		public UIProgressBar _teamScoreGauge;

		[SerializeField]
		public SpriteTextDecoration _teamScoreLabel;

		/// <summary>
		/// Particle object shown only for the player's own team when that team won;
		/// _updateGameResult turns it on.
		/// </summary>
		[SerializeField]
		public GameObject _effect;
	}

	[SerializeField]
	private SpriteText _eventPeriodLabel;

	[SerializeField]
	private Transform _teamGaugeSpark;

	[SerializeField]
	private UIProgressBar _eventProgress;

	[SerializeField]
	private SpriteTextDecoration _eventGoalCount;

	[SerializeField]
	private SpriteTextDecoration _eventCurrCount;

	[SerializeField]
	private SpriteTextDecoration _eventLevel;

	[SerializeField]
	private SpriteTextDecoration _acquiredCount;

	[SerializeField]
	private RewardIcon _rewardIcon;

	[SerializeField]
	private GameObject _rewardUnchecked;

	[SerializeField]
	private GameObject _rewardChecked;

	[SerializeField]
	private TeamUI _redTeamUI;

	[SerializeField]
	private TeamUI _whiteTeamUI;

	[SerializeField]
	private GameObject _cheerUpButton;

	[SerializeField]
	private Transform _characterPivot;

	[SerializeField]
	private RaidEventCharacterFlagPivot[] _flagPivots = new RaidEventCharacterFlagPivot[0];

	[SerializeField]
	private PackedSprite _loserFlagSprite;

	[SerializeField]
	private PackedSprite _winnerFlagSprite;

	[SerializeField]
	private CharacterNecklacePivot[] _necklacePivots = new CharacterNecklacePivot[0];

	[SerializeField]
	private GameObject _necklace;

	[SerializeField]
	private PackedSprite _targetBlock1;

	[SerializeField]
	private PackedSprite _targetBlock2;

	[SerializeField]
	private SpriteTextDecoration _targetBlockName;

	[SerializeField]
	private GameObject _gameResult;

	[SerializeField]
	private GameObject _gameResultWin;

	[SerializeField]
	private GameObject _gameResultLose;

	[SerializeField]
	private GameObject _gameResultUnparticipation;

	/// <summary>
	/// Tweened values written by the iTween onupdate callbacks and read by Update.
	/// </summary>
	private long _animatedRedTeamScore;

	private long _animatedWhiteTeamScore;

	/// <summary>
	/// 0.5 puts the gauge split in the middle before any tween runs.
	/// </summary>
	private float _animatedTeamScoreRatio = 0.5f;

	/// <summary>
	/// Starts true so the first Update draws the gauges once, with zero scores and a centred split.
	/// </summary>
	private bool _needToUpdateTeamScores = true;

	/// <summary>
	/// Parent of the cheer-up button, set in Initialize; Initialize must run before
	/// OnSetActiveFingerButton or OnRankingButtonClicked use it.
	/// </summary>
	[HideInInspector]
	public GameObject fingerButton;

	/// <summary>
	/// Redraws only after a tween callback has changed a value, so frames with no change skip the
	/// label formatting.
	/// </summary>
	private void Update()
	{
		if (_needToUpdateTeamScores)
		{
			_updateTeamScores(_animatedRedTeamScore, _animatedWhiteTeamScore, _animatedTeamScoreRatio);
		}
	}

	/// <summary>
	/// _updateGameResult runs before _updateCharacter so that chearTeam, cleared below for a
	/// finished raid, is already false when _updateCharacter sets the cheer-up button from it.
	/// </summary>
	public void Initialize(XXP_LINEPANGPANG_V40_0_RaidEventMainToC msg)
	{
		fingerButton = _cheerUpButton.transform.parent.gameObject;
		if (msg.currentRaid)
		{
			_gameResult.SetActive(false);
		}
		else
		{
			// A finished raid can't be cheered for; clearing the flag makes _updateCharacter hide
			// the cheer-up button.
			msg.chearTeam = false;
			_updateGameResult(msg);
		}
		_updateEventPeriod(msg.startMon, msg.startDay, msg.startHour, msg.startMinute, msg.endMon, msg.endDay, msg.endHour, msg.endMinute);
		_updateTeam(msg);
		_updateEventProgress(msg);
		_updateCharacter(msg);
	}

	public void OnCloseButtonClicked()
	{
		Speaker.instance.Play(SoundTags.Close);
		LpLobbyControl.instance.RestoreState();
	}

	/// <summary>
	/// Opens the raid event info page through controller.LaunchWeb with the address held in
	/// StringValues.
	/// </summary>
	public void OnRaidEventInfoButtonClicked()
	{
		controller.LaunchWeb(" ", StringValues.RaidEventInfoUrl_aos);
	}

	public void OnHyperBlockInfoButtonClicked()
	{
		controller.LaunchWeb(" ", StringValues.HyperBlockInfoUrl_aos);
	}

	/// <summary>
	/// Tapping the character acts as the cheer-up button while that button is visible, and as the
	/// ranking button otherwise.
	/// </summary>
	public void OnCharacterClicked()
	{
		if (_cheerUpButton.activeSelf)
		{
			OnCheerUpButtonClicked();
		}
		else
		{
			OnRankingButtonClicked();
		}
	}

	public void OnSetActiveFingerButton(bool buttonFlag)
	{
		fingerButton.SetActive(buttonFlag);
	}

	/// <summary>
	/// The PlayerPrefs key is written once the player has chosen whether to share a profile (1
	/// shown, 0 hidden); after that the ranking popup opens directly.
	/// </summary>
	public void OnRankingButtonClicked()
	{
		if (PlayerPrefs.HasKey("RaidRankingProfile"))
		{
			// The finger button is hidden before the popup opens, and further taps while it is
			// hidden return without opening another popup.
			if (fingerButton.activeSelf)
			{
				OnSetActiveFingerButton(false);
			}
			else
			{
				return;
			}
			LpLobbyControl.instance.ShowRaidEventRankingPopup();
		}
		else if (!Caramel.instance.SignedinAs(Caramel.SNS.Line))
		{
			Debug.LogWarning("Caramel.instance.SignedinAs(Caramel.SNS.Line) == false");
			if (Caramel.instance.GetFlavor("Loading.Social") == null)
			{
				ShowOkayDialog(StringValues.GameStartLineLogin, delegate
				{
					Caramel.instance.controller.LaunchSignin(Caramel.SNS.Line);
				}, null);
			}
			else
			{
				Debug.LogWarning("Caramel.instance.GetFlavor(Loading.Social) != null");
			}
		}
		else
		{
			// For a signed-in first visit, each of the popup's two callbacks stores the choice in
			// PlayerPrefs and sends it to the server as showProfile true or false with the user's
			// number.
			EnterRaidEventRankingPopup enterRaidEventRankingPopup = EnterRaidEventRankingPopup.CreatePopup(LpLobbyControl.instance.transform);
			enterRaidEventRankingPopup.ShowPopup(delegate
			{
				PlayerPrefs.SetInt("RaidRankingProfile", 1);
				LobbyRelay(MakeMessage(typeof(XXP_TELRERO_V42_0_RedWhiteShowProfileToS), "userNo", (long)caramel.user._number, "showProfile", true));
			}, delegate
			{
				PlayerPrefs.SetInt("RaidRankingProfile", 0);
				LobbyRelay(MakeMessage(typeof(XXP_TELRERO_V42_0_RedWhiteShowProfileToS), "userNo", (long)caramel.user._number, "showProfile", false));
			});
		}
	}

	/// <summary>
	/// Sends the cheer request with raidType 0, opens the cheer popup and hides the button, so a
	/// later character tap goes to the ranking instead.
	/// </summary>
	public void OnCheerUpButtonClicked()
	{
		LobbyRelay(MakeMessage(typeof(XXP_LINEPANGPANG_V40_0_RaidEventCheerToS), "userNo", (long)caramel.user._number, "raidType", (byte)0));
		RaidEventCheerPopup.ShowPopup(LpLobbyControl.instance.PopupAnchor);
		_cheerUpButton.SetActive(false);
	}

	/// <summary>
	/// Compares the scores under keys 1 (red) and 2 (white); a missing key counts as 0. On a tie
	/// the player's own team wins, or red when the player has none. Example: red 500, white 500 and
	/// teamId 2 give WhiteTeam; with teamId 0 they give RedTeam.
	/// </summary>
	public static RaidEventTeam GetWinnerTeam(XXP_LINEPANGPANG_V40_0_RaidEventMainToC msg)
	{
		long value = 0L;
		long value2 = 0L;
		msg.mapTeamScore.TryGetValue(1, out value);
		msg.mapTeamScore.TryGetValue(2, out value2);
		if (value > value2)
		{
			return RaidEventTeam.RedTeam;
		}
		if (value2 > value)
		{
			return RaidEventTeam.WhiteTeam;
		}
		RaidEventTeam raidEventTeam = (RaidEventTeam)msg.teamId;
		if (raidEventTeam == RaidEventTeam.None)
		{
			return RaidEventTeam.RedTeam;
		}
		return raidEventTeam;
	}

	/// <summary>
	/// Returns 2 for a player with no team, 1 when the player's team is GetWinnerTeam's result,
	/// else 0. Since ties go to the player's team, a tied raid returns 1.
	/// </summary>
	public static int CheckIfMyTeamWin(XXP_LINEPANGPANG_V40_0_RaidEventMainToC msg)
	{
		RaidEventTeam raidEventTeam = (RaidEventTeam)msg.teamId;
		if (raidEventTeam == RaidEventTeam.None)
		{
			return 2;
		}
		if (raidEventTeam == GetWinnerTeam(msg))
		{
			return 1;
		}
		return 0;
	}

	/// <summary>
	/// Turns off all three result banners and both team effects first, so only the one chosen below
	/// stays visible.
	/// </summary>
	private void _updateGameResult(XXP_LINEPANGPANG_V40_0_RaidEventMainToC msg)
	{
		_gameResult.SetActive(true);
		_whiteTeamUI._effect.SetActive(false);
		_redTeamUI._effect.SetActive(false);
		_gameResultWin.SetActive(false);
		_gameResultLose.SetActive(false);
		_gameResultUnparticipation.SetActive(false);
		RaidEventTeam raidEventTeam = (RaidEventTeam)msg.teamId;
		switch (CheckIfMyTeamWin(msg))
		{
		case 0:
			_gameResultLose.SetActive(true);
			break;
		case 1:
			_gameResultWin.SetActive(true);
			if (raidEventTeam == RaidEventTeam.RedTeam)
			{
				_redTeamUI._effect.SetActive(true);
				_redTeamUI._effect.particleSystem.Play();
			}
			else if (raidEventTeam == RaidEventTeam.WhiteTeam)
			{
				_whiteTeamUI._effect.SetActive(true);
				_whiteTeamUI._effect.particleSystem.Play();
			}
			break;
		case 2:
			_gameResultUnparticipation.SetActive(true);
			break;
		}
	}

	/// <summary>
	/// Sets the cheer-up button, the flag frames and the facing from the winner, then shows the
	/// target character and its localized block name.
	/// </summary>
	private void _updateCharacter(XXP_LINEPANGPANG_V40_0_RaidEventMainToC msg)
	{
		_cheerUpButton.SetActive(msg.chearTeam);
		long value = 0L;
		long value2 = 0L;
		msg.mapTeamScore.TryGetValue(1, out value);
		msg.mapTeamScore.TryGetValue(2, out value2);
		bool inverted = false;
		// Each flag sprite is played, set to a frame and paused, which freezes it on that frame. A
		// red win puts the winner flag on frame 0 and the loser on frame 1; a white win swaps
		// them.
		_winnerFlagSprite.PlayAnim();
		_loserFlagSprite.PlayAnim();
		switch (GetWinnerTeam(msg))
		{
		case RaidEventTeam.RedTeam:
			_winnerFlagSprite.SetCurFrame(0);
			_loserFlagSprite.SetCurFrame(1);
			_characterPivot.localScale = new Vector3(1f, 1f, 1f);
			break;
		case RaidEventTeam.WhiteTeam:
			_winnerFlagSprite.SetCurFrame(1);
			_loserFlagSprite.SetCurFrame(0);
			// Scale x of -1 mirrors the character for a white win; inverted passes the same
			// mirroring on to the necklace.
			_characterPivot.localScale = new Vector3(-1f, 1f, 1f);
			inverted = true;
			break;
		}
		_winnerFlagSprite.PauseAnim();
		_loserFlagSprite.PauseAnim();
		// targetType is both the index into the pivots and block frames and the HyperBlockType
		// value used for the name.
		_setCharacter(msg.targetType, inverted);
		// A targetType with no case here leaves the name empty, and PopBlock is formatted with an
		// empty block name.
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
		_targetBlockName.Text = string.Format(StringValues.PopBlock, empty);
	}

	/// <summary>
	/// Shows only the flag pivot at index and hides the rest. When index is within _flagPivots,
	/// both flags and the necklace are attached to that pivot, so _necklacePivots needs an entry
	/// for each such index. Both target block sprites are frozen on frame index.
	/// </summary>
	private void _setCharacter(int index, bool inverted)
	{
		for (int i = 0; i < _flagPivots.Length; i++)
		{
			_flagPivots[i].gameObject.SetActive(i == index);
		}
		if (_flagPivots != null && _flagPivots.Length > index)
		{
			_flagPivots[index].SetWinnerFlag(_winnerFlagSprite.gameObject);
			_flagPivots[index].SetLoserFlag(_loserFlagSprite.gameObject);
			_necklacePivots[index].SetNecklace(_necklace, inverted);
		}
		_targetBlock1.PlayAnim();
		_targetBlock1.SetCurFrame(index);
		_targetBlock1.PauseAnim();
		_targetBlock2.PlayAnim();
		_targetBlock2.SetCurFrame(index);
		_targetBlock2.PauseAnim();
	}

	/// <summary>
	/// D2 pads each byte to two digits, e.g. month 3, day 7, 9:05 gives "03/07 09:05"; no year is
	/// shown.
	/// </summary>
	private void _updateEventPeriod(byte startMonth, byte startDay, byte startHour, byte startMinute, byte endMonth, byte endDay, byte endHour, byte endMinute)
	{
		_eventPeriodLabel.Text = string.Format("{0:D2}/{1:D2} {2:D2}:{3:D2} ~ {4:D2}/{5:D2} {6:D2}:{7:D2}", startMonth, startDay, startHour, startMinute, endMonth, endDay, endHour, endMinute);
	}

	/// <summary>
	/// Highlights the player's team title, or the winner's when the player has none, then starts
	/// three 2-second tweens: both scores from 0 and the split from the midpoint.
	/// </summary>
	private void _updateTeam(XXP_LINEPANGPANG_V40_0_RaidEventMainToC msg)
	{
		long value = 0L;
		long value2 = 0L;
		msg.mapTeamScore.TryGetValue(1, out value);
		msg.mapTeamScore.TryGetValue(2, out value2);
		RaidEventTeam teamId = (RaidEventTeam)msg.teamId;
		if (teamId == RaidEventTeam.None)
		{
			teamId = GetWinnerTeam(msg);
		}
		if (_redTeamUI != null)
		{
			_redTeamUI._teamTitle.SetActive(teamId == RaidEventTeam.RedTeam);
		}
		if (_whiteTeamUI != null)
		{
			_whiteTeamUI._teamTitle.SetActive(teamId == RaidEventTeam.WhiteTeam);
		}
		// iTween calls the named onupdate method on this GameObject with each step's float value.
		iTween.ValueTo(base.gameObject, iTween.Hash("from", 0f, "to", (float)value, "time", 2f, "onupdate", "_updateRedTeamScore", "easetype", iTween.EaseType.easeInOutExpo));
		iTween.ValueTo(base.gameObject, iTween.Hash("from", 0f, "to", (float)value2, "time", 2f, "onupdate", "_updateWhiteTeamScore", "easetype", iTween.EaseType.easeInOutExpo));
		// Red's share of the total is clamped to 0.2–0.8 so neither gauge drops below a fifth;
		// with no score it stays 0.5. Example: red 900, white 100 gives 0.9, clamped to 0.8.
		float to = 0.5f;
		if (value + value2 > 0)
		{
			to = Mathf.Clamp((float)value / (float)(value + value2), 0.2f, 0.8f);
		}
		iTween.ValueTo(base.gameObject, iTween.Hash("from", 0.5f, "to", to, "time", 2f, "onupdate", "_updateTeamScoreRatio", "easetype", iTween.EaseType.easeInOutExpo));
	}

	/// <summary>
	/// The three tween callbacks only store a value and set the flag; drawing waits for Update, so
	/// several callbacks in one frame cost a single redraw.
	/// </summary>
	private void _updateTeamScoreRatio(float ratio)
	{
		_animatedTeamScoreRatio = ratio;
		_needToUpdateTeamScores = true;
	}

	private void _updateRedTeamScore(float score)
	{
		_animatedRedTeamScore = (long)score;
		_needToUpdateTeamScores = true;
	}

	private void _updateWhiteTeamScore(float score)
	{
		_animatedWhiteTeamScore = (long)score;
		_needToUpdateTeamScores = true;
	}

	/// <summary>
	/// Red fills ratio and white 1 - ratio, so together they fill the bar. The spark sits at ratio
	/// times the red gauge width, on the boundary. Clearing the flag stops redraws until the next
	/// callback.
	/// </summary>
	private void _updateTeamScores(long redTeamScore, long whiteTeamScore, float ratio)
	{
		float x = (float)_redTeamUI._teamScoreGauge.width * ratio;
		_teamGaugeSpark.localPosition = new Vector3(x, 0f, 0f);
		if (_redTeamUI != null)
		{
			// N0 adds group separators and drops decimals, e.g. 1234567 becomes "1,234,567" under
			// an English culture.
			_redTeamUI._teamScoreLabel.Text = string.Format("{0:N0}", redTeamScore);
			_redTeamUI._teamScoreGauge.Value = ratio;
		}
		if (_whiteTeamUI != null)
		{
			_whiteTeamUI._teamScoreLabel.Text = string.Format("{0:N0}", whiteTeamScore);
			_whiteTeamUI._teamScoreGauge.Value = 1f - ratio;
		}
		_needToUpdateTeamScores = false;
	}

	/// <summary>
	/// Fills the counts, level, stacked reward count and reward icon, sets the check mark, then
	/// tweens the progress bar over 1 second.
	/// </summary>
	private void _updateEventProgress(XXP_LINEPANGPANG_V40_0_RaidEventMainToC msg)
	{
		_eventCurrCount.Text = string.Format("{0:N0}", msg.targetCurCount);
		_eventGoalCount.Text = string.Format("{0:N0}", msg.targetGoalCount);
		_eventLevel.Text = string.Format("{0}", msg.eventStep);
		_acquiredCount.Text = string.Format("{0}", msg.rewardStackCount);
		_rewardIcon.PerformRewardIcon(msg.rewardType, (uint)msg.rewardCount);
		// The checked mark shows once the current count reaches the goal, and also when the goal
		// is 0.
		if (msg.targetGoalCount <= msg.targetCurCount)
		{
			_rewardChecked.SetActive(true);
			_rewardUnchecked.SetActive(false);
		}
		else
		{
			_rewardChecked.SetActive(false);
			_rewardUnchecked.SetActive(true);
		}
		float to = 0f;
		// With a goal of 0 the bar target stays 0 and no division happens. Example: 30 of 120
		// gives 0.25.
		if (msg.targetGoalCount > 0)
		{
			to = (float)msg.targetCurCount / (float)msg.targetGoalCount;
		}
		iTween.ValueTo(base.gameObject, iTween.Hash("from", 0f, "to", to, "time", 1f, "onupdate", "_onEventProgress", "easetype", iTween.EaseType.easeInOutExpo));
		// The bar is set to empty now so it starts from zero before the tween's first update.
		_eventProgress.Value = 0f;
	}

	private void _onEventProgress(float value)
	{
		_eventProgress.Value = value;
	}
}
