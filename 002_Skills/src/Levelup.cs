/*
 * Level-up popup. Assigning info fills the level, bonus-rate and reward texts, and sets the share
 * button from whether the user is signed in as Caramel.SNS.Line. Closing plays a sound, runs and
 * clears the closed callback, re-parents the object under _popups and hides it. Sharing either
 * starts a sign-in, retries the lobby connection, or asks through a dialog before relaying a
 * timeline message.
 */
using System;
using UnityEngine;

public class Levelup : Sprite 
{
	public SpriteText _level;
	public SpriteText _bonus;
	public SpriteText _rubies;
	[HideInInspector]
	public Transform _popups;
	
	public UIButton _btnShare;
	public GlobalText _description;

	XXP_LINEPANGPANG_V3_SinglePlayLvUpResultToC _info;
	/// <summary>
	/// Setting this is what fills the popup, so the SpriteText fields must already be wired and
	/// value must be non-null. For example, an lvUpBonusRate of 10 shows "+10%".
	/// </summary>
	public XXP_LINEPANGPANG_V3_SinglePlayLvUpResultToC info {
		get { return _info; }
		set {
			_info = value;
			_level.Text = value.lv.ToString();
			_bonus.Text = "+" + value.lvUpBonusRate + "%";
			_rubies.Text = "+" + value.lvUpRewardCash;

			if (!Caramel.instance.SignedinAs(Caramel.SNS.Line)) {
				_btnShare.SetControlState (UIButton.CONTROL_STATE.DISABLED);
			} else {
				EnableShareButton();
			}
		}
	}
	
	/// <summary>
	/// Invoked at most once per close and then cleared, so a caller has to set it again each time
	/// the popup is shown.
	/// </summary>
	public Action closed { get; set; }
	
	#region ui_input_event_handler
	
    public override void Start()
    {
        base.Start();
    }

	protected override void OnEnable()
	{
		base.OnEnable();
	}

	public void OnClose()
	{
		OnCloseButtonClicked();
	}
	
	private void OnCloseButtonClicked()
	{
		Speaker.instance.Play(SoundTags.Close);
		_info = null;
		if (closed != null)
			closed();
		closed = null;
		// Moves the popup back under _popups, where it stays hidden until reused.
		transform.parent = _popups;
		gameObject.SetActive(false);
	}

	private void OnShareButtonClicked()
	{
		Logger.Log("OnShareButtonClicked");

		// Sign-in is launched only when no "Loading.Social" flavor is present.
		if (!Caramel.instance.SignedinAs(Caramel.SNS.Line)) {
			Flavor f = Caramel.instance.GetFlavor ("Loading.Social");
			if (f == null) {
				Logger.Log ("LaunchSignin");
				Caramel.instance.controller.LaunchSignin(Caramel.SNS.Line);
			}
		} else {
			if (Caramel.instance.HasFlavor ("Disconnected.Lobby")) {
				Logger.Log ("HasFlavor(Disconnected.Lobby)");
				CaramelBehaviour.RetryConnect();
			} else {
				_info = null;
				// The button stays disabled while the dialog is up. The first callback relays a
				// timeline message with the user number, and the second re-enables the button.
				_btnShare.SetControlState (UIButton.CONTROL_STATE.DISABLED);
				CaramelBehaviour.ShowOkayDialog(StringValues.ShareToTimeLine, delegate() { 
					CaramelBehaviour.LobbyRelay(new XDR.IMessage[]{ CaramelBehaviour.MakeMessage(typeof(XXP_LINEPANGPANG_V9_TimeLineLevelUpToS), "userNo", (Int64)Caramel.instance.user._number) }); 
				}, ()=>{
					EnableShareButton();
				});
			}
		}

	}
	#endregion
	public void EnableShareButton()
	{
		if (null != _btnShare) {
			_btnShare.SetControlState (UIButton.CONTROL_STATE.NORMAL);
		}
	}

	public void SetTextDescription(string description)
	{
		if (null != _description) {
			_description.Text = description;
		}
	}
}
