/*
 * Runs the lobby's league flow and its login screen. Server league messages are turned into
 * dialogs, ruby and ticket updates, ranking refreshes and a startupSequence of IReaction steps,
 * and only the first step is started through React. Starting a league game takes two messages,
 * OnLeaguePlayStart and then OnMainPlayStart. Each checks that startupSequence[0] is its matching
 * wait step before clearing and refilling the list, so the list's contents decide which message is
 * accepted next. Awake publishes the static instance, Start subscribes the Caramel login, lobby,
 * relay and flavor handlers that OnDestroy removes, and SetLoginState switches the login screen
 * objects by state.
 */
using Calvirix;
using CALVIRIX.Unity.EventExpansion.QuestCollection;
using CALVIRIXUnity.EventExpansion.DormantFriend;
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class LobbyControl : CaramelBehaviour, Scene
{
	private const int MAX_LEAGUE_TICKET_NUM = 10;

	private const string SINGLE_MODE = "SingleMode";

	public DailyLeagueLastLeagueRanking _dailyLeagueLastLeagueRanking;

	public LeagueRanking _leagueRanking;

	public SnowFallingSet _snowFalling;

	public ShopControl _shop;

	public FriendList _friendList;

	public Transform _mainBoard;

	public SideMenuControl _sideMenuControl;

	public List<GameObject> _states;

	/// <summary>
	/// Indexed by the integer value of LoginState: SetLoginState activates only the entry whose
	/// index equals the current state, so the list order must follow the enum order.
	/// </summary>
	public List<GameObject> _login;

	public Sprite _splash;

	public UIButton _loginButton;

	public Hearts _hearts;

	public Transform _heartRadiation;

	public GameObject _leagueTicketReduce;

	public RankingScrollList _rankingList;

	public GameObject _loading;

	public RankingListItem _rankingItem;

	public RankingListItem_AddFriend _rankingItem_AddFriend;

	public UIListItemContainer _rankingItem_Cony;

	public UIListItemContainer _rankingItem_Moon;

	public MainMenuTabManager _mainTabManager;

	public FriendListItem _friendItem;

	public Settings _settings;

	public HeartRefill _heartRefill;

	public UIButton _inputblocker;

	public List<SpriteText> _resetGuide_FriendRanking;

	public List<SpriteText> _resetGuide_DailyLeague;

	public List<SpriteText> _leagueTicketNum;

	public List<SpriteText> _leagueTicketNumMax;

	private uint leagueTicketCount;

	public UIButton _leaguePlayButton;

	public LeagueChannel _leagueChannel;

	public UserRecordPopup _userInfoPopup;

	public DailyMissionControl _dailyMission;

	public PopQuestControl _popQuestMain;

	public UserFrameControlNew _userFrame;

	public GemBoxControl _gemBox;

	public MinimonMain _minimonMain;

	public MinimonHatch _minimonHatch;

	public MinimonFusion _minimonFusion;

	public MinimonEvolution _minimonEvolution;

	public HatchMinimonInfo _hatchMinimonInfo;

	public GameObject _playButton;

	public GameObject _freeRareItemPop;

	public GameObject _freeRareRound;

	public UIButton _dravaRiaMainEventButton;

	public UIButton _dravaRiaSubEventButton;

	public SingleEventButtonManager _singleEventButtonManager;

	public UIButton _crossPromotionButton;

	public GameObject _packageItemBucket;

	public GameObject _xMasPackageItemBucket;

	public GameObject _superCandyEventBucket;

	public GameObject _bingoEventBucket;

	public GameObject _weeklyRanking;

	public WhiteDayEvent _whitedayEventMain;

	public SallyEvent _sallyEventMain;

	public FairyTaleMinimonEvent _minimonCollectionEvent;

	public CherryBlossomEvent _blockCollectionEvent;

	public BlockCollectionEventManager _blockCollectionEventManager;

	public QuestCollectionEventManager _questCollectionEventManager;

	public QuestCollectionEvent _questCollectionEvent;

	public NewYearEvent _luckyPocketEvent;

	public MinimonBigo _minimonBingoMain;

	/// <summary>
	/// Backing field for the lazily created _couponRewardPopup property; it stays null until that
	/// getter first runs.
	/// </summary>
	private CouponInOutPutPopup _couponRewardPopup_;

	public GameObject _inviteFriends;

	public MainNews _slideNews;

	public GameObject _cashBackEvent;

	public Dictionary<string, sbyte> _luckyPocketList = new Dictionary<string, sbyte>();

	public Dictionary<string, ushort> _cashBackInfoList = new Dictionary<string, ushort>();

	public Dictionary<uint, ushort> _treasureKeyCashBackInfo = new Dictionary<uint, ushort>();

	/// <summary>
	/// Exposed through lobbytype as a uint by an unchecked cast, so a negative inspector value such
	/// as -1 would read as 4294967295.
	/// </summary>
	[SerializeField]
	private int _lobbytype = 10;

	[SerializeField]
	private List<LobbyState> _stackedStates = new List<LobbyState>();

	private LobbyControl.PopCoinReward _popcoinRewardInfo;

	private bool _doHaveGiftMail;

	public bool _onDailyQuest;

	public GameObject _uiManagerPrefab;

	private bool _showSlideNoti;

	public Camera _mainCamera;

	public bool _resultOn;

	public Sprite _background;

	public NoticePopup _noticePopup;

	public uint _lastWeekScore;

	public GiftControl _giftControl;

	public SlotMachine _slotmachine;

	public RareItemPopup _rareItemPopup;

	public UltraHyperRareItemPopup _ultraHyperRareItemPopup;

	public LimitedRareItemPopup _limitedRareItemPopup;

	private SecLong _itemCode;

	public SpriteText _level;

	public GlobalText _levelMax;

	public SpriteText _experience;

	public UIProgressBar _experienceProgress;

	public Counter _rubyCount;

	public Animator _rubyBlink;

	private SecInt _rubies;

	public Counter _popcoinCount;

	private SecInt _popcoins;

	public Messages _messages;

	public bool _onBirthDayInviteFriend;

	public Result _result;

	private bool _bShowUseDialyBonusPopup;

	public Transform _popups;

	/// <summary>
	/// These four flag arrays are reset together in OnLeaguePlayStart using treasures.Length as the
	/// loop bound, so the others must be at least as long as this one.
	/// </summary>
	private bool[] _treasures = new bool[4];

	private bool[] _bingoTickets = new bool[4];

	private bool[] _leagueTickets = new bool[4];

	private bool[] _eventBlocks = new bool[4];

	private BonusCoupon _bonusCouponPopup_;

	private BonusCouponRewardPopup _bonusCouponRewardPopup_;

	private MinimonLeadOrHelpPopup _minimonLeadOrHelpPopup_;

	private ItemShop _itemShop;

	private float[] _insertTicketRatio = new float[4];

	private bool _freeRareItemShow = true;

	public string _status;

	private PopQuestCompletePopup _popQuestcompletePopup;

	private bool _requestDailyinfo;

	private ItemPackageTicket _itemPackagePopup;

	private List<LobbyControl.IReaction> _startupSequence = new List<LobbyControl.IReaction>();

	public NewYearPorketResultPopup _luckyPocketResultPopup;

	/// <summary>
	/// Returns the static instance, not this; the two are the same object once Awake has run on
	/// this component and no later LobbyControl has replaced it.
	/// </summary>
	private LobbyControl control
	{
		get
		{
			return LobbyControl.instance;
		}
	}

	public void OnMainPlayStart(CYLERIX_TELRERO_V30_9_LeagueMainPlayStartToC msg)
	{
		Debug.Log("CYLERIX_TELRERO_V30_9_LeagueMainPlayStartToC");
		// A nonzero error shows a dialog and then empties the step list so no queued step runs.
		// Closed league, bad league sequence and too few tickets get their own texts and close
		// through ReturnToMainState_LeagueRanking; any other code gets a generic dialog with no
		// callback.
		if (msg.errCode != 0)
		{
			switch ((LINEPANGPANG_ERROR_CODE)msg.errCode)
			{
			case LINEPANGPANG_ERROR_CODE.ERR_LEAGUE_CLOSED:
				CaramelBehaviour.ShowOkayDialog(StringValues.LeagueClosed, ReturnToMainState_LeagueRanking);
				break;
			case LINEPANGPANG_ERROR_CODE.ERR_INVALID_LEAGUESEQ:
				CaramelBehaviour.ShowErrorDialog(StringValues.LeagueTemporaryError, msg.errCode, ReturnToMainState_LeagueRanking);
				break;
			case LINEPANGPANG_ERROR_CODE.ERR_NOT_ENOUGH_LEAGUE_TICKET:
				CaramelBehaviour.ShowOkayDialog(StringValues.NotEnoughLeagueTicket, ReturnToMainState_LeagueRanking);
				break;
			default:
				CaramelBehaviour.ShowErrorDialog(msg.errCode, null);
				break;
			}
			this.startupSequence.Clear();
			return;
		}
		try
		{
			// The message is accepted only while the first step is LeagueRanking.WaitForMainPlay.
			// If the list is empty, index 0 throws ArgumentOutOfRangeException, which the catch
			// logs before ignoring the message.
			if (!(this.startupSequence[0] is LeagueRanking.WaitForMainPlay))
			{
				Debug.LogWarning("already step in 'LeagueRanking.WaitForMainPlay'");
				return;
			}
			this.startupSequence.Clear();
		}
		catch (Exception ex)
		{
			Debug.LogWarning(ex.StackTrace);
			Debug.LogError(ex.Message);
			return;
		}
		LobbyControl.instance.lobbyEquipMinimon = (MinimonList)msg.equipPet;
		// Only the first sub pet is used; an empty list leaves the previous helper minimon in
		// place.
		if (msg.equipSubPet.Count > 0)
		{
			LobbyControl.instance.lobbyEquipHelpMinimon = (MinimonList)msg.equipSubPet[0];
		}
		this.itemShop.SetMinimonOrEgg(msg.petEvtType, msg.spinEvtType);
		this.itemShop._startBonus.Text = msg.startBonusScore.ToString("N0");
		Scoreboard.instance.startBonusScore = (int)msg.startBonusScore;
		if (msg.enableGameItem)
		{
			Debug.Log("item enabled");
			// When the lobby hierarchy is inactive, SwitchToLobby runs before the item inventory
			// is filled.
			if (!base.gameObject.activeInHierarchy)
			{
				CaramelBehaviour.SwitchToLobby();
			}
			CaramelBehaviour.controller.itemEnabled = true;
			this.itemShop.SetInventory(msg.inventory, msg.isInventoryItemfreeEvent);
			// With items enabled the list becomes [NormalItemSelection, StartupRequest], otherwise
			// just [StartupRequest]; React on element 0 starts whichever step comes first.
			this.startupSequence.Add(new LeagueRanking.NormalItemSelection());
		}
		else
		{
			Debug.LogWarning("item disabled");
		}
		this.startupSequence.Add(new LeagueRanking.StartupRequest());
		this.startupSequence[0].React(this);
		// Package item data is set after the first step has already been started.
		this.itemShop.InitPAckageItem(msg.enableItemPackage, msg.ItemPackageMaxCount, msg.ItemPackageCount, msg.ItemPackageRemainSec);
	}

	/// <summary>
	/// Dialog close callback that tears down the result view: it pumps the appendix, moves the
	/// result under _popups, hides it and clears _resultOn. It does nothing when _result is unset
	/// and does not change the lobby state.
	/// </summary>
	private void ReturnToMainState_LeagueRanking()
	{
		if (null != this._result)
		{
			this._result.PumpAppendix();
			this._result.transform.parent = this._popups;
			this._result.gameObject.SetActive(false);
			LobbyControl.instance._resultOn = false;
		}
	}

	private void ReturnToLeagueRanking()
	{
		// The guard avoids calling SetState again when the lobby is already showing the league
		// ranking.
		if (state != LobbyState.LeagueRanking)
		{
			this.SetState(LobbyState.LeagueRanking, true);
		}
	}

	/// <summary>
	/// A reward popup is loaded from Resources and instantiated for each message. Only the cash and
	/// treasure key reward types store a value and call ShowRewardPopup.
	/// </summary>
	public void OnLeaguePrize(XXP_LINEPANGPANG_V8_LeaguePrizeToC msg)
	{
		UnityEngine.Object original = Resources.Load("Prefabs/LeagueRewardPopup");
		GameObject gameObject = UnityEngine.Object.Instantiate(original) as GameObject;
		gameObject.name = "LeagueRewardPopup";
		LastLeagueReward component = gameObject.GetComponent<LastLeagueReward>();
		LeagueRewardType rewardType = (LeagueRewardType)msg.rewardType;
		if (rewardType != LeagueRewardType.LRT_CASH)
		{
			if (rewardType == LeagueRewardType.LRT_TREASUREKEY)
			{
				this.treasureKey = msg.treasureKey;
				component.ShowRewardPopup(msg);
			}
		}
		else
		{
			// The cash value replaces the ruby total rather than being added to it.
			this.rubies = (int)msg.cash;
			component.ShowRewardPopup(msg);
		}
	}

	public void OnLeagueOpen(XXP_TELRERO_V8_OpenLeagueToC msg)
	{
	}

	public void OnLeaguePlayStart(CYLERIX_TELRERO_V30_9_PreLeaguePlayStartToC msg)
	{
		// Start messages are ignored until the league ranking reports readyForSinglePlay.
		if (!this.leagueRanking.readyForSinglePlay)
		{
			return;
		}
		Lobby lobby = Caramel.instance.joinedLobby;
		if (lobby != null)
		{
			// The joined lobby id is saved so that SelectLobby can prefer it later through
			// LastLobby.Load.
			LastLobby.Save(lobby._id);
		}
		try
		{
			// Same guard as in OnMainPlayStart, but for WaitForSinglePlay. The list is cleared
			// before the error code is checked, so every error branch below leaves it empty.
			if (!(this.startupSequence[0] is LeagueRanking.WaitForSinglePlay))
			{
				Debug.LogWarning("already step in 'league-mainplay'");
				return;
			}
			this.startupSequence.Clear();
		}
		catch (Exception ex)
		{
			Debug.LogWarning(ex.StackTrace);
			Debug.LogError(ex.Message);
			return;
		}
		Debug.LogWarning("CYLERIX_TELRERO_V30_9_PreLeaguePlayStartToC");
		// Only ERR_SUCCESS continues to the game setup; each other code shows a dialog and
		// returns.
		switch ((LINEPANGPANG_ERROR_CODE)msg.errCode)
		{
		case LINEPANGPANG_ERROR_CODE.ERR_SUCCESS:
			break;
		case LINEPANGPANG_ERROR_CODE.ERR_LEAGUE_CLOSED:
			CaramelBehaviour.ShowOkayDialog(StringValues.LeagueEnded0, ReturnToMainState_LeagueRanking);
			return;
		case LINEPANGPANG_ERROR_CODE.ERR_INVALID_LEAGUESEQ:
			CaramelBehaviour.ShowErrorDialog(StringValues.LeagueTemporaryError, msg.errCode, ReturnToMainState_LeagueRanking);
			return;
		default:
			CaramelBehaviour.ShowErrorDialog(msg.errCode, ReturnToMainState_LeagueRanking);
			this.startupSequence.Clear();
			return;
		}
		this._sideMenuControl.gameObject.SetActive(false);
		this.gameSequence = msg.gameSeq;
		this.started = msg.startDate;
		this.rubies = (int)msg.cash;
		for (int i = 0; i < this.treasures.Length; i++)
		{
			this.treasures[i] = false;
			this.bingoTickets[i] = false;
			this.leagueTickets[i] = false;
			this.eventBlocks[i] = false;
		}
		// The paused time is reset first, then the scoreboard is marked as paused in game until
		// the queued steps proceed.
		Scoreboard.instance.ResetPausedTime();
		Scoreboard.instance.pausedInGame = true;
		// When enableRareItem is set, rareItemInfo must hold at least one entry. Only entry 0 is
		// used, and its RareItemFindout step runs before StartImmediately.
		if (msg.enableRareItem)
		{
			this.startupSequence.Clear();
			XXP_TELRERO_V7_RareItemInfo msg2 = msg.rareItemInfo[0];
			this.startupSequence.Add(new LobbyControl.RareItemFindout(msg2));
		}
		this.startupSequence.Add(new LeagueRanking.StartImmediately(msg.hp));
		this.startupSequence[0].React(this);
	}

	private void OnLeagueResult(XXP_LINEPANGPANG_V31_9_LeaguePlayResultToC msg)
	{
		Debug.Log("XXP_LINEPANGPANG_V31_8_LeaguePlayResultToC");
		// Duplicate results are dropped while the result view is still active.
		if (this._result.gameObject.activeInHierarchy)
		{
			Debug.Log("'result' is already activated..");
			return;
		}
		CaramelBehaviour.SwitchToLobby();
		// Error codes only add a dialog, and codes other than the four listed show none. The
		// result view is still filled and shown from the same message afterwards.
		if (msg.errCode != 0)
		{
			switch ((LINEPANGPANG_ERROR_CODE)msg.errCode)
			{
			case LINEPANGPANG_ERROR_CODE.ERR_UPDATE_SCORE_FAILED:
				CaramelBehaviour.ShowErrorDialog(StringValues.LeagueTemporaryError, msg.errCode, null);
				break;
			case LINEPANGPANG_ERROR_CODE.ERR_LEAGUE_CLOSED:
				CaramelBehaviour.ShowOkayDialog(StringValues.LeagueResultFailed, null);
				break;
			case LINEPANGPANG_ERROR_CODE.ERR_INVALID_LEAGUETYPE:
			case LINEPANGPANG_ERROR_CODE.ERR_INVALID_LEAGUESEQ:
				CaramelBehaviour.ShowErrorDialog(StringValues.LeagueTemporaryError, msg.errCode, null);
				break;
			}
		}
		// Chest and key counts are zeroed before the result view is shown.
		this.treasureChest = 0;
		this.treasureKey = 0;
		this._result.gameObject.SetActive(true);
		this._result.SetInfo(msg);
		this.RefreshLeagueTicketNum(msg.leagueTicketCount);
		Speaker.instance.Play(SoundTags.Result);
		// The board's resting position is saved, the board is moved 1000 units up, and it is
		// animated back over 1.5 seconds with cubic easing; EndofTweenAnimation runs when the
		// animation completes.
		Vector3 vector = this._mainBoard.localPosition;
		this._mainBoard.localPosition += new Vector3(0f, 1000f, 0f);
		AnimatePosition.Do(this._mainBoard.gameObject, EZAnimation.ANIM_MODE.To, vector, EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.CubicInOut), 1.5f, 0f, null, new EZAnimation.CompletionDelegate(this.EndofTweenAnimation));
		Scoreboard.instance.OnResultArrived();
		Debug.LogWarning("OnLeagueResult");
		// Player info from the result message is applied last, after the result view and ticket
		// count are set.
		this.OnMyInfo(msg.myInfo);
	}

	public uint leagueSequence
	{
		get
		{
			return this.leagueRanking.sequence;
		}
	}

	/// <summary>
	/// Looks up LeagueRanking/LeagueRanking under the parent on first use, and again whenever
	/// Unity's bool check reports the cached component as missing or destroyed. It returns null if
	/// the path is not found, and leagueSequence depends on it being found.
	/// </summary>
	public LeagueRanking leagueRanking
	{
		get
		{
			if (!this._leagueRanking)
			{
				Transform transform = base.transform.parent.Find("LeagueRanking/LeagueRanking");
				if (transform)
				{
					this._leagueRanking = transform.GetComponent<LeagueRanking>();
				}
			}
			return this._leagueRanking;
		}
	}

	private void OnLeagueRanking(CYLERIX_TELRERO_V30_9_LeagueRankingToC msg)
	{
		// ERR_HSP_SYNC_CALL_FAILED is silent, and an invalid league type or sequence returns to
		// the League state when its dialog closes. The ranking list, reset guide and ticket count
		// are refreshed for every code, errors included.
		switch ((LINEPANGPANG_ERROR_CODE)msg.errCode)
		{
		case LINEPANGPANG_ERROR_CODE.ERR_SUCCESS:
			break;
		case LINEPANGPANG_ERROR_CODE.ERR_INVALID_LEAGUETYPE:
		case LINEPANGPANG_ERROR_CODE.ERR_INVALID_LEAGUESEQ:
			CaramelBehaviour.ShowErrorDialog(StringValues.LeagueTemporaryError, msg.errCode, delegate
			{
				this.SetState(LobbyState.League, true);
			});
			break;
		case LINEPANGPANG_ERROR_CODE.ERR_HSP_SYNC_CALL_FAILED:
			break;
		default:
			CaramelBehaviour.ShowErrorDialog(msg.errCode, null);
			break;
		}
		this.leagueRanking.SetRankingList(msg);
		this.RefreshDailyLeagueResetGuide((int)msg.remainLeagueSec);
		this.RefreshLeagueTicketNum(msg.leagueTicketCount);
	}

	private void OnLeagueInfo(XXP_TELRERO_V30_9_LeagueInfoToC msg)
	{
		Debug.Log("OnLastLeagueRanking");
		// A null message is ignored; on success only the reset guide and the ticket count are
		// refreshed.
		if (msg != null)
		{
			if (msg.errCode != 0u)
			{
				CaramelBehaviour.ShowErrorDialog(msg.errCode, null);
			}
			else
			{
				this.RefreshDailyLeagueResetGuide((int)msg.remainLeagueSec);
				this.RefreshLeagueTicketNum(msg.leagueTicketCount);
			}
		}
	}

	private void OnLastLeagueRanking(CYLERIX_TELRERO_V30_9_LastLeagueRankingToC msg)
	{
		Debug.Log("OnLastLeagueRanking");
		if (msg != null)
		{
			if (msg.errCode != 0u)
			{
				LINEPANGPANG_ERROR_CODE errorCode = (LINEPANGPANG_ERROR_CODE)msg.errCode;
				// Not having played the last league gets a plain okay dialog instead of an error
				// dialog.
				if (errorCode != LINEPANGPANG_ERROR_CODE.ERR_NOT_PLAY_LAST_LEAGUE)
				{
					CaramelBehaviour.ShowErrorDialog(msg.errCode, null);
				}
				else
				{
					CaramelBehaviour.ShowOkayDialog(StringValues.NotPlayLastLeague, null);
				}
			}
			else if (this._dailyLeagueLastLeagueRanking)
			{
				this._dailyLeagueLastLeagueRanking.gameObject.SetActive(true);
				this._dailyLeagueLastLeagueRanking.transform.parent = this._mainBoard;
				this._dailyLeagueLastLeagueRanking.transform.localPosition = new Vector3(0f, 0f, -30f);
				this._dailyLeagueLastLeagueRanking.SetRankingList(msg);
			}
		}
	}

	private void OnLeagueEntered(XXP_TELRERO_V8_EnterLeagueToC msg)
	{
	}

	public uint lobbytype
	{
		get
		{
			return (uint)this._lobbytype;
		}
	}

	public static LobbyControl instance { get; private set; }

	public CouponInOutPutPopup _couponRewardPopup
	{
		get
		{
			// Unity's overloaded == also treats a destroyed popup as null, so the popup is rebuilt
			// from Prefabs/Lobby/CouponInOutPutPopup and parented under _popups.
			if (this._couponRewardPopup_ == null)
			{
				UnityEngine.Object original = Resources.Load("Prefabs/Lobby/CouponInOutPutPopup");
				GameObject gameObject = UnityEngine.Object.Instantiate(original) as GameObject;
				gameObject.name = "CouponInOutPutPopup";
				this._couponRewardPopup_ = gameObject.GetComponent<CouponInOutPutPopup>();
				this._couponRewardPopup_.transform.parent = this._popups;
			}
			return this._couponRewardPopup_;
		}
	}

	public bool registCouponOpen { get; private set; }

	public LobbyControl.PopCoinReward popcoinRewardInfo
	{
		get
		{
			return this._popcoinRewardInfo;
		}
	}

	public bool sendGiftRubyEnable { get; private set; }

	public bool webShopIconOpen { get; private set; }

	public bool dravaRiaMainEventIsOpen { get; private set; }

	public bool dravaRiaSubEventIsOpen { get; private set; }

	public bool packageEventIsOpen { get; private set; }

	public bool xMasPackageEventIsOpen { get; private set; }

	public bool superCandyEventIsOpen { get; private set; }

	public bool minimonBingoEventIsOpen { get; private set; }

	public bool isOpenSingleEvent_QuestCollection { get; private set; }

	public int openedQuestCollectionType { get; private set; }

	public bool isOpenSingleEvent_BlockCollection { get; private set; }

	public int openedBlockCollectionType { get; private set; }

	public bool isOpenMinimonCollectionEvent { get; private set; }

	public bool isOpenLuckyPocketEvent { get; private set; }

	public bool isOpenDormantFriendEvent { get; private set; }

	public bool isLineGameCrossPromotionNewAccountInfo { get; private set; }

	public bool isOpenLineGameCrossPromotion { get; private set; }

	private void Awake()
	{
		// Sets the static instance, which the control property and other code read through
		// LobbyControl.instance.
		LobbyControl.instance = this;
	}

	public int cullingMask { get; private set; }

	private void Start()
	{
		// In Japanese, every reset-guide text is shrunk to character size 18.
		if (LPUIManager.language == SystemLanguage.Japanese)
		{
			for (int i = 0; i < this._resetGuide_FriendRanking.Count; i++)
			{
				this._resetGuide_FriendRanking[i].SetCharacterSize(18f);
			}
			for (int j = 0; j < this._resetGuide_DailyLeague.Count; j++)
			{
				this._resetGuide_DailyLeague[j].SetCharacterSize(18f);
			}
		}
		// The camera's mask is cached before AdjustViewPort so that OnActivated can register the
		// camera with it.
		this.cullingMask = this._mainCamera.cullingMask;
		Stage.AdjustViewPort(this._mainCamera);
		Logger.Log.Invoke("_mainCamera.orthographicSize = " + this._mainCamera.orthographicSize);
		// Slide notices are shown only for tall viewports, for example 480 gives false and 520
		// gives true.
		this._showSlideNoti = (this._mainCamera.orthographicSize >= 520f);
		CaramelBehaviour.AddHandler<string>(ref CaramelBehaviour.caramel.OnLogin, new Caramel.Handler<string>(OnLogin));
		CaramelBehaviour.AddHandler(ref CaramelBehaviour.caramel.OnUpdateLobbies, new Caramel.Handler(OnUpdateLobbies));
		CaramelBehaviour.AddHandler<Lobby>(ref CaramelBehaviour.caramel.OnJoinLobby, new Caramel.Handler<Lobby>(OnJoinLobby));
		CaramelBehaviour.AddHandler<XDR.IMessage[]>(ref CaramelBehaviour.caramel.OnRelayLobby, new Caramel.Handler<XDR.IMessage[]>(OnRelayLobby));
		CaramelBehaviour.FlavorHandler(ref Caramel.instance.OnFlavor, new Caramel.Handler<Flavor>(OnLoadingSocial), "Loading.Social");
		// A missing walkingBrown is only logged; it is positioned and hidden only when present.
		if (!CaramelBehaviour.walkingBrown)
		{
			Logger.LogError.Invoke("unable to find 'loading'");
		}
		if (CaramelBehaviour.walkingBrown)
		{
			CaramelBehaviour.walkingBrown.position = new Vector3(320f, -700f, 90f);
			CaramelBehaviour.walkingBrown.gameObject.SetActive(false);
		}
		this._popcoins = 0;
		// Every direct child of _popups starts hidden.
		foreach (Transform transform in this._popups)
		{
			transform.gameObject.SetActive(false);
		}
		this.lobbyEquipMinimon = MinimonList.None;
		this.lobbyEquipHelpMinimon = MinimonList.None;
		this.openedQuestCollectionType = 0;
		this.openedBlockCollectionType = 0;
		this.isOpenSingleEvent_QuestCollection = false;
		this.isOpenSingleEvent_BlockCollection = false;
		this.isOpenMinimonCollectionEvent = false;
		this.isOpenLuckyPocketEvent = false;
		this.isOpenLineGameCrossPromotion = false;
		this.isOpenDormantFriendEvent = false;
		this.isLineGameCrossPromotionNewAccountInfo = false;
	}

	private void OnDestroy()
	{
		CaramelBehaviour.RemoveHandler<string>(ref CaramelBehaviour.caramel.OnLogin, new Caramel.Handler<string>(OnLogin));
		CaramelBehaviour.RemoveHandler(ref CaramelBehaviour.caramel.OnUpdateLobbies, new Caramel.Handler(OnUpdateLobbies));
		CaramelBehaviour.RemoveHandler<Lobby>(ref CaramelBehaviour.caramel.OnJoinLobby, new Caramel.Handler<Lobby>(OnJoinLobby));
		CaramelBehaviour.RemoveHandler<XDR.IMessage[]>(ref CaramelBehaviour.caramel.OnRelayLobby, new Caramel.Handler<XDR.IMessage[]>(OnRelayLobby));
		// The flavor handler is removed without the "Loading.Social" tag that was used when it was
		// added.
		CaramelBehaviour.RemoveHandler<Flavor>(ref Caramel.instance.OnFlavor, new Caramel.Handler<Flavor>(OnLoadingSocial));
	}

	/// <summary>
	/// Uses the saved lobby id if the table contains it, otherwise picks a random key. Random.Range
	/// with ints excludes the upper bound, so three lobbies give an index of 0 to 2.
	/// </summary>
	private static uint SelectLobby(Table<uint, Lobby> lobbies)
	{
		uint num = LastLobby.Load();
		if (!lobbies.ContainsKey(num))
		{
			num = lobbies.Keys[UnityEngine.Random.Range(0, lobbies.Keys.Count)];
		}
		return num;
	}

	public LoginState loginState { get; private set; }

	private void SetLoginState(LoginState s)
	{
		this.loginState = s;
		for (int i = 0; i < this._login.Count; i++)
		{
			this._login[i].SetActive(i == (int)s);
		}
		// The login button is both activated and unhidden only in the Not state.
		this._loginButton.gameObject.SetActive(this.loginState == LoginState.Not);
		this._loginButton.Hide(this.loginState != LoginState.Not);
		// The splash sits at z -10 while login is in progress and at -100 otherwise.
		this._splash.transform.localPosition = new Vector3(320f, -480f, (this.loginState == LoginState.Trying) ? -10f : -100f);
		switch (s)
		{
		case LoginState.Trying:
			// The walking loader appears only when the main loading screen is not already visible,
			// so the two are not shown together.
			if (!Bootstrap.mainLoadingBrown.gameObject.activeSelf)
			{
				CaramelBehaviour.walkingBrown.gameObject.SetActive(true);
				CaramelBehaviour.walkingBrown.position = new Vector3(320f, -700f, 90f);
			}
			break;
		case LoginState.Not:
		case LoginState.Succeeded:
		// Every state other than Trying clears the waiting flag and hides both loaders.
		default:
			CaramelBehaviour.waiting = false;
			Bootstrap.mainLoadingBrown.gameObject.SetActive(false);
			CaramelBehaviour.walkingBrown.gameObject.SetActive(false);
			break;
		}
	}

	public void OnActivated()
	{
		if (CaramelBehaviour.lobbyRoot && !CaramelBehaviour.lobbyRoot.activeSelf)
		{
			CaramelBehaviour.lobbyRoot.SetActive(true);
		}
		this._shop.transform.parent = CaramelBehaviour.lobbyRoot.transform;
		this._shop.transform.localPosition = new Vector3(0f, 0f, 101f);
		this._mainCamera.gameObject.SetActive(true);
		// UI camera slot 0 is replaced with the main camera and the mask cached in Start.
		UIManager.instance.RemoveCamera(0);
		UIManager.instance.AddCamera(this._mainCamera, this.cullingMask, float.PositiveInfinity, 0);
		this._result.gameObject.SetActive(false);
		// A non-empty login ticket counts as logged in, which switches the login screen to
		// Succeeded and starts the lobby music.
		if (CaramelBehaviour.caramel.ticket != null && CaramelBehaviour.caramel.ticket.Length != 0)
		{
			this.SetLoginState(LoginState.Succeeded);
			Speaker.instance.PlayMusic(SoundTags.LobbyMusic);
		}
		Speaker.instance.StopLoop(SoundTags.Alarm);
		if (CaramelBehaviour.gameRoot && CaramelBehaviour.gameRoot.activeSelf)
		{
			CaramelBehaviour.gameRoot.SetActive(false);
		}
	}

	public void OnDeactivated()
	{
	}

	public void OnEnterButtonClicked()
	{
		Logger.Log.Invoke("on enter button clicked");
		// An active "Logging.In" flavor makes repeated taps do nothing, so the login is not
		// launched twice.
		if (CaramelBehaviour.caramel.HasFlavor("Logging.In"))
		{
			return;
		}
		Logger.Log.Invoke("CALVIRIX.LaunchLogin");
		// The main loader is shown and its text reset only if it is hidden, before the login is
		// launched and the state becomes Trying.
		if (!Bootstrap.mainLoadingBrown.gameObject.activeSelf)
		{
			Bootstrap.mainLoadingBrown.gameObject.SetActive(true);
			Bootstrap.mainLoadingBrown.InitTextState();
		}
		CaramelBehaviour.controller.LaunchLogin();
		this.SetLoginState(LoginState.Trying);
	}
}
