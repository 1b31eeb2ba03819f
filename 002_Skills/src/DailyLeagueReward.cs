/*
 * Fills the league reward summary and description on Start and copies each into its shadow label;
 * closing hands off to the lobby control's common close.
 */
using UnityEngine;

public class DailyLeagueReward : MonoBehaviour
{
	public GlobalText	_summary;
	public GlobalText	_summary_Shadow;

	public GlobalText	_description;
	public GlobalText	_description_Shadow;

	LpLobbyControl	_controls = null;
	/// <summary>
	/// Lazily caches the lobby singleton, fetching it again while the cached one is missing or
	/// destroyed.
	/// </summary>
	public LpLobbyControl controls
	{
		get
		{
			if(!_controls)
				_controls = LpLobbyControl.instance;
			return _controls;
		}
	}

	void Start() 
	{
		_summary.Text = StringValues.LeagueRewardSummary;
		_summary_Shadow.Text = _summary.Text;

		_description.Text = StringValues.LeagueRewardDescription;
		_description_Shadow.Text = _description.Text;
	}

	public void OnCloseButtonClicked() {
		controls.OnCloseCommonLobbyState();
	}
}
