/*
 * Builds and drives one row of a friend ranking list, turning a ranking record into child widgets
 * for rank, score, portrait, frame, minimon and action buttons. SetInfo is the entry point: it
 * clones template widgets from the serialized fields, positions them and registers them with the
 * container, and stores the user number, rank and photo URL. OnEnable rebuilds the frame if one is
 * pending and defers the animations and portrait download; OnDisable cancels both. The button
 * handlers confirm through dialogs and send lobby relay messages keyed by the stored user number.
 */
using System;
using UnityEngine;
using XDR;

// ランキング情報表示リスト
public class RankingListItem : UIListItemContainer
{
	#region Serialize

	public Sprite _profile;		// プロフィール
	public DynamicText _nickname;
	public SpriteText _score;
	public GlobalSprite _noScore;
	public PackedSprite _medal;
	public SpriteText _rank;
	public UIStateToggleBtn _giftButton;	// ヘート送信ボタン
	public UIStateToggleBtn _wakupButton;	// 起こす送信ボタン
	public GlobalSprite _wakeUp;
	public GlobalSprite _wakeup_regular;
	public PackedSprite _background;
	public Texture2D _defaultTexture;
	public Texture2D _eventFrildAlphaTexture;

	/// <summary>
	/// Set by SetInfo and sent as friendUserNo in every relay message; also keys the portrait
	/// download and its cancellation.
	/// </summary>
	public long _userNo;
	public RubyGiftButton _rubyGiftButton;

	public Transform _tranFormFrame;
	public UIButton _minimonButton;

	#endregion // Serialize

	private PackedSprite _frame;
	private PackedSprite _newMark;
    private GameObject _minimonShadow;
    
    private MinimonBase _minimonBase;

    private string _photoUrl = string.Empty;

    /// <summary>
    /// Starts at 1, so the gift button stays disabled unless SetInfo copies in a remaining time of
    /// zero for another user's row.
    /// </summary>
    private ushort _remainGiveHPSec = 1;
    /// <summary>
    /// True only when SetInfo created the wake-up button; SetChangeWakeupToGiftHeart does nothing
    /// unless it is set, and clears it afterwards.
    /// </summary>
    private bool _wakeupEnable = false;
    private int _myRanking = 0;
	/// <summary>
	/// Stays -1 until SetFrame stores the index that CreateFrame passes to FrameManager.
	/// </summary>
	private int _myFrameIndex = -1;
	private bool _eventFriend = false;
	/// <summary>
	/// Set by SetFrame and cleared by CreateFrame, so a frame is rebuilt once per SetFrame call and
	/// not on every enable.
	/// </summary>
	private bool _resetFrame = false;

    public override void Start()
    {
        base.Start();
    }

	public string photoUrl
	{
		get { return _photoUrl; }
	}

