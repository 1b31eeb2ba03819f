/*
 * Shows an add-friend entry in the ranking list whose profile animation follows the
 * Caramel.SNS.Line sign-in state, refreshed on every enable. Its plus button either starts that
 * sign-in or opens the lobby's friends state.
 */
using UnityEngine;

public class RankingListItem_AddFriend : UIListItemContainer
{
	
	// ================================
	public PackedSprite _profile;
	
	// ================================	
	public override void Start ()
	{	
		base.Start();
	}

	public override void OnEnable ()
	{	
		base.OnEnable();

		if (!Caramel.instance.SignedinAs(Caramel.SNS.Line))
		{
			SetProfileIndex(1);		// unknown
		}
		else	// signedin to line
		{
			SetProfileIndex(0);		// mysterious
		}
	}

	/// <summary>
	/// Before the sprite has started, PlayAnim is deferred by making i the animation it plays on
	/// start.
	/// </summary>
	private void SetProfileIndex(int i)
	{
		if (_profile.Started)
		{
			_profile.PlayAnim(i);
		}
		else
		{
			_profile.defaultAnim = i;
			_profile.playAnimOnStart = true;
		}
	}

	// ================================
	private void OnPlusButtonClicked()
	{
		Logger.Log("OnPlusButtonClicked");
		if (!Caramel.instance.SignedinAs(Caramel.SNS.Line))
		{
			Logger.LogWarning("Caramel.instance.controller.lineTicket == null");

			// Sign-in is launched only while no "Loading.Social" flavor exists; otherwise the
			// click just logs.
			if (Caramel.instance.GetFlavor("Loading.Social") == null)
			{
				Caramel.instance.controller.LaunchSignin(Caramel.SNS.Line);
			}
			else
			{
				Logger.LogWarning("Caramel.instance.GetFlavor(Loading.Social) != null");
			}								
		}
		else
			LpLobbyControl.instance.SetState(LobbyState.Friends, true);
	}
}
