/*
 * Slides a side menu panel in and out and routes each menu item's click to the lobby after closing
 * the menu. _sidemenuState moves from Close or Open to Moving when a slide starts, and to its end
 * state when the slide finishes. The arrow image frame and the close blocker follow each slide.
 * The item handlers call SideMenuClose first, then play a sound or send a request through
 * LpLobbyControl or a lobby message.
 */
using UnityEngine;


public class SideMenuControl : CaramelBehaviour
{
	public GameObject		_sideMenuBase;
	public GameObject	 	_closeBlocker;
	public PackedSprite		_arrowImg;
	public Transform		_inMenuPos;
	public GameObject		_cgpMenuIcon;
	public GameObject		_sideMenuBG1;
	public GameObject		_sideMenuBG2;

	private SideMenuState			_sidemenuState;
	

	public void			RefreshSideMenu()
	{
		// Frame 0 is the arrow frame used for the closed state; the slide-open completion switches
		// it to frame 1.
		_arrowImg.PlayAnim(0);
	}
	
	public void			SetCollaboIcon(bool collabo)
	{
	}

	public void			SideMenuButtonClicked()
	{
		// Only the Close and Open states toggle, so a click during a slide (Moving) does nothing.
		if (_sidemenuState == SideMenuState.Close)
		{
			SideMenuOpen();
		}
		else if (_sidemenuState == SideMenuState.Open)
		{
			SideMenuClose();
		}
	}
	
	public void			SideMenuOpen()
	{
		Speaker.instance.Play(SoundTags.Button);
		// The open position is x = -195 relative to the closed position at the origin, reached
		// with spring easing over 0.5 seconds and no delay.
		Vector3		pos = new Vector3(-195, 0, 0);
		AnimatePosition.Do(_sideMenuBase, EZAnimation.ANIM_MODE.To, pos, EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.Spring), .5f, 0f, delegate(EZAnimation anim1)
																	{
																		// The start callback sets Moving, which blocks
																		// further toggles until the completion callback
																		// runs.
																		_sidemenuState = SideMenuState.Moving;
																	}, delegate(EZAnimation anim2)
																	{
		 																_sidemenuState = SideMenuState.Open;
																		_arrowImg.PlayAnim(1);
																		// The blocker is enabled only after the panel is
																		// fully open, and the close slide disables it as
																		// soon as it starts.
																		_closeBlocker.SetActive(true);
																	});
	}
	
	public void			SideMenuClose()
	{
		// A close on an already closed menu returns with no sound or animation, so the item
		// handlers can call this every time.
		if (_sidemenuState == SideMenuState.Close)
		{
			return;
		}
		
		Speaker.instance.Play(SoundTags.Close);
		Vector3		pos = new Vector3(0, 0, 0);
		AnimatePosition.Do(_sideMenuBase, EZAnimation.ANIM_MODE.To, pos, EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.EaseInSine), .5f, 0f, delegate(EZAnimation anim1)
																	{
																		_sidemenuState = SideMenuState.Moving;
																		_closeBlocker.SetActive(false);
																	}, delegate(EZAnimation anim2)
																	{
																		_arrowImg.PlayAnim(0);
		 																_sidemenuState = SideMenuState.Close;
																		_closeBlocker.SetActive(false);
																	});
	}
	
	public void			FrameButtonClicked()
	{
		Logger.Log("FrameButtonClicked");
		SideMenuClose();
		
		// With no joined lobby it reconnects instead of sending the frame inventory request with
		// the user number.
		if (caramel.joinedLobby == null)
			RetryConnect();
		else
			LobbyRelay(
				MakeMessage(
					typeof(XXP_TELRERO_V9_5_FrameInventoryToS),
					"userNo",				(long)caramel.user._number
					)
				);
	}
	
	private void		MinimonButtonClicked()
	{
		Logger.Log("MinimonButtonClicked");
		SideMenuClose();
		Speaker.instance.Play(SoundTags.Button);
		LpLobbyControl.instance.RequestPetMain();
	}
	
	private void		DailyMissionButtonClicked()
	{
		Logger.Log("DailyMissionButtonClicked");
		SideMenuClose();
		LpLobbyControl.instance.OnDailyQuestButtonClicked();
	}
	
	private void		PopQuestButtonClicked()
	{
		Logger.Log("PopQuestButtonClicked");
		Speaker.instance.Play(SoundTags.Button);
		SideMenuClose();
		PopQuestControl.instance.OnPopQuestButtonClicked();
		LpLobbyControl.instance.RequestPopQuest(0);
	}
	
	private void		TreasureBoxButtonClicked()
	{
		Logger.Log("TreasureBoxButtonClicked");
		Speaker.instance.Play(SoundTags.Button);
		SideMenuClose();
		LpLobbyControl.instance.RequestTreasureBox();
	}

	private void		DailySpinButtonClicked()
	{
		Logger.Log("DailySpinButtonClicked");
		Speaker.instance.Play(SoundTags.Button);
		SideMenuClose();
		LpLobbyControl.instance.RequestDailyBonus();
	}

	private void		HyperBlockLevelInfoButtonClicked()
	{
		Logger.Log("HyperBlockLevelInfoButtonClicked");
		Speaker.instance.Play(SoundTags.Button);
		SideMenuClose();
		LpLobbyControl.instance.OnHyperBlockLevelInfoButtonClicked();
	}

	private void		ShowOfferwallButtonClicked()
	{
		Logger.Log("ShowOfferwallButtonClicked");
		Speaker.instance.Play(SoundTags.Button);
		SideMenuClose();
	}
}