	/// <summary>
	/// Each template field it clones is overwritten with the clone, so the row is filled once per
	/// record. Rows for NPC entries get the alpha texture and no frame.
	/// </summary>
	public void SetInfo( XXP_TELRERO_V41_0_FriendRankingInfo info )
    {
		if( info.isNPC )
		{
			_eventFriend = true;
			// 画像のアルファをかける
			SetEventFriendTextureAlpha();
		}
		else
		{
			_eventFriend = false;
		}

		// フレームを作成
		if( !_eventFriend )
		{
			SetFrame( info.equipFrameIndex );
			CreateFrame();
		}

		_myRanking = (int) info.rank;

		PortraitLoader.instance.EnqueText( _nickname, info.nick);

        // 写真
        _photoUrl = info.photoURL;

		// ２週間アクセスしていないフレンドで起こすが使えるか
		if( info.isDormantGift )
		{
			// The wake-up sprite variant depends on whether the dormant-friend event is open;
			// either one replaces the score display.
			if( LpLobbyControl.instance.isOpenDormantFriendEvent )
			{
				_wakeUp = Instantiate( _wakeUp ) as GlobalSprite;
				MakeChild( _wakeUp.gameObject );
				_wakeUp.transform.localPosition = new Vector3( -260, -65, -1 );

				// Rows filled while inactive hide the new child straight away.
				if( !gameObject.activeSelf )	{ _wakeUp.Hide(true); }
			}
			else
			{
				_wakeup_regular = Instantiate( _wakeup_regular ) as GlobalSprite;
				MakeChild( _wakeup_regular.gameObject );
				_wakeup_regular.transform.localPosition = new Vector3( -260, -65, -1 );

				if( !gameObject.activeSelf )	{ _wakeup_regular.Hide(true); }
			}
		}
		else if( info.rankingScore == 0 )
		{
			_noScore = Instantiate( _noScore ) as GlobalSprite;
			MakeChild( _noScore.gameObject );
			_noScore.transform.localPosition = new Vector3( -178, -65, -1 );
		}
		else
		{
			_score = Instantiate( _score ) as SpriteText;
			MakeChild( _score.gameObject );
			// N0 adds group separators with no decimals, so 1234567 shows as 1,234,567 under a
			// comma-grouping culture.
			_score.Text = info.rankingScore.ToString( "N0" );
			_score.transform.localPosition = new Vector3( -262, -50, -1 );

			if( !gameObject.activeSelf ) { _score.Hide(true); }
		}

		// uiniqueid
		_userNo = info.userNo;

		// 自分の順位
		if( info.rank > 0 && info.rank <= 3 )
		{
			_medal = (PackedSprite) Instantiate( _medal );
			_medal.SetFrame( 0, info.rank - 1 );
			MakeChild( _medal.gameObject );
			_medal.transform.localPosition = new Vector3( -434, -19, -0.5f );
		}
		else
		{
			_rank = Instantiate( _rank ) as SpriteText;
			_rank.Text = info.rank.ToString();
			MakeChild( _rank.gameObject );
			_rank.transform.localPosition = new Vector3( -408, -45, -2.5f );;
		}

		// Rows for other users lose their background and get friend buttons; the player's own row
		// keeps its background and gets the new mark, daily quest and own minimon instead.
		if( info.userNo != Caramel.instance.user._number )		//自分以外の場合
		{
			// 背景のマテリアル変更
			_background.renderer.materials = new Material[0];
			_background.renderer.enabled = false;

			_remainGiveHPSec = info.remainGiveHPSec;

			// NPC rows get a reward prefab instead of a gift or wake-up button; its icon and
			// button are registered with the container as separate children.
			if( _eventFriend ) // event friends
			{
				// reward
				var resource = Resources.Load("Prefabs/EventFriendReward");
                var go = Instantiate(resource) as GameObject;
                var eventFriend = go.GetComponent<EventFriendReward>();
                eventFriend.transform.parent = gameObject.transform;
                eventFriend.name = "EventFriendReward";
                eventFriend.transform.localPosition = new Vector3(48, -45, -2);
                eventFriend.rewardURL = info.rewardURL;
				eventFriend.DoActiveTask( () => {
					eventFriend.SetRewardIcon( info.rewardType );
				});
                AddChild(eventFriend._icon.gameObject);
                AddChild(eventFriend._button.gameObject);
			}
			else if ( info.isDormantGift && LpLobbyControl.instance.isOpenDormantFriendEvent )
			{
				// 起こすボタン
				_wakupButton = Instantiate( _wakupButton ) as UIStateToggleBtn;
				MakeChild( _wakupButton.gameObject );
				_wakupButton.transform.localPosition = new Vector3( 11, -7.5f, -2 );
				_wakupButton.scriptWithMethodToInvoke = this;

				_wakeupEnable = true;
			}
		    else
			{
				// ハートボタン
				_giftButton = Instantiate( _giftButton ) as UIStateToggleBtn;
				MakeChild( _giftButton.gameObject );
				_giftButton.transform.localPosition = new Vector3( 11, -7.5f, -3 );
				_giftButton.scriptWithMethodToInvoke = this;

				// Enabled only when the record's remaining time is zero, applied through
				// DoActiveTask.
				_giftButton.DoActiveTask( () => { _giftButton.controlIsEnabled = (info.remainGiveHPSec == 0); });
			}

			// Friend rows route minimon taps to OnFriendMinimonButton; the own row is routed to
			// OnMyMinimonButton by SetMinimon.
			_minimonButton.gameObject.SetActive( true );
			_minimonButton.methodToInvoke = "OnFriendMinimonButton";

            int minimonCount = MinimonManager.Instance.GetMinimonCount();

            // ミニモン
            if( info.equipPetID == 0 || minimonCount <= info.equipPetID )
            {
                var resource = Resources.Load("Prefabs/MinimonShadow");
                _minimonShadow = Instantiate(resource) as GameObject;
                _minimonShadow.transform.parent = _minimonButton.transform;
                _minimonShadow.name = "MinimonShadow";
                _minimonShadow.transform.localPosition = new Vector3(0, 0, -1);
                AddChild(_minimonShadow);
			}
			else
			{
                _minimonBase = MinimonManager.Instance.CreateMinimon((int)info.equipPetID, _minimonButton.transform);
                _minimonBase.name = "minimon";
				_minimonBase.transform.localPosition = new Vector3( 0, 0, -1 );
				_minimonBase.transform.localScale = new Vector3( 0.8f, 0.8f );
				_minimonBase.animation.Play();

				AddChild( _minimonBase._minimon.gameObject );

				// Only the first-ranked friend's minimon gets SetFirstItem.
				if(info.rank == 1)
				{
					_minimonBase._minimon.SetFirstItem();
				}
			}
		}
		else
		{
			// 初回のみ
			if( !PlayerPrefs.HasKey( "NewMarkUserInfo-1.7.0" ) )
			{
                var resource = Resources.Load("Prefabs/newmark");
                var go = Instantiate(resource) as GameObject;
                _newMark = go.GetComponent<PackedSprite>();
                _newMark.transform.parent = gameObject.transform;
                _newMark.name = "newmark_userinfo";
                _newMark.transform.localPosition = new Vector3(-300, -4, -3);
                _newMark.GetComponent<PackedSprite>().PlayAnim(0);
                AddChild(_newMark.gameObject);
			}

			//　自分のデイリークエストを表示する
			if( LpLobbyControl.instance._onDailyQuest == true )
			{
                var resource = Resources.Load("Prefabs/DailyQuestButton");
                var go = Instantiate(resource) as GameObject;
                go.transform.parent = gameObject.transform;
                go.name = "DailyQuestButton";
                go.transform.localPosition = new Vector3(11, -7.5f, -2);

                var button = go.GetComponent<UIButton>();
                button.scriptWithMethodToInvoke = LpLobbyControl.instance;
                button.methodToInvoke = "OnDailyQuestButtonClicked";
                AddChild(go);

                var res = Resources.Load("Prefabs/DailyMissionPop");
                var dailyMissionPop = Instantiate(res) as GameObject;
                dailyMissionPop.name = "DailyMissionPop";
                dailyMissionPop.transform.parent = gameObject.transform;
                dailyMissionPop.transform.localPosition = new Vector3(47, -4.5f, -3);
                AddChild(dailyMissionPop);
			}
			//　自分のミニモンを表示する
			SetMinimon( (int) info.equipPetID );
		}
	}

