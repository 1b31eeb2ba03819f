/*
 * Shows the end-of-game result panel and drives what happens after it. Both SetInfo overloads feed
 * _SetInfo: the league one first copies its packet into a single-play packet and picks the league
 * restart and ranking callbacks. _SetInfo fills the score texts, starts the counters, rebuilds the
 * equipped minimon model when needed, picks one character panel, shows bonus badges and stores the
 * reward counts. ShowGlowStart then plays the exp effect, the roaming star and a chain of reward
 * pop-ups. The receiver overloads store level-up, new-record and ranking packets; the close button
 * queues them as reports that PumpAppendix shows one at a time before returning to the lobby.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// While idle the panel sits under _popups. _SetInfo moves it under the lobby main board, and
/// closing or a restart response moves it back and deactivates it.
/// </summary>
public class Result : CaramelBehaviour
{
	#region Components

	public GameObject _normalPlay;

	/// <summary>
	/// Score and exp rate badges. _SetInfo hides them first and shows them again only when the
	/// packet's plus rates pass their thresholds.
	/// </summary>
	public ResultBonus _bonusExp;
	public ResultBonus _bonusScore;
	/// <summary>
	/// Pet exp badge. Which animation plays depends on petPlusExpRate, and the Cosper minimon
	/// forces it on at another position.
	/// </summary>
	public PackedSprite _bonusExpMinimon;

	/// <summary>
	/// Built at runtime by MinimonManager for the equipped minimon. It is destroyed and rebuilt
	/// only when the equipment changes, and stays null while none is equipped.
	/// </summary>
	private MinimonBase _minimonBase;
	public PackedSprite _minimonNone;

	/// <summary>
	/// Counts up from 0 to game score plus level, item and rare item bonuses.
	/// </summary>
	public Counter _totalScore;
	public SpriteText _gameScore;
	public SpriteText _levelBonus;
	public SpriteText _itemBonus;
	public Counter _bestScore;
	public Counter _weeklyScore;
	public Counter _starCount;
	public Counter _chestCount;
	public Counter _popcoinCount;
	public Counter _leagueTicketCount;
	public GlobalSprite _restartLabel;
	public UIButton _restartButton;
	public UIButton _closeButton;
	public GameObject _rankingList;

	public Levelup _levelup;
	public NewRecord _newRecord;
	public RankingUp _rankingup;

	/// <summary>
	/// _popups is also where the result panel itself is parked whenever it is hidden.
	/// </summary>
	public Transform _main; // for reports' parent
	public Transform _popups; // for holding objects

    /// <summary>
    /// Moved to random spots above the score by _GlowStar after each play of its animation.
    /// </summary>
    public Transform _glowingStar;

	/// <summary>
	/// Character panels. AnimateNormalBrown, AnimateLeagueBrown, AnimateLuckyPocketBrown and
	/// AnimateCollectionCandyBlockBrown each leave exactly one of the four active; AnimateRaidEvent
	/// hides all four.
	/// </summary>
	public GameObject _brownSingle;
	public Transform _brownSingleMinimon;
	public GameObject _brownLeague;
	public Transform _brownLeagueMinimon;
	public GameObject _brownLuckyPocket;
	public Transform _luckyPocket_lucky;
	public Transform _luckyPocket_random;
	public Counter _luckyPocketCount;

	public GameObject _brownCandyBlock;
	public Counter _CandyBlockCount;
	public Counter _CandyBlockCount_Shadow;
	/// <summary>
	/// Active only on the raid path, where it shows the raid block type and team.
	/// </summary>
	public CharacterPivots _raidEventCharacter;

	/// <summary>
	/// OnDisable stops this effect and puts it back at a fixed spot, so ShowGlowStart always
	/// replays it from the same state.
	/// </summary>
	public PackedSprite _expEffect;

	/// <summary>
	/// The prefab is instantiated only the first time a treasure key is won; after that _fallingKey
	/// is reused.
	/// </summary>
	public FallingKey _fallingKeyPrefab;
	private FallingKey _fallingKey;
	/// <summary>
	/// These three gain pop-ups all appear at the same local spot (516, 75, -50) when their counts
	/// are positive.
	/// </summary>
	public GainBell _gainBell;
	public GainBell _gainEventBlock;
	public GainBell _gainRaidHyperBlock;

	/// <summary>
	/// Only ever hidden or moved here. Its position is worked out relative to a brown minimon
	/// transform.
	/// </summary>
	public GameObject _eventBlock;
	public SpriteText _eventBlockCount;
	public SpriteText _eventBlockCountShadow;

	public PackedSprite _treasureChest;
	public PackedSprite _leagueTicket;
	/// <summary>
	/// Visible only for league results, in place of the chest and league ticket rewards.
	/// </summary>
	public GlobalSprite _leagueDoNotProvideDesc;
	// For One more TIME Button
	private bool _bIsSinglePlayResult;

	public PackedSprite _singlePlayButton;
	public PackedSprite _leaguePlayButton;
    #endregion
	
	#region Infos

	#region porket
	private GameObject _porketResultPopup;
	private bool _showPorket;

	/// <summary>
	/// Called from outside with a popup to show once on the next result. ShowPoketAppearAni
	/// displays it and then clears the flag.
	/// </summary>
	public void porketResultPopup(GameObject porketPopup)
	{
		_porketResultPopup = porketPopup;
		_showPorket = true;
	}
	#endregion

	/// <summary>
	/// Chosen by the SetInfo overload: Restart for single play and RestartLeague for league.
	/// OnRestartButtonClicked calls it.
	/// </summary>
	private Action _restart;
	private DisplayBlockType _displayBlock;
	/// <summary>
	/// Called by PumpAppendix once the report queue is empty. Both possible targets return the
	/// lobby to its main state.
	/// </summary>
	private Action _requestRanking;
	/// <summary>
	/// The report PumpAppendix showed most recently. CloseReports hides it before moving on.
	/// </summary>
	private GameObject _lastReport;
	/// <summary>
	/// Report objects waiting to be shown, in display order. OnCloseButtonClicked fills it and
	/// _SetInfo empties it.
	/// </summary>
	private LinkedList<GameObject> _reports = new LinkedList<GameObject>();
	/// <summary>
	/// Makes the first _SetInfo build the minimon model even if _preMinimon still holds its default
	/// value and that matches the equipment.
	/// </summary>
	private bool _firstResult = true;

	/// <summary>
	/// Reward counts captured by _SetInfo. The appear animations started from ShowGlowStart read
	/// them later.
	/// </summary>
	public int treasureKey { get; private set; }			// 얻은 트레져 키
	public int bingoTicket { get; private set; }			// 얻은 빙고 티켓
	public int leagueTicket { get; private set; }			// 리그 티켓
	public int eventBlock { get; private set; }				// 이벤트 블럭
	public int raidRedWhiteHyperBlock { get; private set; }	// 레이드 레드 화이트 하이퍼 블럭

    public Transform mainBoard { get { return LpLobbyControl.instance._mainBoard; } }
	#endregion

	/// <summary>
	/// Resets the exp effect and hides the falling key, so a reused panel starts clean. Both are
	/// null-checked because the key exists only after a key was won.
	/// </summary>
	private void OnDisable()
	{
		if (null != _expEffect)
		{
			_expEffect.animation.Stop();
			_expEffect.transform.localPosition = new Vector3(-177f, -148.9244f, -30f);
			_expEffect.gameObject.SetActive( false );
		}

		if (null != _fallingKey)
		{
			_fallingKey.gameObject.SetActive( false );
		}
	}
	/// <summary>
	/// Copies the league packet into a single-play packet so one _SetInfo serves both modes.
	/// Single-play-only fields such as chests, keys and the vs-brown values are zeroed. Only league
	/// results take displayBlockType from the packet; it drives the HYPER or BROWN suffix on the
	/// score.
	/// </summary>
	public void SetInfo(XXP_LINEPANGPANG_V40_0_LeaguePlayResultToC info)
	{
		XXP_LINEPANGPANG_V40_0_SinglePlayResultToC sinfo = new XXP_LINEPANGPANG_V40_0_SinglePlayResultToC();
        sinfo.errCode = info.errCode;
		sinfo.score = info.score;
		sinfo.bonusScore = info.bonusScore;
		sinfo.bonusScoreRate = info.bonusScoreRate;
		sinfo.itemBonusScore = info.itemBonusScore;
		sinfo.itemBonusScoreRate = info.itemBonusScoreRate;
		sinfo.rareItemBonusScore = info.rareItemBonusScore;
		sinfo.rareItemBonusScoreRate = info.rareItemBonusScoreRate;
		sinfo.rewardExp = info.rewardExp;
		sinfo.bestScore = info.bestScore;
		sinfo.thisWeekBestScore = info.thisWeekBestScore;
		_displayBlock = (DisplayBlockType)info.displayBlockType;
		sinfo.plusScoreRate = info.plusScoreRate;
		sinfo.plusExpRate = info.plusExpRate;
		sinfo.petPlusExpRate = info.petPlusExpRate;
		sinfo.treasureChestCount = 0;
		sinfo.treasureKeyCount = 0;
		sinfo.rewardCoin = info.rewardCoin;
		sinfo.luckyPocketPlayCount = info.luckyPocketPlayCount;
		sinfo.isRandomPocketReward = info.isRandomPocketReward;
		sinfo.doRestart =info.doRestart;
		sinfo.myInfo = info.myInfo;
		sinfo.isVsBrownPlay = false;
		sinfo.brownID = 0;
		sinfo.brownGoalScore = 0;
		sinfo.brownWinCount = 0;
		sinfo.leagueTicketCount = info.leagueTicketCount;
		sinfo.mapEventBlockInfo = info.mapEventBlockInfo;
		sinfo.raidRedWhiteHyperBlockCount = info.raidRedWhiteHyperBlockCount;

		// Restart and ranking callbacks are bound before _SetInfo, and from then on the buttons
		// and the report queue use them.
		_restart = StageControl.instance.RestartLeague;
		_requestRanking = RequestLeagueRanking;

		_treasureChest.gameObject.SetActive(false);
		_leagueTicket.gameObject.SetActive(false);
		_leagueDoNotProvideDesc.gameObject.SetActive(true);

		_bIsSinglePlayResult = false;
		_SetResultButtonType( _bIsSinglePlayResult );

        this._SetInfo(sinfo);
	}



	/// <summary>
	/// Single-play path. It always uses DBT_NONE, so the score line never gets a block suffix, and
	/// it shows the chest and league ticket rewards.
	/// </summary>
	public void SetInfo(XXP_LINEPANGPANG_V40_0_SinglePlayResultToC info)
	{
		_restart = StageControl.instance.Restart;
		_requestRanking = RequestFriendRanking;
		_displayBlock = DisplayBlockType.DBT_NONE;

		_treasureChest.gameObject.SetActive(true);
		_leagueTicket.gameObject.SetActive(true);
		_leagueDoNotProvideDesc.gameObject.SetActive(false);
		
		// One more TIME Button
		_bIsSinglePlayResult = true;
		_SetResultButtonType( _bIsSinglePlayResult );

		this._SetInfo(info);
	}

    /// <summary>
    /// Must run after the overload has set _displayBlock, _bIsSinglePlayResult and the callbacks,
    /// because the score suffix, the panel offsets and the restart target depend on them.
    /// </summary>
    private void _SetInfo(XXP_LINEPANGPANG_V40_0_SinglePlayResultToC info)
    {
        CaramelBehaviour.controller.notificationEnabled = false;

		// hide close paren object
		_bonusScore.Hide( true );
		_bonusScore.txtBonus.Hide( true );
		_bonusScore.gameObject.SetActive(false);
		_bonusExp.Hide( true );
		_bonusExp.txtBonus.Hide ( true );
		_bonusExp.gameObject.SetActive(false);

		_bonusExpMinimon.gameObject.SetActive(false);
		// newly and dynamically added
		this.transform.parent = mainBoard;

		this.transform.localPosition = new Vector3(-11f,-51f,0f);
		
		// N0 adds group separators and no decimals. For example, bonusScore 12345 with rate 10
		// gives "12,345(10%)".
		_levelBonus.Text = info.bonusScore.ToString("N0") + "(" + info.bonusScoreRate + "%)";

		// Four cases for the item bonus text. With item 1000 at 5% and rare 2000 at 10%, the last
		// branch shows "3,000(5% + 10%)". With only rare 2000 at 10%, it shows "2,000(10%)".
		if(info.rareItemBonusScore == 0 && info.itemBonusScore == 0)
		{
			_itemBonus.Text = "0(0%)";
		}
		else if(info.rareItemBonusScore == 0 && info.itemBonusScore > 0)
		{
			_itemBonus.Text = string.Format("{0:N0}({1}%)", info.itemBonusScore, info.itemBonusScoreRate);
		}
		else if(info.rareItemBonusScore > 0 && info.itemBonusScore == 0)
		{
			_itemBonus.Text = string.Format("{0:N0}({1}%)", info.rareItemBonusScore, info.rareItemBonusScoreRate);
		}
		else // all status are true
		{
			_itemBonus.Text = string.Format("{0:N0}({1}% + {2}%)", (info.itemBonusScore + info.rareItemBonusScore), info.itemBonusScoreRate, info.rareItemBonusScoreRate);
		}

		_chestCount.Text = "x" + info.treasureChestCount;
		_popcoinCount.Text = "x" + info.rewardCoin;
		_leagueTicketCount.Text = "x" + info.rewardLeagueTicket;
		
		// Max combo and the mission counters come from the Scoreboard of the game just played, not
		// from the packet.
		_gameScore.Text = string.Format("{0:N0}({1:D}combos)", info.score, Scoreboard.instance.maxCombo);
		
		// The suffix is wrapped in a colour tag and shows the hyper or brown count from the
		// Scoreboard.
		if(_displayBlock == DisplayBlockType.DBT_HYPER)
		{
			_gameScore.Text += string.Format("[#FDF59F](HYPER {0:D})", Scoreboard.instance.missionHypers);
		}
		else if(_displayBlock == DisplayBlockType.DBT_BROWN)
		{
			_gameScore.Text += string.Format("[#FDF59F](BROWN {0:D})", Scoreboard.instance.brownBreaks);
		}
		
		_starCount.Count(0, (int)info.rewardExp, 1f, 0.5f);

		Logger.Log(string.Format("BestScore = {0}, WeeklyScore = {1}", info.bestScore, info.thisWeekBestScore));

		// Both minimon visuals are hidden first, and the equipment check below shows whichever one
		// applies.
		if(null != _minimonBase)
		{
			_minimonBase.gameObject.SetActive(false);
		}
			
		_minimonNone.gameObject.SetActive(false);

		// The four score parts are added as a sum and then cast to int for the counter target.
		_totalScore.Count(0, (int)(info.score + info.bonusScore + info.itemBonusScore + info.rareItemBonusScore), 1f, 0.5f);
		_bestScore.Count(0, (int)info.bestScore, 1f, 0.5f);
		_weeklyScore.Count(0, (int)info.thisWeekBestScore, 1f, 0.5f);

        if(control.lobbyEquipMinimon == MinimonList.None)
        {
              _minimonNone.gameObject.SetActive(true);
        }
        else if(null != _minimonBase)
        {
              _minimonBase.gameObject.SetActive(true);
        }

		// The model is rebuilt only on the first result or after the equipped minimon changed.
		// Otherwise the existing model is kept and shown by the check above.
		if(_firstResult || _preMinimon != control.lobbyEquipMinimon)
		{
			_firstResult = false;
			_preMinimon = control.lobbyEquipMinimon;
			if (null != _minimonBase)
			{
				Destroy(_minimonBase.gameObject);
				_minimonBase = null;
			}

			if (control.lobbyEquipMinimon != MinimonList.None)
			{
				_minimonNone.gameObject.SetActive(false);
				_minimonBase = MinimonManager.Instance.CreateMinimon(control.lobbyEquipMinimon, this.transform);
				_minimonBase.name = "minimonbase";
				_minimonBase.transform.localPosition = new Vector3(-197.0713f, 267.6138f, -1.5f);
				_minimonBase.transform.localScale = new Vector3(0.9f, 0.9f, 1f);
				// Both animations are stopped so the model stands still on the panel.
				_minimonBase.StopAnimation();
				_minimonBase.animation.Stop();
			}
			else
			{
				_minimonNone.gameObject.SetActive(true);
			}
		}

        // Only one character panel shows, chosen by priority. First a started red-white raid
        // battle, then lucky pocket plays, then an open candy block event whose map has a candy
        // entry, then league, otherwise the normal panel.
        if (HasHyperBlockGainScene())
        {
            AnimateRaidEvent();
        }
        else if (info.luckyPocketPlayCount > 0)
        {
            AnimateLuckyPocketBrown(info.luckyPocketPlayCount.ToString(), info.isRandomPocketReward);
        }
        else if (IsOpenBlockCollectionEvent_CandyBlock() && info.mapEventBlockInfo.ContainsKey((byte)LpLobbyControl.BlockCollectionEventType.Candy))
        {
            AnimateCollectionCandyBlockBrown(info.mapEventBlockInfo[(byte)LpLobbyControl.BlockCollectionEventType.Candy].ToString());
        }
        else if (Scoreboard.instance.isLeague)
        {
            AnimateLeagueBrown();
        }
        else
        {
            AnimateNormalBrown();
        }

		// Stopped here so that ShowGlowStart starts it fresh later.
		_expEffect.animation.Stop();
		AdjustButtons(info.doRestart);

        // The score badge needs any positive rate, but the exp badge needs a rate above 1. For
        // example, plusExpRate 1 shows no exp badge.
        if (info.plusScoreRate > 0)
        {
				_bonusScore.gameObject.SetActive(true);
				_bonusScore.Hide( false );
				_bonusScore.txtBonus.Hide( false );
				_bonusScore.txtBonus.Text = info.plusScoreRate.ToString();
				_bonusScore.animation.Play();
        }
		
		if(info.plusExpRate > 1)
		{
			_bonusExp.gameObject.SetActive(true);
			_bonusExp.Hide( false );
			_bonusExp.txtBonus.Hide( false );
			_bonusExp.txtBonus.Text = info.plusExpRate.ToString();
			_bonusExp.animation.Play();
		}
		
		// Rates 10, 20 and 30 map to animations 0, 1 and 2. Any other positive rate plays
		// animation 3.
		if(info.petPlusExpRate > 0)
		{
			_bonusExpMinimon.gameObject.SetActive(true);
			_bonusExpMinimon.transform.localPosition = new Vector3(-4f, -149f, -3.5f);

			if (info.petPlusExpRate == 10)
			{
				_bonusExpMinimon.PlayAnim(0);
			}
			else if (info.petPlusExpRate == 20)
			{
				_bonusExpMinimon.PlayAnim(1);
			}
			else if (info.petPlusExpRate == 30)
			{
				_bonusExpMinimon.PlayAnim(2);
			}
			else {
				_bonusExpMinimon.PlayAnim(3);
			}
		}

		// Runs after the pet rate check, so with Cosper equipped it moves the badge and switches
		// it to animation 1 whatever rate was shown.
		if(control.lobbyEquipMinimon == MinimonList.Cosper) {
			_bonusExpMinimon.gameObject.SetActive(true);
			_bonusExpMinimon.transform.localPosition = new Vector3(79, -197f, -3.5f);
			_bonusExpMinimon.PlayAnim(1);
		}

		treasureKey = info.treasureKeyCount;
		leagueTicket = info.rewardLeagueTicket;
		bingoTicket = info.rewardBingoTicket;
		// Counts only the block type of the currently opened collection event, or 0 when the map
		// has no entry for it.
		eventBlock = GetCurrentEventBlockCount( info.mapEventBlockInfo );
		raidRedWhiteHyperBlock = info.raidRedWhiteHyperBlockCount;

		// Pop-ups and particles left over from a previous result are hidden here; the appear
		// animations turn them back on if counts are positive.
		if (null != _fallingKey)
		{
			_fallingKey.HideParticle();
		}

		_eventBlock.gameObject.SetActive( false );
		if (null != _gainBell)
		{
			_gainBell.gameObject.SetActive( false );
			_gainBell.HideParticle();
		}
		if (null != _gainEventBlock)
		{
			_gainEventBlock.gameObject.SetActive( false );
			_gainEventBlock.HideParticle();
		}
		if (null != _gainRaidHyperBlock)
		{
			_gainRaidHyperBlock.gameObject.SetActive( false );
			_gainRaidHyperBlock.HideParticle();
		}

        // Reports are queued again only when the close button is pressed.
        _reports.Clear();
    }
	
	/// <summary>
	/// The parameter has the same name as the field, so the argument decides which play button is
	/// shown.
	/// </summary>
	public void _SetResultButtonType(bool _bIsSinglePlayResult)
	{
		if( _bIsSinglePlayResult )
		{
			_singlePlayButton.gameObject.SetActive(true);
			_leaguePlayButton.gameObject.SetActive(false);
		}
		else
		{
			_singlePlayButton.gameObject.SetActive(false);
			_leaguePlayButton.gameObject.SetActive(true);
		}
	}

    public void AnimateRaidEvent()
    {
        _brownCandyBlock.SetActive(false);
        _brownSingle.SetActive(false);
        _brownLeague.SetActive(false);
        _brownLuckyPocket.SetActive(false);

        _raidEventCharacter.SetActive(true);
        // The raid block type is cast to a jewel category, and the character is set only when that
        // category is not None.
        var pivot = (Jewel.Category)(LpLobbyControl.instance.raidRedWhiteHyperBlockType);
        if(pivot != Jewel.Category.None)
        {
            _raidEventCharacter.SetCharacterType(pivot, LpLobbyControl.instance.myRaidEventTeamId);
        }
    }

    public void AnimateLeagueBrown()
    {
        _brownLuckyPocket.SetActive(false);
        _brownCandyBlock.SetActive(false);
        _brownSingle.SetActive(false);
        _brownLeague.SetActive(true);

        _raidEventCharacter.SetActive(false);

        // Setting Transform.parent keeps the world position. So the event block is placed at an
        // offset in the minimon's local space and then reparented to this panel without moving.
        _eventBlock.transform.parent = _brownLeagueMinimon;
        _eventBlock.transform.localPosition = new Vector3(-4f, 137f, -0.3f);
        _eventBlock.transform.parent = this.transform;
    }
    public void AnimateNormalBrown()
    {
        _brownLuckyPocket.SetActive(false);
        _brownCandyBlock.SetActive(false);
        _brownLeague.SetActive(false);
        _brownSingle.SetActive(true);

        _raidEventCharacter.SetActive(false);

        // Same placement trick as the league panel, but with an offset relative to the single-play
        // minimon.
        _eventBlock.transform.parent = _brownSingleMinimon;
        _eventBlock.transform.localPosition = new Vector3(19f, 170f, -1.1f);
        _eventBlock.transform.parent = this.transform;
    }
    public void AnimateLuckyPocketBrown(string count, bool isRandomReward)
    {
        _brownCandyBlock.SetActive(false);
        _brownSingle.SetActive(false);
        _brownLeague.SetActive(false);
        _brownLuckyPocket.SetActive(true);

        _raidEventCharacter.SetActive(false);

        // Only one of the lucky and random pocket visuals is shown, picked by
        // isRandomPocketReward.
        if (isRandomReward == true)
        {
            _luckyPocket_lucky.gameObject.SetActive(false);
            _luckyPocket_random.gameObject.SetActive(true);
        }
        else
        {
            _luckyPocket_lucky.gameObject.SetActive(true);
            _luckyPocket_random.gameObject.SetActive(false);
        }

		// The panel sits 30 units lower for single-play results (y -114 against -84), and only y
		// is changed.
		if(_bIsSinglePlayResult)
		{
			Vector3 _vec = _brownLuckyPocket.transform.localPosition;
			_vec.y = -114f;
			_brownLuckyPocket.transform.localPosition = _vec;
		}
		else
		{
			Vector3 _vec = _brownLuckyPocket.transform.localPosition;
			_vec.y = -84f;
			_brownLuckyPocket.transform.localPosition = _vec;
		}

        _luckyPocketCount.Text = count;
    }

    public void AnimateCollectionCandyBlockBrown(string count)
    {
        _brownCandyBlock.SetActive(true);
        _brownLuckyPocket.SetActive(false);
        _brownSingle.SetActive(false);
        _brownLeague.SetActive(false);

        _raidEventCharacter.SetActive(false);
        
		// Same mode offset as the lucky pocket, here y -140 for single play against -107 for
		// league.
		if(_bIsSinglePlayResult)
		{
			Vector3 _vec = _brownCandyBlock.transform.localPosition;
			_vec.y = -140f;
			_brownCandyBlock.transform.localPosition = _vec;
		}
		else
		{
			Vector3 _vec = _brownCandyBlock.transform.localPosition;
			_vec.y = -107f;
			_brownCandyBlock.transform.localPosition = _vec;
		}

        // The shadow text gets the same "x" + count string as the main text.
        _CandyBlockCount_Shadow.Text = _CandyBlockCount.Text = "x" + count;
    }

    /// <summary>
    /// Entry point for the post-count effects. The star coroutine runs on UIManager, not on this
    /// panel, and its own loop ends once this panel is inactive in the hierarchy.
    /// </summary>
    public void ShowGlowStart()
    {
        Logger.Log("ShowGlowStart");
        
		_expEffect.gameObject.SetActive( true );
        _expEffect.animation.Play();

        UIManager.instance.StartCoroutine( this._GlowStar() );

        this.ShowFallingKeyAppearAni();
    }

    /// <summary>
    /// With at least one key, the falling key is shown and the rest of the chain waits 1 second;
    /// with none, the chain continues at once.
    /// </summary>
    private void ShowFallingKeyAppearAni()
    {
        Logger.Log(string.Format("ShowFallingKeyAppearAni :: treasureKey count : {0}", treasureKey));

        if (treasureKey > 0)
        {
			// Unity's object-to-bool conversion makes this true both when no key was ever made and
			// when it was destroyed.
			if (false == _fallingKey) 
			{
				_fallingKey = Instantiate( _fallingKeyPrefab ) as FallingKey;
			}

			_fallingKey.gameObject.SetActive( true );
			_fallingKey.transform.parent = this.transform;
			_fallingKey.transform.localPosition = new Vector3(0, 470f, -50); 
            _fallingKey.Animate();

            // Invoke finds the method by its name string, so renaming AfterFallingKeyAni needs
            // this string changed too.
            Invoke("AfterFallingKeyAni", 1.0f); 
        }
        else
        {
            this.AfterFallingKeyAni();
        }
    }

    /// <summary>
    /// Runs the remaining reward pop-ups in order: porket popup, bingo bell, event block, then raid
    /// hyper block.
    /// </summary>
    private void AfterFallingKeyAni()
    {
        ShowPoketAppearAni();
        ShowBingoTicketAppearAni();
	
		Logger.Log("eventBlock = " + eventBlock.ToString());
		ShowGainBlockAppearAni();
        ShowRaidHyperBlockAppearAni();
	}

    /// <summary>
    /// Shows the porket popup at most once per porketResultPopup call, because the flag is cleared
    /// even when no popup was given.
    /// </summary>
    private void ShowPoketAppearAni()
    {
        if (_showPorket)
        {
            if (null != _porketResultPopup)
            {
                _porketResultPopup.SetActive(true);
                Speaker.instance.Play(SoundTags.TreasureResult);
            }
            _showPorket = false;
        }
    }

    /// <summary>
    /// The bell appears with its count only when bingo tickets were won; otherwise it is kept
    /// hidden.
    /// </summary>
    private void ShowBingoTicketAppearAni()
    {
        if (bingoTicket > 0)
        {
            if ( null != _gainBell )
            {
                _gainBell.gameObject.SetActive( true );
                _gainBell.transform.parent = this.transform;
                _gainBell.transform.localPosition = new Vector3(516f, 75, -50);
                _gainBell.Animate( bingoTicket );
            }
        }
		else 
		{
			if (null != _gainBell)
			{
				_gainBell.gameObject.SetActive(false);
			}
		}	
    }

	/// <summary>
	/// Skipped for the candy event, which has its own character panel. For other types the pop-up
	/// shows only with a positive block count.
	/// </summary>
	private void ShowGainBlockAppearAni()
	{
		if (HasEventBlockGainScene()) 
		{
			if( null != _gainEventBlock )
			{
				if (eventBlock > 0)
				{
					_gainEventBlock.gameObject.SetActive( true );
					_gainEventBlock.transform.parent = this.transform;
					_gainEventBlock.transform.localPosition = new Vector3(516f, 75, -50);
					_gainEventBlock.SetSpriteIndex();
					_gainEventBlock.Animate( eventBlock );
				}
				else 
				{
					_gainEventBlock.gameObject.SetActive( false );
				}
			}
		}
	}

	/// <summary>
	/// Only while a red-white raid battle has started. The pop-up shows when hyper blocks were won
	/// and is hidden otherwise.
	/// </summary>
	private void ShowRaidHyperBlockAppearAni()
	{
		if (HasHyperBlockGainScene()) 
		{
			if( null != _gainRaidHyperBlock )
			{
				if (raidRedWhiteHyperBlock > 0)
				{
					_gainRaidHyperBlock.gameObject.SetActive( true );
					_gainRaidHyperBlock.transform.parent = this.transform;
					_gainRaidHyperBlock.transform.localPosition = new Vector3(516f, 75, -50);
					_gainRaidHyperBlock.SetSpriteIndex();
					_gainRaidHyperBlock.Animate( raidRedWhiteHyperBlock );
				}
				else 
				{
					_gainRaidHyperBlock.gameObject.SetActive( false );
				}
			}
		}
	}

	#region HeartLunaEvent

	/// <summary>
	/// TryGetValue leaves the count at 0 when the map has no entry for the opened type.
	/// </summary>
	private int GetCurrentEventBlockCount( Dictionary<byte,ushort> mapEventBlockInfo )
	{
		ushort eventBlockCount;
		mapEventBlockInfo.TryGetValue((byte)LpLobbyControl.instance.openedBlockCollectionType, out eventBlockCount);
		return eventBlockCount;
	}

	/// <summary>
	/// True for every opened collection type except Candy.
	/// </summary>
	private bool HasEventBlockGainScene()
	{
		if (LpLobbyControl.instance.openedBlockCollectionType == (int)LpLobbyControl.BlockCollectionEventType.Candy) 
		{
			return false;
		} 
		else 
		{
			return true;
		}
	}

	private bool IsOpenBlockCollectionEvent_CandyBlock()
	{
		if (LpLobbyControl.instance.isOpenSingleEvent_BlockCollection == true
			&& LpLobbyControl.instance.openedBlockCollectionType == (int)LpLobbyControl.BlockCollectionEventType.Candy)
		{
			return true;
		}
		else
		{
			return false;
		}
	}
	#endregion

	private bool HasHyperBlockGainScene()
	{
		return LpLobbyControl.instance.hasStartedRedWhiteBattle;
	}

	/// <summary>
	/// Waits one frame, then works out the star's horizontal range once from the length of the
	/// total score text at that moment. Each character allows 30 units either side, so "12,345"
	/// gives ±180. It then loops: play the animation, wait the clip length and any remaining
	/// playback, and move the star to a random x in that range and y between 222 and 295.
	/// </summary>
	private IEnumerator _GlowStar()
    {
        Animation anim = _glowingStar.animation;
		yield return null;
		
		float length = _totalScore.Text.Length*60*0.5f;

		while (this.gameObject.activeInHierarchy)
        {
            if (false == anim.isPlaying) 
				anim.Play();

            yield return new WaitForSeconds( anim.clip.length);

            while (anim.isPlaying)
            {	
                yield return null;
            }

			_glowingStar.transform.localPosition = new Vector3 ( UnityEngine.Random.Range(-length, length), 
			                                                    UnityEngine.Random.Range( 222f, 295f ), -10);
        }
    }


    /// <summary>
    /// Returns early when no restart button is assigned. Otherwise restart visibility follows
    /// doRestart. The free rare item popup is attached above restart when both apply, hidden when
    /// the flag is off, and left alone when the flag is on but restart is hidden. The close button
    /// moves to x -134 beside restart, or to centre x 0.
    /// </summary>
    private void AdjustButtons(bool restart)
    {
        if ( false == _restartButton)
            return;

		_restartButton.gameObject.SetActive(restart);
		
		if(true == restart && LpLobbyControl.instance.freeRareItemShow == true)
		{
			LpLobbyControl.instance._freeRareItemPop.SetActive(true);
			LpLobbyControl.instance._freeRareItemPop.transform.parent = _restartButton.transform;
			LpLobbyControl.instance._freeRareItemPop.transform.localPosition = new Vector3(0, 8, -1);
		}
		else if(false == LpLobbyControl.instance.freeRareItemShow)
		{
			LpLobbyControl.instance._freeRareItemPop.SetActive(false);
		}
		
		Vector3 pos = _closeButton.transform.localPosition;
        pos.x = restart ? -134 : 0f;
        _closeButton.transform.localPosition = pos;
    }

    #region Receivers

    /// <summary>
    /// Each receiver only stores its packet. A non-null packet makes the close button queue that
    /// report.
    /// </summary>
    public void SetInfo(XXP_LINEPANGPANG_V3_SinglePlayLvUpResultToC info)
    {
        _levelup.info = info;
    }

    public void SetInfo(XXP_LINEPANGPANG_SinglePlayNewRecordResultToC info)
    {
        _newRecord.info = info;
    }

    public void SetInfo(XXP_LINEPANGPANG_SinglePlayRankingResultToC info)
    {
        _rankingup.info = info;
    }

    #endregion

    #region Operations

    /// <summary>
    /// Both ranking callbacks switch the lobby to its main state.
    /// </summary>
    private void RequestFriendRanking()
    {
        control.SetState(LobbyState.Main, true);
    }

	private void RequestLeagueRanking()
	{
		control.SetState(LobbyState.Main, true);
	}

    public int reportCount { get { return _reports.Count; } }

    /// <summary>
    /// Each pass hides the report on screen and pumps the next. The loop ends as soon as the queue
    /// is empty, so the last dequeued report is left shown and the ranking callback is not reached
    /// from here.
    /// </summary>
    public void CloseReports()
    {
        while (_reports.Count != 0)
        {
            if (null != _lastReport && _lastReport.activeSelf)
            {
                _lastReport.SetActive(false);
                _lastReport = null;
            }

            PumpAppendix();
        }
    }

    /// <summary>
    /// With an empty queue it calls the ranking callback, falling back to the friend one. Otherwise
    /// it dequeues the first report, places it under _main at a fixed spot, activates it and plays
    /// a sound chosen by its object name. Each report's closed callback is this method, so closing
    /// one report shows the next until the queue runs out.
    /// </summary>
    public void PumpAppendix()
    {
        if (_reports.Count == 0)
        {
            if (null != _requestRanking)
            {
                _requestRanking();
            }
            else
            {
                RequestFriendRanking();
            }
        }
        else
        {
            var report = _reports.First.Value;
            _reports.RemoveFirst();
            // A null entry ends this call without showing anything or calling the ranking
            // callback.
            if (report == null)
                return;

            _lastReport = report;

            if (null != report)
            {
                report.transform.parent = _main;
                report.transform.localPosition = new Vector3(320f, -480f, -50f);
                report.SetActive(true);
                Logger.Log("Report Name = " + report.name);

                if(report.name == "NewRecord")
                {
                    Speaker.instance.Play(SoundTags.Best);
                }
                else if(report.name == "RankingUp")
                {
                    Speaker.instance.Play(SoundTags.Levelup);
                }
                else if(report.name == "Levelup")
                {
                    Speaker.instance.Play(SoundTags.Levelup);
                }
            }
        }

		// check memory usage
		// is necessary to check this part
		// everything seems fine
		Resources.UnloadUnusedAssets();
    }

    #endregion

    #region UI Events
    /// <summary>
    /// The report order is new record, then level up, then ranking up. Only reports with a stored
    /// packet are queued. When none are queued, the first pump goes straight to the ranking
    /// callback. The panel is then parked under _popups and deactivated, and the lobby's result
    /// flag is cleared.
    /// </summary>
    public void OnCloseButtonClicked()
    {
		// Moves the main board the panel sits on, not the panel itself.
		transform.parent.localPosition = new Vector3 (326f, -472f, -1f);
        Speaker.instance.Play(SoundTags.Button);

        // 순서 중요, 레포트가 쌓이는 순서대로 열림
        if (_newRecord.info != null)
        {
            _newRecord.closed = PumpAppendix;
            _reports.AddLast(_newRecord.gameObject);
        }

        if (_levelup.info != null)
        {
            _levelup.closed = PumpAppendix;
            _reports.AddLast(_levelup.gameObject);
        }

        if (_rankingup.info != null)
        {
            _rankingup.closed = PumpAppendix;
            _reports.AddLast(_rankingup.gameObject);
        }

        PumpAppendix();
        transform.parent = _popups;
        gameObject.SetActive(false);

        LpLobbyControl.instance._resultOn = false;
    }

    /// <summary>
    /// Clears the lobby's result flag first. If the controller still has a notification to pump,
    /// the restart is skipped for this click.
    /// </summary>
    public void OnRestartButtonClicked()
    {
        Speaker.instance.Play(SoundTags.Button);
        LpLobbyControl.instance._resultOn = false;

		// 트레져 관련하여 필요함(2014.12.04) 
        if (CaramelBehaviour.controller.PumpNotification())
            return;

        if (null != _restart)
        {
            _restart();
        }
    }

	#region Restart response
	private LpLobbyControl control{ get { return LpLobbyControl.instance; } }

	/// <summary>
	/// Parks and hides the panel only if it is still active; the withItem argument is not read.
	/// </summary>
	public void OnRestartResponse(bool withItem)
	{
		if (this.gameObject.activeSelf)
		{
			this.gameObject.SetActive( false );
			this.transform.parent = _popups;
		}
	}

	/// <summary>
	/// The minimon type the current model was built for. _SetInfo compares it with the lobby
	/// equipment.
	/// </summary>
	private MinimonList _preMinimon;
	#endregion

	/// <summary>
	/// Hides the raid hyper block pop-up when the red-white achievement popup closes.
	/// </summary>
	public void OnRedWhiteAchievePopupCloseNotification()
	{
		_gainRaidHyperBlock.gameObject.SetActive(false);
	}
	#endregion
}
