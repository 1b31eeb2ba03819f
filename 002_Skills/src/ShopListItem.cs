/*
 * Provides the shared row fields that ShopControl fills, and marks a row as a gift when userNo is
 * nonzero. The heart-request button launches Line sign-in when the user isn't signed in and no
 * "Loading.Social" flavor exists; otherwise it switches the lobby to RequestHeart.
 */
using UnityEngine;

public class ShopListItem : UIListItemContainer
{
	public PackedSprite _icon;
	public SpriteText _quantity; 
	public SpriteText _price; 
	public GlobalText _bonus;
	
	//Ruby
	private long _userNo;
	
	public long userNo
	{
		get { return _userNo; }
		set { _userNo = value; }
	}
	
	public bool isGift
	{
		get { return (_userNo != 0 ? true : false); }
	}

	public override void Start()
	{
		base.Start();
	}
	
	protected void OnRequestHeartClicked()
	{
		Logger.Log("Shop - OnRequestHeartClicked");
		
		Speaker.instance.Play(SoundTags.Button);
		if( Caramel.instance.SignedinAs( Caramel.SNS.Line ) == false )
		{
			var flavor = Caramel.instance.GetFlavor( "Loading.Social" );
			if( flavor == null )
			{
				Logger.Log("LaunchSignin");
				Caramel.instance.controller.LaunchSignin( Caramel.SNS.Line );
			}
		}
		else
		{
			//이미 로그인 된 유저 or NotConnected 도 여기.. 팝업 띄우기.
			LpLobbyControl.instance.SetState( LobbyState.RequestHeart, true );
		}
	}
}
