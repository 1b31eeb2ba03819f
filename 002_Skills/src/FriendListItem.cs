/*
 * Represents one row of the friend list, holding the friend's user number and portrait URL and
 * reacting to the row's buttons. FriendList fills a row through SetInfoInvite or SetInfoRequest.
 * The invite and heart-request handlers ask for confirmation and, once a lobby is joined, relay a
 * request carrying the player's number, the friend's number and the row's Index. The gift handler
 * hands the friend to the lobby control instead. Enabling the row starts the portrait download,
 * and disabling it cancels the download and puts back the default texture.
 */
using UnityEngine;
using LitJson;


public class FriendListItem : UIListItemContainer
{
    public DynamicText _nickname;
    public Sprite _profile;

    //손상된 이미지 다운로드시 교체해줄 default image texture
    public Texture2D _defaultTexture;

    public SpriteText _popCoinCount;

    private long _userNo;
    /// <summary>
    /// Starts empty so OnEnable and OnDisable skip portrait work for rows that never received a
    /// URL.
    /// </summary>
    private string _photoUrl = string.Empty;

    public static Caramel caramel { get { return Caramel.instance; } }
    public long userNo 
    {
        get { return _userNo; }
    }
    public string photoUrl 
    {
        get { return _photoUrl; }
    }

    public override void Start()
    {
        base.Start();
    }

    public override void OnDestroy()
    {
        _nickname = null;
        _profile = null;
    }

    //초대시 Info.
    public void SetInfoInvite(long userNo, string photoURL, int popcoin)
    {
        _userNo = userNo;
        _photoUrl = photoURL;
        // The reward is shown with a leading plus sign, so 30 becomes "+30".
        _popCoinCount.Text = "+" + popcoin.ToString();
    }

    //요청시 Info.
    public void SetInfoRequest(long userNo, string photoURL)
    {
        _userNo = userNo;
        _photoUrl = photoURL;
    }

    private void OnInviteButtonClicked()
    {
        Logger.LogWarning("on invite button clicked");
        Speaker.instance.Play(SoundTags.Button);
        
        CaramelBehaviour.ShowOkayDialog(StringValues.OnInviteButtonClicked,
        OnInviteButtonOKClicked, null);
    }

    /// <summary>
    /// When no lobby has been joined, the confirmation only triggers a reconnect, and this click
    /// sends nothing.
    /// </summary>
    private void OnInviteButtonOKClicked()
    {
        Speaker.instance.Play(SoundTags.Button);
        if (caramel.joinedLobby == null)
        {
            CaramelBehaviour.RetryConnect();
            return;
        }

        // friendIndex is the row's Index cast to uint here, while the heart request below passes
        // Index without a cast.
        CaramelBehaviour.LobbyRelay(new XDR.IMessage[]{
            CaramelBehaviour.MakeMessage
            (typeof(XXP_LINEPANGPANG_V9_3_InviteFriendToS), "userNo", (long)Caramel.instance.user._number,
                                                          "friendUserNo", _userNo, "friendIndex", (uint)Index)
        });
    }

    private void OnGiftRubyClicked()
    {
        Logger.LogWarning("OnGiftRubyClicked");
        Speaker.instance.Play(SoundTags.Button);
        LpLobbyControl.instance.SelectGiftRubyUser(_nickname.Text, _userNo);
    }

    /// <summary>
    /// The heart amount from the lobby's reward info is formatted into the confirmation text.
    /// </summary>
    private void OnRequestHeartClicked()
    {
        Logger.LogWarning("on RequestHeart button clicked");
        Speaker.instance.Play(SoundTags.Button);

        var text = StringValues.OnRequestHeartClicked;
        var data = LpLobbyControl.instance.popcoinRewardInfo;
        CaramelBehaviour.ShowOkayDialog(string.Format(text, data.reqHP.ToString()),
        OnRequestHeartOKClicked, null);
    }

    /// <summary>
    /// Same lobby check and relay as the invite confirmation, but with the heart-request message
    /// type.
    /// </summary>
    private void OnRequestHeartOKClicked()
    {
        Speaker.instance.Play(SoundTags.Button);
        if (caramel.joinedLobby == null)
        {
            CaramelBehaviour.RetryConnect();
            return;
        }

        CaramelBehaviour.LobbyRelay(new XDR.IMessage[]{
            CaramelBehaviour.MakeMessage
            (typeof(XXP_LINEPANGPANG_V9_ReqHPFriendToS), "userNo", (long)Caramel.instance.user._number,
                                                      "friendUserNo", _userNo, "friendIndex", Index)
        });
    }
//------------------------------------------------------------------------------------------------------

    public override void OnEnable()
    {
        base.OnEnable();
		// Rows without a URL keep their current texture; rows with one restart the download each
		// time they are enabled.
		if (string.IsNullOrEmpty(_photoUrl))
        {
            return;
        }

		PortraitLoader.Download(_profile, _photoUrl, _userNo);
    }
		
    public override void OnDisable()
    {
        base.OnDisable();
        if (string.IsNullOrEmpty(_photoUrl))
        {
            return;
        }

		// Cancels any pending download for this URL and user before swapping the texture back.
		PortraitLoader.CancelDownload(_photoUrl, _userNo);
        SetDefaultTexture();
    }

    /// <summary>
    /// Only a texture with an empty name is destroyed and replaced by _defaultTexture. A named
    /// texture is left as it is, and nothing happens while _profile is null.
    /// </summary>
    private void SetDefaultTexture()
    {
        if (null != _profile)
        {
            var currentTexture = _profile.renderer.material.mainTexture;
            if (null != currentTexture && currentTexture.name.Length == 0)
            {
                GameObject.Destroy(currentTexture);
                if (null != _defaultTexture)
                {
                    _profile.renderer.material.mainTexture = _defaultTexture;
                }
            }
        }
    }
}
