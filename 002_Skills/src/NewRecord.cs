/*
 * Displays a new best-score result and lets the player share it to a LINE timeline. Assigning info
 * fills in the score and sets the share button's state from the LINE sign-in status. A share tap
 * first starts sign-in or reconnects when needed. Otherwise it asks for confirmation before
 * relaying a timeline message. Closing runs the closed callback once, clears it, and hides the
 * popup under _popups.
 */
using System;
using UnityEngine;
using XDR;

public class NewRecord : Sprite
{
	public SpriteText _score;
	public Transform _popups;
	public UIButton _btnShare;
	public GlobalText _description;

    private XXP_LINEPANGPANG_SinglePlayNewRecordResultToC _info;

	public NewRecord()
	{
	}

	public XXP_LINEPANGPANG_SinglePlayNewRecordResultToC info {
		get {
			return this._info;
		}
		// Sharing is enabled only when the user is signed in with LINE; otherwise the button stays
		// disabled.
		set {
			this._info = value;
			this._score.Text = this.info.bestScore.ToString("N0");
			if (!Caramel.instance.SignedinAs(Caramel.SNS.Line))
			{
				this._btnShare.SetControlState(UIButton.CONTROL_STATE.DISABLED);
			}
			else
			{
				this.EnableShareButton();
			}
		}
	}

	public Action closed {
		get;
		set;
	}

	public override void Start()
	{
		base.Start();
	}

	public void OnClose()
	{
		this.OnCloseButtonClicked();
	}

	private void OnCloseButtonClicked()
	{
		Speaker.instance.Play(SoundTags.Close);
		this._info = null;
		if (this.closed != null)
		{
			this.closed();
		}
		// The callback is cleared after it runs so a later close does not call it again.
		this.closed = null;
		base.transform.parent = this._popups;
		base.gameObject.SetActive(false);
	}

	protected override void OnEnable()
	{
		base.OnEnable();
	}

	protected override void OnDisable()
	{
		base.OnDisable();
		// The result is dropped whenever the popup is disabled, not only when it is closed through
		// the button.
		this._info = null;
	}

	private void OnShareButtonClicked()
	{
		if (!Caramel.instance.SignedinAs(Caramel.SNS.Line))
		{
			// Sign-in is launched only when no "Loading.Social" flavor is present, so a tap during
			// that loading does not start it again.
			Flavor flavor = Caramel.instance.GetFlavor("Loading.Social");
			if (flavor == null)
			{
				Logger.Log.Invoke("LaunchSignin");
				Caramel.instance.controller.LaunchSignin(Caramel.SNS.Line);
			}
		}
		else if (Caramel.instance.HasFlavor("Disconnected.Lobby"))
		{
			Logger.Log.Invoke("HasFlavor(Disconnected.Lobby)");
			CaramelBehaviour.RetryConnect();
		}
		else
		{
			this._info = null;
			// The button stays disabled while the dialog is open. The first callback relays the
			// message and the second re-enables the button.
			this._btnShare.SetControlState(UIButton.CONTROL_STATE.DISABLED);
			Logger.LogWarning.Invoke("OnShareButtonClicked");
			CaramelBehaviour.ShowOkayDialog(StringValues.ShareToTimeLine, delegate
			{
				// The relayed message carries the signed-in user's number as a long under
				// "userNo".
				CaramelBehaviour.LobbyRelay(new XDR.IMessage[]
				{
					CaramelBehaviour.MakeMessage(typeof(XXP_LINEPANGPANG_V9_TimeLineNewRecordToS), new object[]
					{
						"userNo",
						(long)Caramel.instance.user._number
					})
				});
			}, new Action(this.EnableShareButton));
		}
	}

	public void EnableShareButton()
	{
		this._btnShare.SetControlState(UIButton.CONTROL_STATE.NORMAL);
	}

	public void SetTextDescription(string description)
	{
		this._description.Text = description;
	}
}
