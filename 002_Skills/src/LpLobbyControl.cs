/*
 * Handles the lobby's league traffic and the lobby object's own lifecycle. Each server reply
 * handler checks the error code first and shows a dialog for it. Play-start replies then drive
 * startupSequence: the first step must be the matching wait step, the list is cleared, new steps
 * are appended, and React is called on the new first step. Results, rankings and prizes update
 * shared state such as rubies, treasureKey, the ticket count and the _result panel. Awake
 * publishes the static instance, Start registers the caramel handlers and resets event flags, and
 * OnDestroy removes those handlers.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class LpLobbyControl : CaramelBehaviour, Scene
{
    public const int MAX_LEVEL = 139;
    const string SINGLE_MODE = "SingleMode";
    const int MAX_LEAGUE_TICKET_NUM = 10;
    public const string PREF_KEY_RAIDEVENT_RANKING_PROFILE = "RaidRankingProfile";

    /// <summary>
    /// Another way to reach the static instance that Awake assigns; from any object other than the
    /// current instance it does not return this.
    /// </summary>
    LpLobbyControl control
    {
        get
        {
            return instance;
        }
    }

	/// <summary>
	/// Handles the server reply for starting a league main play. On error it shows a dialog, drops
	/// all pending startup steps and stops. On success it accepts the reply only when the first
	/// pending step is WaitForMainPlay. It then applies the equipped minimons and shop data, queues
	/// the startup steps and runs the first of them.
	/// </summary>
	public void OnMainPlayStart(XXP_LINEPANGPANG_V41_0_LeagueMainPlayStartToC msg)
	{
        Debug.Log("XXP_LINEPANGPANG_V41_0_LeagueMainPlayStartToC");
        if (msg.errCode != 0)
        {
            switch ((TELRERO_ERROR_CODE)msg.errCode)
            {
                case TELRERO_ERROR_CODE.ERR_LEAGUE_CLOSED:
                    ShowOkayDialog(StringValues.LeagueClosed, ReturnToMainState_LeagueRanking);
                    break;
                case TELRERO_ERROR_CODE.ERR_INVALID_LEAGUESEQ:
                    ShowErrorDialog(StringValues.LeagueTemporaryError, msg.errCode, ReturnToMainState_LeagueRanking);
                    break;
                case TELRERO_ERROR_CODE.ERR_NOT_ENOUGH_LEAGUE_TICKET:
                    ShowOkayDialog(StringValues.NotEnoughLeagueTicket, ReturnToMainState_LeagueRanking);
                    break;
                default:
                    ShowErrorDialog(msg.errCode);
                    break;
            }

            // The pending steps are dropped on every error code, so nothing queued before the
            // failed request runs afterwards.
            startupSequence.Clear();
            return;
        }

        // Reading the first step can throw, for example when the sequence is empty. The catch logs
        // the exception and abandons the reply without touching any state.
        try
        {
            // Only a sequence whose first step is WaitForMainPlay takes this reply. Any other
            // first step means the play has already moved past waiting, so the reply is logged and
            // ignored.
            if (startupSequence[0] is LeagueRanking.WaitForMainPlay)
            {
                startupSequence.Clear();
            }
            else
            {
                Debug.LogWarning("already step in 'LeagueRanking.WaitForMainPlay'");
                return;
            }
        }
        catch(System.Exception e)
        {
            Debug.LogWarning(e.StackTrace);
            Debug.LogError(e.Message);
            return;
        }
        
        instance.lobbyEquipMinimon = (MinimonList)msg.equipPet;
        // Only the first sub pet is used. An empty list leaves the previous help minimon in place.
        if(0 != msg.equipSubPet.Count)
            instance.lobbyEquipHelpMinimon = (MinimonList)msg.equipSubPet[0];
        
        itemShop.SetMinimonOrEgg(msg.petEvtType, msg.spinEvtType);

        // The "N0" format prints the bonus with group separators and no decimals for the current
        // culture, for example 12345 as "12,345" in an English culture.
        itemShop._startBonus.Text = msg.startBonusScore.ToString("N0");
        
		Scoreboard.instance.startBonusScore = (int)(msg.startBonusScore);

        // With items enabled, NormalItemSelection is added before StartupRequest, so it sits ahead
        // of it in the list. With items disabled, StartupRequest is the only step.
        if(true == msg.enableGameItem)
        {
            Debug.Log("item enabled");
            // Brings the lobby back when its GameObject is inactive in the hierarchy, before the
            // item flag and inventory are set.
            if (false == gameObject.activeInHierarchy)
                SwitchToLobby();

			CaramelBehaviour.controller.itemEnabled = true;
            itemShop.SetInventory(msg.inventory, msg.isInventoryItemfreeEvent);
            startupSequence.Add(new LeagueRanking.NormalItemSelection());
        }
        else
        {
            Debug.LogWarning("item disabled");
        }
        
		startupSequence.Add(new LeagueRanking.StartupRequest());
        // Only the first step is started here. How later steps run depends on the IReaction
        // implementations.
        startupSequence[0].React(this);

        // Package item data is applied after the sequence has already been started by the React
        // call above.
        itemShop.InitPAckageItem(msg.enableItemPackage, msg.ItemPackageMaxCount, msg.ItemPackageCount, msg.ItemPackageRemainSec);
	}

    /// <summary>
    /// Passed as the dialog callback on league errors. Despite its name it does not change the
    /// lobby state. It only pumps the result panel, moves it back under _popups, hides it and
    /// clears _resultOn. It does nothing when there is no result panel.
    /// </summary>
    void ReturnToMainState_LeagueRanking()
    {
        if (null != _result)
        {
            _result.PumpAppendix();
            _result.transform.parent = _popups;
            _result.gameObject.SetActive(false);
            instance._resultOn = false;
        }
    }

    void ReturnToLeagueRanking()
    {
        // Returns early if the lobby is already in LeagueRanking, so SetState is not run again for
        // the state it is already in.
        if(pCurrState == LobbyState.LeagueRanking)
        {
            return;
        }
        SetState(LobbyState.LeagueRanking, true);
    }

    /// <summary>
    /// Each call loads the popup prefab and creates a new instance of it. For cash and treasure-key
    /// rewards, the reward value from the message is assigned to rubies or treasureKey, replacing
    /// the old value rather than adding to it, and then the popup is shown. For any other reward
    /// type the instance is created but ShowRewardPopup is not called.
    /// </summary>
    public void OnLeaguePrize(XXP_LINEPANGPANG_V8_LeaguePrizeToC msg)
    {
        UnityEngine.Object prefab = UnityEngine.Resources.Load("Prefabs/LeagueRewardPopup");
        UnityEngine.GameObject leagueRewardPopupGo = UnityEngine.Object.Instantiate(prefab) as UnityEngine.GameObject;
        leagueRewardPopupGo.name = "LeagueRewardPopup";

        LastLeagueReward lastLeagueReward = leagueRewardPopupGo.GetComponent<LastLeagueReward>();
        switch ((LeagueRewardType)msg.rewardType)
        {
            case LeagueRewardType.LRT_CASH:
                rubies = (int)msg.cash;
                lastLeagueReward.ShowRewardPopup(msg);
                break;
            case LeagueRewardType.LRT_TREASUREKEY:
                treasureKey = msg.treasureKey;
                lastLeagueReward.ShowRewardPopup(msg);
                break;
        }
    }

    public void OnLeagueOpen(XXP_TELRERO_V8_OpenLeagueToC msg)
    {
        if (msg.openMissionLeague == false
            && msg.openScoreLeague == false)
        {
            return;
        }
    }
    
    /// <summary>
    /// Handles the server reply for starting a single league play. It is ignored unless the ranking
    /// panel reports readyForSinglePlay. The first pending step must be WaitForSinglePlay. That
    /// check and the clearing of the sequence happen before the error code is read, so an error
    /// reply also leaves no pending steps.
    /// </summary>
    public void OnLeaguePlayStart(XXP_TELRERO_V44_0_PreLeaguePlayStartToC msg)
    {
        if (false == leagueRanking.readyForSinglePlay)
            return;

        var lobby = Caramel.instance.joinedLobby;
        if (null != lobby)
        {
            // Stores the joined lobby's id. SelectLobby reads it back through LastLobby.Load and
            // prefers it the next time a lobby is chosen.
            LastLobby.Save(lobby._id);
        }

        try
        {
            if (startupSequence[0] is LeagueRanking.WaitForSinglePlay)
            {
                startupSequence.Clear();
            }
            else
            {
                Debug.LogWarning("already step in 'league-mainplay'");
                return;
            }
        }
        catch (System.Exception e)
        {
            Debug.LogWarning(e.StackTrace);
            Debug.LogError(e.Message);
            return;
        }

        Debug.LogWarning("CYLERIX_TELRERO_V30_9_PreLeaguePlayStartToC");

        // Only ERR_SUCCESS falls through to set up the play. Every other code shows a dialog and
        // returns. Closed leagues and bad sequence numbers get their own messages, and every other
        // code gets the generic error dialog.
        switch ((TELRERO_ERROR_CODE)msg.errCode)
        {
            case TELRERO_ERROR_CODE.ERR_SUCCESS:
                break;
            case TELRERO_ERROR_CODE.ERR_LEAGUE_CLOSED:
                ShowOkayDialog(StringValues.LeagueEnded0, ReturnToMainState_LeagueRanking);
                return;
            case TELRERO_ERROR_CODE.ERR_INVALID_LEAGUESEQ:
                ShowErrorDialog(StringValues.LeagueTemporaryError, msg.errCode, ReturnToMainState_LeagueRanking);
                return;
            case TELRERO_ERROR_CODE.ERR_INVALID_GAMEITEMCODE:
            case TELRERO_ERROR_CODE.ERR_NOT_ENOUGH_CASH:
            case TELRERO_ERROR_CODE.ERR_NOT_ENOUGH_ITEM_LEVEL:
            case TELRERO_ERROR_CODE.ERR_GUESTLOGIN_PLAYLIMIT:
            case TELRERO_ERROR_CODE.ERR_NOT_ENOUGH_INVENITEM:
            case TELRERO_ERROR_CODE.ERR_INVALID_LEAGUECATEGORY:
            case TELRERO_ERROR_CODE.ERR_INVALID_EQUIPPET:
            default:
                ShowErrorDialog(msg.errCode, ReturnToMainState_LeagueRanking);
                startupSequence.Clear();
                return;
        }

        isOpenRaidRedWhite = msg.isRaidOpen;
        _sideMenuControl.gameObject.SetActive(false);

        gameSequence = msg.gameSeq;

        started = msg.startDate;
        // Server cash replaces the local ruby count. The cast to int follows the cast used in
        // OnLeaguePrize.
        rubies = (int)msg.cash;

        _cheerUpHyperBlock4 = msg.cheerUpHyper4Block;
        _cheerUpHyperBlock5 = msg.cheerUpHyper5Block;

        // Cheer Up 블록 초기화
        for (int i = 0; i < treasures.Length; i++)
        {
            treasures[i] = false;
            bingoTickets[i] = false;
            leagueTickets[i] = false;
            eventBlocks[i] = false;
        }

        Scoreboard.instance.ResetPausedTime();
        Scoreboard.instance.pausedInGame = true;

        // A rare item adds RareItemFindout for the first rareItemInfo entry only, and it goes
        // ahead of StartImmediately. When enableRareItem is true, the message must carry at least
        // one entry.
        if (true == msg.enableRareItem)
        {
            startupSequence.Clear();
            XXP_TELRERO_V7_RareItemInfo rareItem = msg.rareItemInfo[0];
            startupSequence.Add(new RareItemFindout(rareItem));
        }

		// StartImmediately, carrying msg.hp, is always the last step. Without a rare item it is
		// the only step and runs at once.
		startupSequence.Add(new LeagueRanking.StartImmediately(msg.hp));
		startupSequence[0].React(this);
    }

    /// <summary>
    /// Shows the league play result. A second reply that arrives while the result panel is active
    /// is dropped. Error codes only add a dialog: execution continues, and the panel is still
    /// filled from the same message.
    /// </summary>
    void OnLeagueResult(XXP_LINEPANGPANG_V40_0_LeaguePlayResultToC msg)
    {
        Debug.Log("XXP_LINEPANGPANG_V40_0_LeaguePlayResultToC");

        if (_result.gameObject.activeInHierarchy)
        {
            Debug.Log("'result' is already activated..");
            return;
        }

        SwitchToLobby();

        // Codes other than the four listed show no dialog and go straight on to the result panel.
        if (msg.errCode != 0)   // 에러라면 성공보상없이 단순 메시지 팝업
        {
            switch ((TELRERO_ERROR_CODE)msg.errCode)
            {
                case TELRERO_ERROR_CODE.ERR_UPDATE_SCORE_FAILED:
                    ShowErrorDialog(StringValues.LeagueTemporaryError, msg.errCode);
                    break;
                case TELRERO_ERROR_CODE.ERR_LEAGUE_CLOSED:
                    ShowOkayDialog(StringValues.LeagueResultFailed);
                    break;
                case TELRERO_ERROR_CODE.ERR_INVALID_LEAGUETYPE:
                case TELRERO_ERROR_CODE.ERR_INVALID_LEAGUESEQ:
                    ShowErrorDialog(StringValues.LeagueTemporaryError, msg.errCode);
                    break;
            }
        }

        // The treasure chest and key counts are zeroed on every result, error or not.
        treasureChest = 0;
        treasureKey = 0;

        // The panel is activated before SetInfo fills it.
        _result.gameObject.SetActive(true);

        _result.SetInfo(msg);

        RefreshLeagueTicketNum(msg.leagueTicketCount);

        Speaker.instance.Play(SoundTags.Result);

        var start = _mainBoard.localPosition;
        // Moves the board 1000 units up before the tween. For example, a board at (0, -50, 0)
        // jumps to (0, 950, 0) and then slides back to (0, -50, 0).
        _mainBoard.localPosition = new UnityEngine.Vector3(start.x, start.y+1000f, start.z);
        // Tweens the board back to its saved position over 1.5 with QuadOut easing and no delay,
        // with EndofTweenAnimation passed as the final callback.
        AnimatePosition.Do(_mainBoard.gameObject, EZAnimation.ANIM_MODE.To, start, EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.QuadOut), 1.5f, 0f, null, EndofTweenAnimation);
        
        Scoreboard.instance.OnResultArrived();

        Debug.LogWarning("OnLeagueResult");
        OnMyInfo(msg.myInfo);
    }

    #region Accessors
    /// <summary>
    /// Reading this goes through the leagueRanking getter and so may trigger its lazy lookup.
    /// </summary>
    public uint leagueSequence { get { return leagueRanking.sequence; } }
    #endregion

    /// <summary>
    /// Finds the ranking component on first use at "LeagueRanking/LeagueRanking" under this
    /// object's parent. The parent must exist. Unity's bool test also treats a destroyed component
    /// as missing, so a destroyed panel is searched for again. If the path is not found the getter
    /// returns null and searches again on the next read. A value set on the public field in the
    /// inspector skips the search.
    /// </summary>
    public LeagueRanking leagueRanking
    {
        get
        {
            if (!_leagueRanking)
            {               
                UnityEngine.Transform self = transform.parent.Find("LeagueRanking/LeagueRanking");
                if (null != self)
                {
                    _leagueRanking = self.GetComponent<LeagueRanking>();
                }
            }

            return _leagueRanking;
        }
    }
    public LeagueRanking _leagueRanking;

    #region Message Handlers
    /// <summary>
    /// Both bad-league codes show a dialog whose callback sends the lobby back to the League state.
    /// No branch returns, so the ranking list, reset guide and ticket count are refreshed after any
    /// error code.
    /// </summary>
    void OnLeagueRanking(XXP_TELRERO_V41_0_LeagueRankingToC msg)
    {
        switch((TELRERO_ERROR_CODE)msg.errCode)
        {
            case TELRERO_ERROR_CODE.ERR_SUCCESS:
                break;
            case TELRERO_ERROR_CODE.ERR_INVALID_LEAGUETYPE:             // fall through : 잘못된 리그 종류
            case TELRERO_ERROR_CODE.ERR_INVALID_LEAGUESEQ:              // fall through : 잘못된 리그 진행 회차
                ShowErrorDialog(StringValues.LeagueTemporaryError, msg.errCode, ()=>
                {
                    SetState(LobbyState.League, true);
                });
                break;
            case TELRERO_ERROR_CODE.ERR_HSP_SYNC_CALL_FAILED:           // 글로벌 랭킹을 얻어옴에 실패, 로컬 랭킹 사용
                break;
            default:
                ShowErrorDialog(msg.errCode);
                break;
        }

        leagueRanking.SetRankingList(msg);
        RefreshDailyLeagueResetGuide((int)msg.remainLeagueSec);
        RefreshLeagueTicketNum(msg.leagueTicketCount);
    }

    /// <summary>
    /// A null message is ignored. A nonzero error code shows a dialog and skips both refreshes.
    /// </summary>
    void OnLeagueInfo(XXP_TELRERO_V30_9_LeagueInfoToC msg)
    {
        Debug.Log("OnLastLeagueRanking");

        if (msg != null)
        {
            if (msg.errCode != 0)
            {
                ShowErrorDialog(msg.errCode);
                return;
            }

            RefreshDailyLeagueResetGuide((int)msg.remainLeagueSec);
            RefreshLeagueTicketNum(msg.leagueTicketCount);
        }
    }

    /// <summary>
    /// When the player did not play the last league, the reply gets a plain okay dialog instead of
    /// the error dialog. On success the ranking panel, if present, is activated, moved under
    /// _mainBoard at local (0, 0, -30) and filled from the message.
    /// </summary>
    void OnLastLeagueRanking(XXP_TELRERO_V41_0_LastLeagueRankingToC msg)
    {
        Debug.Log("OnLastLeagueRanking");

        if (msg != null)
        {
            if (msg.errCode != 0)
            {
                TELRERO_ERROR_CODE error_id = (TELRERO_ERROR_CODE)msg.errCode;
                if (TELRERO_ERROR_CODE.ERR_NOT_PLAY_LAST_LEAGUE == error_id)
                {
                    ShowOkayDialog(StringValues.NotPlayLastLeague);
                    return;
                }
                ShowErrorDialog(msg.errCode);
                return;
            }

            if (null != _dailyLeagueLastLeagueRanking)
            {
                _dailyLeagueLastLeagueRanking.gameObject.SetActive(true);
                _dailyLeagueLastLeagueRanking.transform.parent = _mainBoard;
                _dailyLeagueLastLeagueRanking.transform.localPosition = new Vector3(0.0f, 0f, -30.0f);
                _dailyLeagueLastLeagueRanking.SetRankingList(msg);
            }
        }
    }

    void OnLeagueEntered(XXP_TELRERO_V8_EnterLeagueToC msg)
    {

    }

    #endregion


    /// <summary>
    /// The inspector value is cast to uint. A negative entry wraps, so -1 reads as 4294967295.
    /// </summary>
    public uint lobbytype { get { return (uint)_lobbytype; } }
    [SerializeField]
    int _lobbytype = 10;

    /// <summary>
    /// Static, and written only in Awake, so the most recently awakened LpLobbyControl is the one
    /// returned.
    /// </summary>
    public static LpLobbyControl instance
    {
        get;
        private set;
    }

    /// <summary>
    /// Returns null whenever Bootstrap has no instance, so callers must check the result before
    /// use.
    /// </summary>
    public LpPopupSystem PopupSystem
    {
        get
        {
            if (null == Bootstrap.instance)
                return null;
            return Bootstrap.instance.GetPopupSystem();
        }
    }

    /// <summary>
    /// Unity runs Awake before any Start of objects loaded with the scene, so those objects can
    /// already read instance in their Start.
    /// </summary>
    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// A copy of the main camera's culling mask taken in Start, before anything else changes the
    /// camera.
    /// </summary>
    public int cullingMask { get; private set; }

    /// <summary>
    /// Prepares the lobby. It shrinks the reset-guide text for Japanese, records the camera mask,
    /// adjusts the viewport, registers the network handlers, hides the loading walker and every
    /// popup, and sets the event flags to their closed defaults.
    /// </summary>
    void Start()
    {
        if (LPUIManager.language == SystemLanguage.Japanese)
        {
            // Both reset-guide lists are set to character size 18 only when the UI language is
            // Japanese.
            for (int i = 0; i < _resetGuide_FriendRanking.Count; i++)
            {
                _resetGuide_FriendRanking[i].SetCharacterSize(18f);
            }
            for (int i = 0; i < _resetGuide_DailyLeague.Count; i++)
            {
                _resetGuide_DailyLeague[i].SetCharacterSize(18f);
            }
        }

        cullingMask = _mainCamera.cullingMask;
        // The orthographic size is read after AdjustViewPort runs, so any change it makes counts
        // toward the slide threshold.
        Stage.AdjustViewPort(_mainCamera);
        Logger.Log("_mainCamera.orthographicSize = " + _mainCamera.orthographicSize);
        // Slide notices are shown only on tall views. A size of 540 enables them, and 480 does
        // not.
        _showSlideNoti = _mainCamera.orthographicSize >= 520f;

        // Every handler added here has a matching removal in OnDestroy. A handler added here
        // without a removal there would stay subscribed after the lobby is destroyed.
        AddHandler<string>(ref caramel.OnLogin, OnLogin);
        AddHandler(ref caramel.OnUpdateLobbies, OnUpdateLobbies);
        AddHandler<Lobby>(ref caramel.OnJoinLobby, OnJoinLobby);
        AddHandler<XDR.IMessage[]>(ref caramel.OnRelayLobby, OnRelayLobby);
        FlavorHandler(ref Caramel.instance.OnFlavor, OnLoadingSocial, "Loading.Social");

        // A missing walker is logged, and its positioning and hiding are skipped.
        if (null == walkingBrown)
        {
            Logger.LogError("unable to find 'loading'");
        }
        if (null != walkingBrown)
        {
            walkingBrown.position = new Vector3(320f, -700f, 90f);
            walkingBrown.gameObject.SetActive(false);
        }

        _popcoins = 0;
        // Enumerating a Transform visits only its direct children, so only top-level popups are
        // hidden. Their own children keep their active flags.
        foreach (UnityEngine.Transform popup in _popups)
        {
            popup.gameObject.SetActive(false);
        }

        lobbyEquipMinimon = MinimonList.None;
        lobbyEquipHelpMinimon = MinimonList.None;
        openedQuestCollectionType = 0;
        openedBlockCollectionType = 0;
        isOpenSingleEvent_QuestCollection = false;
        isOpenSingleEvent_BlockCollection = false;
        isOpenMinimonCollectionEvent = false;
        isOpenLuckyPocketEvent = false;
        isOpenLineGameCrossPromotion = false;
        isOpenDormantFriendEvent = false;
        isLineGameCrossPromotionNewAccountInfo = false;
        raidRedWhiteHyperBlockType = -4;
    }

    /// <summary>
    /// Each handler added in Start is removed here so a destroyed lobby gets no more callbacks.
    /// </summary>
    void OnDestroy()
    {
        RemoveHandler<string>(ref caramel.OnLogin, OnLogin);
        RemoveHandler(ref caramel.OnUpdateLobbies, OnUpdateLobbies);
        RemoveHandler<Lobby>(ref caramel.OnJoinLobby, OnJoinLobby);
        RemoveHandler<XDR.IMessage[]>(ref caramel.OnRelayLobby, OnRelayLobby);
        RemoveHandler<Flavor>(ref Caramel.instance.OnFlavor, OnLoadingSocial);
    }

    /// <summary>
    /// Prefers the lobby id saved by LastLobby and falls back to a random key when the table no
    /// longer holds it. Random.Range with ints excludes the upper bound, so with three lobbies it
    /// picks index 0, 1 or 2. The fallback needs at least one key in the table.
    /// </summary>
    static uint SelectLobby(Table<uint, Lobby> lobbies)
    {
        uint lobbyId = LastLobby.Load();
        if (!lobbies.ContainsKey(lobbyId))
        {
            lobbyId = lobbies.Keys[UnityEngine.Random.Range(0, lobbies.Keys.Count)];
        }
        return lobbyId;
    }

    public LoginState loginState { get; private set; }
	
	#region In-game lobby state and navigation stack
	[SerializeField]
	List<LobbyState> _stackedStates = new List<LobbyState>();

	public UnityEngine.Transform PopupAnchor
	{
		get
		{
			return _popupAnchor;
		}
	}
	[SerializeField]
	UnityEngine.Transform _popupAnchor;
	#endregion

#region InputCopuponRewardPopup
	CouponInOutPutPopup _couponRewardPopup_;
	/// <summary>
	/// Creates the coupon popup from its Resources prefab on first use and parents it under
	/// _popups. Later reads reuse it until Unity reports it destroyed, and then a new one is
	/// created.
	/// </summary>
	public CouponInOutPutPopup _couponRewardPopup
	{
		get
		{
			if (null == _couponRewardPopup_)
			{
				UnityEngine.Object prefab = UnityEngine.Resources.Load ("Prefabs/Lobby/CouponInOutPutPopup");
				GameObject go = UnityEngine.Object.Instantiate (prefab) as GameObject;
				go.name = "CouponInOutPutPopup";

				_couponRewardPopup_ = go.GetComponent<CouponInOutPutPopup> ();
				_couponRewardPopup_.transform.parent = _popups;
			}
			return _couponRewardPopup_;
		}
	}
	public bool registCouponOpen {get;private set;}

	public Dictionary<string, sbyte> _luckyPocketList = new Dictionary<string, sbyte>();
	public Dictionary<string, ushort> _cashBackInfoList = new Dictionary<string, ushort>();
	public Dictionary<uint, ushort> _treasureKeyCashBackInfo = new Dictionary<uint, ushort>();
#endregion

    public GameObject _inviteFriends;
    public MainNews _slideNews;
    public GameObject _cashBackEvent;
    
    #region Reactor to send-gift, 2014-11-03
    PopCoinReward _popcoinRewardInfo;
	public bool sendGiftRubyEnable { get; private set; }

    bool _doHaveGiftMail;

    //BINGO 이벤트에 따른 GiftPopup off 용
    public bool _onDailyQuest = false;

	public PopCoinReward popcoinRewardInfo
	{
		get
		{
			return _popcoinRewardInfo;
		}
	}

    #endregion

    #region Web Shop 2014-12-01
    //WebShopIcon Open 여부
    public bool webShopIconOpen { get; private set; }
    #endregion

    //라인팝 레이드 이벤트 Opening Panel에 띄워줄 이벤트
    bool hasBeenOpenedRaidEventNotice;

    #region Single Event 2015-03-23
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

    // openedBlockCollectionType values, as BlockCollectionType numbers them.
    public static class COLLECTION_TYPE
    {
        public const int BIRTHDAY = (int)BlockCollectionType.BCT_TP_CHERRY;
        public const int UFO = (int)BlockCollectionType.BCT_TP_COSMOS;
        public const int BOUQUET = (int)BlockCollectionType.BCT_TP_HALLOWEEN;
        public const int HARVEST = (int)BlockCollectionType.BCT_TP_HARVEST;
        public const int NEWYEAR = (int)BlockCollectionType.BCT_TP_NEWYEAR;
        public const int HAPPYVALENTINE = (int)BlockCollectionType.BCT_TP_LOVEHEART;
        public const int SWORD = (int)BlockCollectionType.BCT_TP_STEAMPUNK;
        public const int SUMMER_HOLIDAY = (int)BlockCollectionType.BCT_TP_TRAVEL;
        public const int EARTH_PLANET = (int)BlockCollectionType.BCT_TP_EARTH;
        public const int CONCERT = (int)BlockCollectionType.BCT_TP_CONCERT;
        public const int SPACE = (int)BlockCollectionType.BCT_TP_SPACE;
        public const int BIRTHDAY_2 = (int)BlockCollectionType.BCT_TP_BIRTHDAY;
        public const int SNOWFIGHT = (int)BlockCollectionType.BCT_TP_SNOWFIGHT;
        public const int DG = (int)BlockCollectionType.BCT_TP_DOGYEAR;
    }

    public enum BlockCollectionEventType
    {
        Candy = (int)BlockCollectionType.BCT_TP_CANDY,
    }
    #endregion

    #region Red&White Golden Time 2015-05-07
    public bool hasStartedRedWhiteBattle { get; private set; }
    #endregion

    #region Red&White Raid Event 2015-06-09
    public bool isOpenRaidRedWhite { get; private set; }
    public int raidRedWhiteHyperBlockType { get; private set; }
    public int radiRedWhiteMyTeam { get; private set; }
    const int RED_WHITE_RAID_OVER_TIME = 24;

    //BINGO 이벤트에 따른 GiftPopup off 용
    bool m_bhasBeenOpenedBingoQuest = false;

    Dictionary<int, long> _raidEventScores = null;
    /// <summary>
    /// -1 is the team id before anything assigns one.
    /// </summary>
    int _myRaidEventTeamId = -1;
	public int myRaidEventTeamId { get { return _myRaidEventTeamId; }}

    long _raidEventRewardCooltime = 0;
    #endregion

	public UIButton _crossPromotionButton;

    public GameObject _packageItemBucket;
	public GameObject _xMasPackageItemBucket;
	public GameObject _superCandyEventBucket;
    public GameObject _bingoEventBucket;
    public GameObject _BingoQuestBucket;
    public GameObject _weeklyRanking;

    public WhiteDayEvent _whitedayEventMain;
    // Sally Event
    public SallyEvent _sallyEventMain;

    public FairyTaleMinimonEvent _minimonCollectionEvent;
    public CherryBlossomEvent _blockCollectionEvent;

    public BlockCollectionEventManager _blockCollectionEventManager;
    public QuestCollectionEventManager _questCollectionEventManager;
    public QuestCollectionEvent _questCollectionEvent;

    public MinimonBigo _minimonBingoMain;

    public LpBingoQuest _BingoQuest;

    public UnityEngine.GameObject _uiManagerPrefab;
    bool m_bIsRequestDailyinfo; //데일리 퀘스트 정보 요청 중복 클릭 방지용.

    bool _showSlideNoti;

    public Camera _mainCamera;
	public bool _resultOn;
	public Sprite _background;
	
	public NoticePopup _noticePopup;

    /// <summary>
    /// Both cheer-up values are copied from each successful single-play start reply.
    /// </summary>
    ushort _cheerUpHyperBlock4;
    ushort _cheerUpHyperBlock5;
    public uint _lastWeekScore;

    public GiftControl _giftControl;

    public SlotMachine _slotmachine;

    #region StarLabyrinth Event 2014-05-02
    public NewYearEvent _luckyPocketEvent;
    #endregion
    
    #region RareItem, 2014-11-03
	public RareItemPopup _rareItemPopup;
	public UltraHyperRareItemPopup _ultraHyperRareItemPopup;
	public LimitedRareItemPopup _limitedRareItemPopup;

    Calvirix.SecLong _itemCode;
    #endregion

	#region Experience and Level
    public SpriteText _level;
    public GlobalText _levelMax;
	public SpriteText _experience;
	public UIProgressBar _experienceProgress;
	#endregion

	#region Rubies and Popcoins
	public Counter _rubyCount;
	public UnityEngine.Animator _rubyBlink;
	private Calvirix.SecInt _rubies;
    public Counter _popcoinCount;
    private Calvirix.SecInt _popcoins;
	#endregion
	
	public Messages _messages;
	public HyperBlockLevelInfo _hyperBlockLevelInfo;

	public bool _onBirthDayInviteFriend;
	public Result _result;

	bool _bShowUseDialyBonusPopup = false;
	public UnityEngine.Transform _popups;
    BonusCoupon _bonusCouponPopup_;
    BonusCouponRewardPopup _bonusCouponRewardPopup_;
    MinimonLeadOrHelpPopup _minimonLeadOrHelpPopup_;
    ItemShop _itemShop;

    PopQuestCompletePopup _popQuestcompletePopup;
    ItemPackageTicket _itemPackagePopup;
    public NewYearPorketResultPopup _luckyPocketResultPopup;

    [SerializeField]
    RaidEventRanking _raidEventRanking;
    [SerializeField]
    RaidEventMain _raidEventMain;
    [SerializeField]
    RaidEventNotice _raidEventNotice;

    bool[] _treasures = new bool[4];
    bool[] _bingoTickets = new bool[4];
    bool[] _leagueTickets = new bool[4];
    bool[] _eventBlocks = new bool[4];

    float[] _insertTicketRatio = new float[4];
    bool _freeRareItemShow = true;

    List<IReaction> _startupSequence = new List<IReaction>();

    public DailyLeagueLastLeagueRanking _dailyLeagueLastLeagueRanking;
    public SnowFallingSet _snowFalling;
    public ShopControl _shop;
    public FriendList _friendList;
    public UnityEngine.Transform _mainBoard;
    public SideMenuControl _sideMenuControl;
    public List<GameObject> _states;
    public List<GameObject> _login;
    public Sprite _splash;
    public UIButton _loginButton;
    public Hearts _hearts;
    public UnityEngine.Transform _heartRadiation;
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
    public GotchaMinimonRatelInfo _gotchaMinimonRateInfo;
    public TreasureRateInfo _treasureRateInfo;

    public GameObject _playButton;
	public string _status;

    public GameObject _freeRareItemPop;
    public GameObject _freeRareRound;

	public UIButton _inputblocker;       // 광클을 방지하기 위한 버튼 오브젝트. 플레이 버튼은 모션(이벤트 비활성)이 있기 때문에 실제 광클방지는 이 버튼을 사용한다.

	/// <summary>
	/// Start also shrinks both this list and _resetGuide_DailyLeague for Japanese text.
	/// </summary>
	public List<SpriteText> _resetGuide_FriendRanking;   // 위치조정을 위해 캐시해둔다. 일반랭킹, 친구랭킹이 공유한다.
	public List<SpriteText> _resetGuide_DailyLeague;

    public List<SpriteText> _leagueTicketNum;
    public List<SpriteText> _leagueTicketNumMax;
    /// <summary>
    /// Starts at zero and is not set by the code shown here.
    /// </summary>
    uint leagueTicketCount = 0;

    #region NoticeEvent 2015-10-23
    public UIButton _dravaRiaMainEventButton;
    public UIButton _dravaRiaSubEventButton;
    public SingleEventButtonManager _singleEventButtonManager;
    #endregion
}
