/*
 * A single mailbox row. SetInfo copies the description, portrait URL, friend number and mail ID
 * from a mail record. Each button handler sends a lobby request carrying the user number, the row
 * Index and that mail ID. Wait and waiting form a shared throttle: a click stamps the time, and
 * later clicks are ignored for five seconds or while the lobby is flagged disconnected. The
 * portrait download starts on enable and is cancelled on disable, when a generated texture is
 * swapped for the default.
 */
using UnityEngine;
using System;

public class MsgListItem : UIListItemContainer {
    const float _duration = 5;	//응답 대기 시간; 5초.

    public Sprite _profile;
    public UIButton _sendButton;
    public UIButton _acceptButton;
    public UIButton _acceptNsendButton;
    public DynamicText _mailDesc;
    public Texture2D _defaultTexture;
    string _photoUrl = string.Empty;
    /// <summary>
    /// Starting at float.MinValue makes Time.time - _offset huge, so the first click is never
    /// throttled.
    /// </summary>
    float _offset = float.MinValue;
    long _mailID = 0;
    public long _userNo = 0;

	public override void Start(){
		base.Start ();
	
	}

    public override void OnDestroy() {
        _profile = null;
        _sendButton = null;
        _acceptButton = null;
        _mailDesc = null;
    }

    public void SetInfo(XXP_TELRERO_V2_MailInfo info) {
        Logger.LogWarning("friendUserNo = " + info.friendUserNo);
        // Types 2 and 3 show a received heart, 1 a heart request, and 4 a ruby-and-heart gift with
        // the nickname formatted in. Any other type leaves text, URL and user number unchanged.
        if (info.mailType == 2 || info.mailType == 3){
            if (_sendButton != null)
                Logger.LogError("do not make '_sendButton'");

            _mailDesc.Text = info.friendNick + StringValues.ReceiveHeart;
            _photoUrl = info.photoURL;
            _userNo = info.friendUserNo;
        }
        else if(info.mailType == 1) {
            if (_acceptButton != null)
                Logger.LogError("do not make '_acceptButton'");

            _mailDesc.Text = info.friendNick + StringValues.RequestHeart;
            _photoUrl = info.photoURL;
            _userNo = info.friendUserNo;
        }
        else if (info.mailType == 4) {
            if (_acceptButton != null)
                Logger.LogError("do not make '_acceptButton'");

            _mailDesc.Text = string.Format(StringValues.ReceiveRubyAndHeart, info.friendNick);
            _photoUrl = info.photoURL;
            _userNo = info.friendUserNo;
        }
        // The mail ID is updated for every type, including unhandled ones.
        _mailID = info.mailID;
    }

    void OnSendButtonClicked() {
        // The time is stamped before sending, so repeated taps within five seconds send only one
        // request.
        if (waiting) return;
        Wait();
        Speaker.instance.Play(SoundTags.Button);
        CaramelBehaviour.LobbyRelay(
            CaramelBehaviour.MakeMessage(typeof(XXP_LINEPANGPANG_GiveHPInMailBoxToS_2),
                "userNo", (long)Caramel.instance.user._number,
                "mailIndex", (uint)Index,
                "mailID", _mailID
            )
        );
    }

    void OnAcceptButtonClicked() {
        if (waiting) return;
        Wait();
        Speaker.instance.Play(SoundTags.Button);
        CaramelBehaviour.LobbyRelay(
            CaramelBehaviour.MakeMessage(typeof(XXP_LINEPANGPANG_UseHPInMailBoxToS_2),
                "userNo", (long)Caramel.instance.user._number,
                "mailIndex", (uint)Index,
                "mailID", _mailID
            )
        );
    }

    /// <summary>
    /// Same request pattern as the other buttons, but no button sound is played.
    /// </summary>
    void OnAcceptRubyAndHeartButtonClicked() {
        if (waiting) return;
        Wait();
        CaramelBehaviour.LobbyRelay(
            CaramelBehaviour.MakeMessage(typeof(XXP_TELRERO_V7_1_UseHPnCashInMailBoxToS),
                "userNo", (long)Caramel.instance.user._number,
                "mailIndex", (uint)Index,
                "mailID", _mailID
            )
        );
    }

    void OnAcceptNSendButtonClicked() {
        Logger.Log("OnAcceptNSendButtnClicked");
    }

    public override void OnEnable(){
        base.OnEnable();
        // With no URL, e.g. before SetInfo or for an unhandled type, no download is started.
        if (string.IsNullOrEmpty(_photoUrl)) return;
        PortraitLoader.Download(_profile, _photoUrl, _userNo);
    }

    public override void OnDisable(){
        base.OnDisable();
        if (string.IsNullOrEmpty(_photoUrl)) return;
        PortraitLoader.CancelDownload(_photoUrl, _userNo);
        SetDefaultTexture();
    }

    void SetDefaultTexture() {
        if (null != _profile){
            // A destroyed generated texture is replaced by _defaultTexture only when one is
            // assigned.
            Texture tex = _profile.renderer.material.mainTexture;
            if (null != tex && tex.name.Length == 0){	//자동 생성된 것만;
                Destroy(tex);
                if (null != _defaultTexture) {
                    _profile.renderer.material.mainTexture = _defaultTexture;
                }
            }
        }
    }

    public void Wait(){
        _offset = Time.time;
    }

    /// <summary>
    /// While disconnected, every read triggers RetryConnect and reports busy, so clicks are
    /// swallowed. Otherwise, Wait at t=10 makes it true at t=13 (3 &lt; 5) and false from t=15.
    /// </summary>
    public bool waiting{
        get{
            if (Caramel.instance.HasFlavor("Disconnected.Lobby")) {
                CaramelBehaviour.RetryConnect();
                return true;
            }else{
                return Time.time - _offset < _duration;
            }
        }
    }
}
