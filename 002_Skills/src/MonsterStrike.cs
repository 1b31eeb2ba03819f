/*
 * Holds inspector references for an event screen's date, reward covers, buttons, images and
 * descriptions; its close handler returns the lobby to the common state.
 */
using UnityEngine;

public class MonsterStrike : CaramelBehaviour {


	public SpriteText _eventDate;
	
	public GameObject[]	_rewardedCovers;
	
	public GameObject[] _rewardButtons;
	public GameObject[] _rewardImgs;
	
	public PackedSprite[] _rewardDescs;
	public PackedSprite[] _rewardBases;
	
	public GameObject _oneStarImg;
	
	public void OnMonsterStrikeCloseButtonClicked()
	{
		Logger.LogWarning("OnMonsterStrikeCloseButtonClicked");
		
		LpLobbyControl.instance.OnCloseCommonLobbyState();
	}
	
}