	void RefreshGiftCount()
	{
		Lobby lobby = Caramel.instance.joinedLobby;
		if( lobby == null )
		{
			return;
		}
	}

	// ミニモンボタン
	public void SetMinimon( int equipPetID )
	{
        // 影切る
        if (null != _minimonShadow)
        {
            RemoveChild(_minimonShadow);
            Destroy(_minimonShadow);
        }
        // ミニモンきる
        if (null != _minimonBase)
        {
            RemoveChild(_minimonBase._minimon.gameObject);
            Destroy(_minimonBase.gameObject);
        }

		// With no pet, the minimon button is hidden and a separate shadow button is parented to
		// the row itself, still routed to OnMyMinimonButton.
		if( equipPetID == 0 )
		{
			// ミニモンではなく影表示
			_minimonButton.gameObject.SetActive(false);

            var resource = Resources.Load("Prefabs/MinimonShadowButton");
            _minimonShadow = Instantiate(resource) as GameObject;
            _minimonShadow.transform.parent = gameObject.transform;
            _minimonShadow.name = "MinimonShadowButton";
            _minimonShadow.transform.localPosition = new Vector3(-30, -45, -5);

            var button = _minimonShadow.GetComponent<UIButton>();
            button.scriptWithMethodToInvoke = this;
            button.methodToInvoke = "OnMyMinimonButton";
            AddChild(_minimonShadow);
        }
        else
        {
            _minimonButton.gameObject.SetActive( true );
			_minimonBase = MinimonManager.Instance.CreateMinimon( (int)equipPetID, _minimonButton.transform );
            _minimonBase.name = "minimonbase";
			_minimonBase.animation.Play();

			_minimonButton.methodToInvoke = "OnMyMinimonButton";

			_minimonBase.transform.localPosition = new Vector3(0, 0, -1);
			_minimonBase.transform.localScale = new Vector3( 0.8f, 0.8f );

			AddChild(_minimonBase._minimon.gameObject);

			// Depends on the rank that SetInfo stored.
			if(_myRanking == 1)
			{
				_minimonBase._minimon.SetFirstItem();
			}
		}
	}

