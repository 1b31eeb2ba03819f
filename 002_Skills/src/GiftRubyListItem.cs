/*
 * Shows one friend's cash gift mail as a list row and handles its send and accept buttons. SetInfo
 * fills the message label and stores the friend's user number, mail id and photo URL. Enabling the
 * row starts a portrait download into the profile sprite, and disabling it cancels that download.
 * If the current texture is unnamed, disabling also destroys it and puts the default texture back.
 */
#pragma warning disable 162


using UnityEngine;
using System;

public class GiftRubyListItem : UIListItemContainer
{
	public Sprite _profile;

	public DynamicText _msgLabel;

	public string _photoUrl = string.Empty;

	public Texture2D _defaultTexture;

	public long _userNo;

	public long _mailIdentifier;

	public ushort _cash;

	public override void Start()
	{
		base.Start();
	}

	public override void OnDestroy()
	{
		_profile = null;
		_msgLabel = null;
	}

	void OnSendButtonClicked()
	{
		Logger.Log("OnSendButtonClicked");

		LpLobbyControl.instance.OnGiftButtonClicked(_userNo);
	}

	void OnAcceptButtonClicked()
	{
		Logger.Log("OnAcceptButtonClicked");

		if (Caramel.instance.joinedLobby == null)
		{
			CaramelBehaviour.RetryConnect();
			// With no joined lobby the accept message is not sent; only a reconnect is started, so
			// the player has to press accept again.
			return;
		}
		// The mail index sent is this row's Index in its list, cast to uint, alongside the stored
		// mail id.
		CaramelBehaviour.LobbyRelay(CaramelBehaviour.MakeMessage(typeof(XXP_TELRERO_V2_AcceptCashInCashMailBoxToS),
															"userNo", (long)Caramel.instance.user._number,
															"mailIndex", (uint)this.Index,
															"mailID", _mailIdentifier));
	}

	public void SetInfo(XXP_TELRERO_V2_CashMailInfo info)
    {
        _msgLabel.Text = string.Format(StringValues.MyGiftMgs, info.friendNick, info.cash);
        _userNo = info.friendUserNo;
        _mailIdentifier = info.mailID;
        _photoUrl = info.photoURL;
    }

    public override void OnEnable()
    {
        base.OnEnable();

        if (string.IsNullOrEmpty(_photoUrl))
            return;

        PortraitLoader.Download(_profile, _photoUrl, _userNo);
    }

    public override void OnDisable()
    {
        base.OnDisable();

        if (string.IsNullOrEmpty(_photoUrl))
            return;

        PortraitLoader.CancelDownload( _photoUrl, _userNo );

        Texture tex = _profile.renderer.material.mainTexture;
        // The implicit bool test skips a missing or destroyed texture. Only an unnamed texture is
        // destroyed, and a named one is left in place.
        if (tex && tex.name.Length == 0)
        {
            GameObject.Destroy(tex);
            _profile.renderer.material.mainTexture = _defaultTexture;
        }
    }
}
