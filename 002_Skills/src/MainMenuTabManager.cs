/*
 * Switches the lobby panel between the friends-ranking and daily-league tabs and hosts raid-event
 * widgets under the friends-ranking tab. The friends tab switches locally. The daily-league button
 * and its info, reward and last-ranking buttons delegate to LpLobbyControl, which is fetched
 * lazily. The raid reward and result widgets are created once at the same local position and
 * reused after that. RaidEventInProgress becomes true after the result widget is set up and false
 * after the reward widget is set up.
 */
using System.IO;

using UnityEngine;

public class MainMenuTabManager : MonoBehaviour {
	public GameObject _tabFriendsRanking;
    public GameObject _tabDailyLeague;
	
	public UIButton _tabFriendsRankingButton;
	public UIButton _tabDailyLeagueButton;
	
	private RaidEventReward _raidEventReward;
	private RaidEventResult_Lobby _raidEventResult;
	
	private LpLobbyControl _controls;
	/// <summary>
	/// The getter caches LpLobbyControl.instance. Unity's bool conversion treats a destroyed object
	/// as false, so the getter fetches it again.
	/// </summary>
	public LpLobbyControl controls { get { if(!_controls) _controls = LpLobbyControl.instance; return _controls; } }
	
	public bool RaidEventInProgress {
		get;
		private set;
	}
	
	// Use this for initialization
	void Start () {
		RaidEventInProgress = false;
		EnableFriendsRankingTab();
	}
	
	public void EnableFriendsRankingTab() {
		_tabFriendsRanking.gameObject.SetActive(true);
		_tabDailyLeague.gameObject.SetActive(false);
		// The button of the visible tab is disabled, and the other button is set to normal.
		_tabFriendsRankingButton.SetControlState(UIButton.CONTROL_STATE.DISABLED);
		_tabDailyLeagueButton.SetControlState(UIButton.CONTROL_STATE.NORMAL);
	}
	
	public void EnableDailyLeagueTab() {
		_tabFriendsRanking.gameObject.SetActive(false);
		_tabDailyLeague.gameObject.SetActive(true);
		_tabFriendsRankingButton.SetControlState(UIButton.CONTROL_STATE.NORMAL);
		_tabDailyLeagueButton.SetControlState(UIButton.CONTROL_STATE.DISABLED);
	}
	
	public void OnTabFriendsRankingButtonClicked() {
		Speaker.instance.Play(SoundTags.Button);
		EnableFriendsRankingTab();
	}
	
	public void OnTabDailyLeagueButtonClicked() {
		Speaker.instance.Play(SoundTags.Button);
		// This does not switch tabs itself. Showing the daily-league tab is left to
		// LpLobbyControl.
		controls.OnTabDailyLeagueButtonClicked();
	}
	
	public void OnDailyLeagueInfoButtonClicked() {
		Speaker.instance.Play(SoundTags.Button);
		controls.OnLeagueInfoButtonClicked();
	}
	
	public void OnDailyLeagueRewardButtonClicked() {
		Speaker.instance.Play(SoundTags.Button);
		controls.OnDailyLeagueRewardButtonClicked();
	}
	
	public void OnDailyLeagueLastReagueRankingButtonClicked() {
		Speaker.instance.Play(SoundTags.Button);
		controls.OnDailyLeagueLastLeagueRankingButtonClicked();
	}

	public void InitRaidEventReward(XXP_LINEPANGPANG_V40_0_RaidEventNotifyRewardToC raidEventNoti) {
		RaidEventInProgress = false;
		if(_raidEventReward == null) {
			// The widget is created only on the first call, and later calls reinitialize the
			// existing one.
			_raidEventReward = RaidEventReward.Create(_tabFriendsRanking.transform, new Vector3(-86f, -548f, -7f));
		}
		
		_raidEventReward.Initialize(raidEventNoti);
	}
	
	public void DestroyRaidEventReward() {
		// Unity's == null reports a destroyed object as null, so a later InitRaidEventReward
		// creates a new widget.
		if(_raidEventReward != null) {
			_raidEventReward.gameObject.SetActive(false);
			GameObject.Destroy(_raidEventReward.gameObject);
		}
	}
	
	public void InitRaidEventResult(XXP_LINEPANGPANG_V40_0_RaidEventNotifyTeamScoreToC raidEventNotifyTeamScore) {
		RaidEventInProgress = true;
		if(_raidEventResult == null) {
			_raidEventResult = RaidEventResult_Lobby.Create(_tabFriendsRanking.transform, new Vector3(-86f, -548f, -7f));
		}
		
		_raidEventResult.Initialize(raidEventNotifyTeamScore);
	}
	
	public void DestroyRaidEventResult() {
		if(_raidEventResult != null) {
			_raidEventResult.gameObject.SetActive(false);
			GameObject.Destroy(_raidEventResult.gameObject);
		}
	}
}