	// Frame index をセットする
	public void SetFrame( int index )
	{
		_myFrameIndex = index;
		_resetFrame = true;
	}

	// Frame をつくる
	private void CreateFrame()
	{
		// ランキング読み込み開始時に古いフレームをリセットする
		if( _resetFrame )
		{
			_resetFrame = false;
			if( null != _frame )
			{
				// Unregisters each child of the old frame and then the frame itself, matching how
				// the new frame is registered below.
				for( int i = 0; i < _frame.transform.childCount; i++ )
				{
					RemoveChild( _frame.transform.GetChild(i).gameObject );
				}
				RemoveChild( _frame.gameObject );
				Destroy( _frame.gameObject );
			}

			_frame = FrameManager.Instance.CreateFrame( _myFrameIndex, _tranFormFrame );
			// If FrameManager returns no frame, the pending flag is already cleared, so no rebuild
			// is tried until SetFrame is called again.
			if( null == _frame )
				return;
			_frame.transform.localPosition = Vector3.zero;
			for( int i = 0; i < _frame.transform.childCount; i++ )
			{
				AddChild( _frame.transform.GetChild(i).gameObject );
			}
			AddChild( _frame.gameObject );

			// Frame animation is started from StartAttachedAnimation instead.
			_frame.playAnimOnStart = false;
		}
	}

	public override void OnEnable()
	{
		base.OnEnable();

		CreateFrame();
		// Runs the animations and portrait download through a delayed call instead of inside
		// OnEnable, so OnDisable can cancel it if the row is disabled first.
		Invoke("StartAttachedAnimation", 0.0f);
	}

	private void StartAttachedAnimation()
	{
		// The Unity object test also treats a destroyed frame as absent.
		if( _frame && _frame.animations.Length > 0 )
		{
			_frame.PlayAnim(0);
		}
		if( null != _newMark )
		{
			_newMark.PlayAnim(0);
		}

		// Rows with no photo URL keep their current texture and start no download.
		if (string.IsNullOrEmpty(_photoUrl))
		{
			return;
		}

		PortraitLoader.Download( _profile, _photoUrl, _userNo );
	}

	public override void OnDisable()
	{
		base.OnDisable();

		// Cancels a start that has not yet run, so no download begins for a row already disabled.
		if( IsInvoking( "StartAttachedAnimation" ) )
		{
			CancelInvoke( "StartAttachedAnimation" );
		}

		if (string.IsNullOrEmpty(_photoUrl))
		{
			return;
		}

		// Stops the pending download, then frees the loaded texture so an inactive row holds no
		// portrait.
		PortraitLoader.CancelDownload( _photoUrl, _userNo );
		SetDefaultTexture();
	}

	private void SetDefaultTexture()
	{
		if( null != _profile )
		{
			var texture = _profile.renderer.material.mainTexture;
			// 解放
			if( texture && texture.name.Length == 0 )
			{
				UnityEngine.Object.Destroy( texture );

				if( null != _defaultTexture )
				{
					_profile.renderer.material.mainTexture = _defaultTexture;
				}
			}
		}
	}

	private void SetEventFriendTextureAlpha()
	{
		if( null != _profile && null != _eventFrildAlphaTexture )
		{
			// Puts the alpha texture in the material's _GreyTex slot; nothing happens if either
			// the profile sprite or the texture is unset.
			_profile.renderer.material.SetTexture( "_GreyTex", _eventFrildAlphaTexture );
		}
	}


	#region 

	void OnDetailButtonClicked()
	{
	}

	void SendGift()
	{
		Logger.LogWarning( "send gift" );
		// NPC rows cannot send gifts.
		if( _eventFriend )
		{
			return;
		}

		Speaker.instance.Play(SoundTags.Button);

		string message = StringValues.OnHeartButtonClicked;

		LpLobbyControl.PopCoinReward coinInfo = LpLobbyControl.instance.popcoinRewardInfo;

		// The message's format item is filled with the configured giveHP amount; the gift request
		// is sent only when the dialog's OK action runs.
		CaramelBehaviour.ShowOkayDialog( string.Format( message, coinInfo.giveHP.ToString() ),
			new Action(
				()=>{
					// Sends this row's Index along with both user numbers.
					CaramelBehaviour.LobbyRelay(
						CaramelBehaviour.MakeMessage(
							typeof(XXP_LINEPANGPANG_V9_GiveHPFirendToS),
							"userNo", (Int64)Caramel.instance.user._number,
							"friendIndex", this.Index,
							"friendUserNo", this._userNo
							)
						);
				}),
			null
			);
	}

	void SendWakeUpGift()
	{
		Logger.LogWarning( "send wake up gift" );

		Speaker.instance.Play(SoundTags.Button);

		// Same confirmation flow as SendGift, but it sends the wake-up message type and uses a
		// fixed message.
		CaramelBehaviour.ShowOkayDialog( StringValues.OnWakeUpButtonClicked,
			new Action(
				()=>{
					CaramelBehaviour.LobbyRelay(
						CaramelBehaviour.MakeMessage(
							typeof(XXP_LINEPANGPANG_V9_3_GiveHPnCashFriendToS),
							"userNo", (Int64)Caramel.instance.user._number,
							"friendIndex", this.Index,
							"friendUserNo", this._userNo
							)
						);
				}),
			null
			);
	}

	void OnUserInfoClicked()
	{
		Logger.Log( "OnUserInfoClicked" );

		if( _eventFriend )
		{
			return;
		}

		// The first click after install deletes the older key, stores the new one and removes the
		// new mark by its child name, so the mark is not created again.
		if( !PlayerPrefs.HasKey( "NewMarkUserInfo-1.7.0" ) )
		{
			PlayerPrefs.DeleteKey("NewMarkUserInfo");
			PlayerPrefs.SetInt( "NewMarkUserInfo-1.7.0", 1 );	// キーを残す必要はないので、数値に意味は無く1を格納してごみけす
			Transform trans = gameObject.transform.Find("newmark_userinfo");
			if( null != trans )
			{
				RemoveChild( trans.gameObject );
				GameObject.Destroy( trans.gameObject );
				Logger.Log( "RemoveChild" );
			}
		}

		Speaker.instance.Play(SoundTags.Button);

		// user参照
		CaramelBehaviour.LobbyRelay(
			CaramelBehaviour.MakeMessage(
				typeof(XXP_LINEPANGPANG_V8_FriendGameInfoToS),
				"userNo", (Int64)Caramel.instance.user._number,
				"friendUserNo", _userNo
				)
			);
	}

	/// <summary>
	/// Turns a wake-up row into a normal gift row: removes the wake-up button and sprite, adds a
	/// gift button enabled by the stored remaining time, and shows the no-score sprite.
	/// </summary>
	public void SetChangeWakeupToGiftHeart()
	{
		if( !_wakeupEnable )
		{
			return ;
		}

		// 起こすボタンきって
		if( null != _wakupButton )
		{
			RemoveChild(_wakupButton.gameObject);
			Destroy(_wakupButton.gameObject);
			_wakupButton = null;
		}

		// ハートボタンつくって
		_giftButton = Instantiate( _giftButton ) as UIStateToggleBtn;
		MakeChild( _giftButton.gameObject );
		_giftButton.transform.localPosition = new Vector3( 11, -7.5f, -3 );
		_giftButton.scriptWithMethodToInvoke = this;

		_giftButton.DoActiveTask( () => { _giftButton.controlIsEnabled = (_remainGiveHPSec == 0); });
		if( !gameObject.activeSelf )	{ _giftButton.Hide(true); }

		// 起こす画像を消して
		if( null != _wakeUp )
		{
			RemoveChild( _wakeUp.gameObject );
			Destroy( _wakeUp.gameObject );
			_wakeUp = null;
		}

		// スコア画像をつくる
		_noScore = Instantiate( _noScore ) as GlobalSprite;
		MakeChild( _noScore.gameObject );
		_noScore.transform.localPosition = new Vector3( -178, -65, -1 );
		
		_wakeupEnable = false;
	}

	void OnMyMinimonButton()
	{
		if( _eventFriend )
		{
			return;
		}
		Speaker.instance.Play(SoundTags.Button);

		LpLobbyControl.instance.RequestPetMain();
	}

	void OnFriendMinimonButton()
	{
		if( _eventFriend )
		{
			return;
		}
		Speaker.instance.Play(SoundTags.Button);

		// Passes the stored user number so the lobby can request that friend's minimon.
		LpLobbyControl.instance.OnRequestFriendMinimon( _userNo );
	}
	#endregion
}
