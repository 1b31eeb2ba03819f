/*
 * Runs one timed play session: it builds or reuses the UI manager, stores the per-play setup that
 * Configure hands in, and drives a countdown coroutine that updates the clock text, the gauge, the
 * warning alarm and the end-of-time handoff to the Stage. The timer state is spread over this
 * class and the Stage. Stage.updatingTimer is the guard that stops UpdateTimer from running twice,
 * and timerStart stops StartTimer from restarting a session already under way. The usual order is
 * Setup, then OnActivated to begin the stage, then StartTimer. Pause, Resume, SuspendTimer,
 * ResumeTimer and TimeBonusChance stop and restart the same coroutine, and Restart and Quit leave
 * the session.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Skills;

public class StageControl : CaramelBehaviour, Scene
{
	/// <summary>
	/// Signature of the four reward callbacks that ProcessTicketInsertTask fires, one call per
	/// unlocked reward slot.
	/// </summary>
	public delegate void NotifyTicketInsertDelegate();

	/// <summary>
	/// Set in Awake, so it refers to the most recently awakened StageControl.
	/// </summary>
	public static StageControl instance { get; private set; }

	public Brown _brown;
	public RainbowBall _rainbowBall;
	public CandyBarCount _minimonCandyBar;
	public Transform _stageComponents;
	public GameObject _uiManagerPrefab;
	
	[SerializeField]
	private GameObject					_redWhiteEventBG;
	
	/// <summary>
	/// Set when Awake had to create the UI manager itself; Start then begins the stage without
	/// waiting for a caller to do it.
	/// </summary>
	private bool _activationReserved;

	[SerializeField]
	private float _startDuration = 60;		
	/// <summary>
	/// Countdown length in seconds; together with _elapsed it gives _remains, and UpdateTimer stops
	/// once _elapsed reaches it.
	/// </summary>
	private float _duration = 60;
	private float _elapsed;
	private float _remains;
	public Stage _stage;
	private bool _warning;

	[SerializeField]
	private List<Transform> _components = new List<Transform>();
	/// <summary>
	/// _timer ticks only while the stopwatch is off, so its callbacks freeze with the clock;
	/// _stopWatchtimer ticks every frame of the countdown.
	/// </summary>
	private Timer _timer = new Timer();
	private Timer _stopWatchtimer = new Timer();

	public SpriteText _timerText;
	public UIProgressBar _timerGauge;
	public Animation _alert;
	public List<GameObject> _readyGo;
	public SpriteText _startBonusScore;
	public SpriteText _startMinimonScore;
	public PackedSprite[] _timeup;
	public PackedSprite _cheerUpHyperBlock;
	[SerializeField]
	private DoubleCandy _doubleCandy;

	[SerializeField]
	private CandyBar _candyBar;

	[SerializeField]
	private Sprite _sixMode;

	[SerializeField]
	private Sprite _specialBonus30;

	[SerializeField]
	private Compliment _compliment;

	[SerializeField]
	private MinimonEffect _minimonEffect;

	[SerializeField]
	private FeverTime _feverTime;

	/// <summary>
	/// init3Sec latches so last3Sec is raised only once per countdown; TimeBonusChance and Setup
	/// clear both flags.
	/// </summary>
	private bool init3Sec;
	public bool last3Sec;

	[SerializeField]
	private float _timeScale = 1;

	public bool _preSend;

	public UIButton _pauseButton;

	[SerializeField]
	private CalvirixItem _items;

	private MinimonBase _showPlayMinimonBase;
	private MinimonList _showLastMinimon;

	private MinimonBase _showPlayHelpMinimonBase;
	private MinimonList _showLastHelpMinimon;
	[SerializeField]
	private MinimonList _minimon;
	[SerializeField]
	private MinimonList _helpMinimon;

	[SerializeField]
	private bool[] _treasures = new bool[4];

	[SerializeField]
	private bool[] _bingoTickets = new bool[4];
	[SerializeField]
	private bool[] _leagueTickets = new bool[4];
	[SerializeField]
	private bool[] _eventBlocks = new bool[4];

	[SerializeField]
	private uint _lastWeekScore = 0;		//!< 前週のベストスコア

	[SerializeField]
	private uint[] _hyperBlockBaseScore = new uint[7];
	
	[SerializeField]
	private ushort _cheerUpHyperBlock4 = 0;
	[SerializeField]
	private ushort _cheerUpHyperBlock5 = 0;

	[SerializeField]
	int _raidRedWhiteHyperBlockType = -4;

	public GameObject _minimonTimePlus;			//!< ミニモンによる時間追加演出
	public PackedSprite _minimonTimePlusSprite;
	public void DisActiveMinimonTimePlus()
	{
		_minimonTimePlus.SetActive (false);
	}

	public BonusChance _bonusChance;

	private bool timerStart = false;

	public NotifyTicketInsertDelegate NotifyTreasureChestInsert;
	public NotifyTicketInsertDelegate NotifyBingoTicketInsert;
	public NotifyTicketInsertDelegate NotifyLeagueTicketInsert;
	public NotifyTicketInsertDelegate NotifyEventBlockInsert;

	/// <summary>
	/// Score thresholds as multiples of lastWeekScore, one for each reward slot; Configure supplies
	/// them.
	/// </summary>
	private float[] _insertTicketRatio = new float[4];

	public GameObject _pause;
	public UIButton _restartButton;

	public Camera _mainCamera;

	/// <summary>
	/// Held while _OnActivated runs, so a second activation that starts after the latch is set
	/// returns without doing anything.
	/// </summary>
	private bool _latch;
	
	private void Awake()
	{
		// A UI manager that already exists belongs to another scene, so this camera only clears
		// depth and draws over it; otherwise this scene creates its own manager and starts play by
		// itself from Start.
		if (!UIManager.Exists())
		{
			Time.timeScale = _timeScale;

			var ui_manager_object = Instantiate(_uiManagerPrefab) as GameObject;
			ui_manager_object.name = "UI Manager";
			
			_activationReserved = true;
		}
		else
		{
			_mainCamera.clearFlags = CameraClearFlags.Depth;
		}
		StringValues.SetLanguage();

		_duration = _startDuration;
		instance = this;
	}

	private void Start()
	{
		// Deactivating each child here means none of the stage components is visible until a later
		// step turns it on.
		foreach (Transform component in _stageComponents)
		{
			_components.Add(component);
			component.gameObject.SetActive(false);
		}

		if (_activationReserved)
		{
			OnActivated();
		}

		_feverTime.NewStageControl(this);

		updatingTimer = false;
		_elapsed = 0;
	}

	public float elapsed
	{
		get { return _elapsed; }
		set { _elapsed = value; }
	}

	public float remains
	{
		get { return _remains; }
		set { _remains = value; }
	}

	public bool updatingTimer
	{
		// Stored on the Stage rather than here, so the Stage and this class share one "countdown
		// running" flag.
		get { return _stage.updatingTimer; }
		private set { _stage.updatingTimer = value; }
	}

	public bool warning
	{
		get { return _warning; }
		private set
		{
			_warning = value;
			
			// Switching the warning on or off changes three things together: Brown's animation
			// state, the alert object and the looping alarm sound.
			if (value)
			{
				_brown.state = Brown.State.Hurry;
				_alert.gameObject.SetActive(true);
				Speaker.instance.PlayLoop(SoundTags.Alarm);
			}
			else
			{
				_brown.state = Brown.State.Idle;
				_alert.gameObject.SetActive(false);
				Speaker.instance.StopLoop(SoundTags.Alarm);
			}
		}
	}

	public void SetTimer(int key, float duration, Action<int> action)
	{
		_timer.SetCallback(key, duration, action);
	}

	public void SetStopWatchTimer(int key, float duration, Action<int> action)
	{
		_stopWatchtimer.SetCallback(key, duration, action);
	}

	private IEnumerator UpdateTimer()
	{
		// Set before the guard so that any call, even one that returns early, marks the session as
		// started for StartTimer.
		timerStart = true;

		if (updatingTimer)
		{
			yield break;
		}

		updatingTimer = true;

		int oldSeconds = -1;

		int updateGuage = 0;

		while (_elapsed < _duration)
		{
			_stopWatchtimer.Tick();

			// While the stopwatch is on, _elapsed does not advance, so the main clock and the
			// _timer callbacks freeze while _stopWatchtimer keeps ticking.
			if (!_stage.stopWatchEnabled)
			{
				_timer.Tick();

				remains = Mathf.Max(0, _duration - _elapsed);

				// The clock rounds up, so it shows 5 while 4.2 seconds are left and reaches 0 only
				// when no time remains; the text is rebuilt only when the shown second changes.
				int seconds = Mathf.CeilToInt(remains);

				if (seconds != oldSeconds)
				{
					SetTimerText(seconds);
					oldSeconds = seconds;
				}

				// The comparison uses the value before the increment, so the gauge is refreshed on
				// every eleventh frame: the counter runs 0 to 10, refreshes, then resets to 0.
				if (updateGuage++ == 10)
				{
					_timerGauge.Value = remains / _duration;
					updateGuage = 0;
				}

				if (remains < 3.0f && init3Sec == false)
				{
					last3Sec = true;

					init3Sec = true;
					
				}

				// Checking the alert object's active flag keeps the warning setter, and its
				// PlayLoop call, from being run again every frame below five seconds.
				if (remains < 5.0f && !_alert.gameObject.activeSelf)
				{
					warning = true;
				}
				// Time is added after the checks, so each frame's display shows the time left at
				// the start of that frame.
				_elapsed += Time.deltaTime;
			}

			yield return null;
		}

		// Reached only when the time runs out; SuspendTimer stops the coroutine before this point,
		// so pausing never triggers the result screen.
		remains = 0;
		_timerText.Text = "0:00";

		warning = false;

		_stage.WaitForResult();
		_stage.inputEnabled = false;

		updatingTimer = false;
	}

	//制限時間延長チャンス
	public void TimeBonusChance()
	{
		Scoreboard.instance.SetLastModeOff();
        Scoreboard.instance.comboUnlimited = false;
        Scoreboard.instance.tryComboUnlimited = false;
		init3Sec = false;
		last3Sec = false;
		Scoreboard.instance.pausedInGame = false;

		Scoreboard.instance._useBonusChanceRareItem = true;

		Scoreboard.instance.Multiply (1, 0);

		// Pulling _elapsed back gives seven more seconds without changing _duration. For example,
		// at elapsed 60 of 60, remains becomes 7.
		_elapsed -= 7f;			//7秒追加		
		_stage.inputEnabled = true;
		Scoreboard.instance.DelayTime(Time.time - Scoreboard.instance.hitTime);
		// The coroutine that ended the countdown had already set updatingTimer to false, so this
		// new run passes the guard.
		this.StartCoroutine ("UpdateTimer");
	}

	public void StartTimer()
	{
		if (Speaker.instance.Mute == true) {
			Speaker.instance.Mute = false;
		}

		// Setup resets timerStart, so each session's first call starts the clock and later calls
		// only unmute the sound.
		if(timerStart == true)
			return;
		
		Logger.Log("StartTimer()");
		_elapsed = 0;
		
		SetTimerText((int)_duration);
		_timerGauge.Value = 1;
		StartCoroutine("UpdateTimer");
	}

	private void SetTimerText(int seconds)
	{
		// The display is formatted as minutes:seconds, so 75 seconds is shown as "1:15".
		TimeSpan span = TimeSpan.FromSeconds(seconds);
		_timerText.Text = string.Format("{0}:{1:D2}", 
		                                   span.Minutes, 
		                                   span.Seconds);
	}
	
	public void AddDuration(float plus)
	{
		_duration += plus;
		// Only the text is refreshed here; the gauge catches up on its next periodic refresh, now
		// measured against the longer duration.
		remains = Mathf.Max(0, _duration - _elapsed);
		
		int seconds = Mathf.CeilToInt(remains);
		SetTimerText(seconds);
	}

	public float duration
	{
		get { return _duration; }
		set
		{
			// Setting the duration also rewinds the clock to zero and fills the gauge. The text is
			// truncated, so 59.9 is shown as "0:59".
			_elapsed = 0;
			_duration = value;
			
			SetTimerText((int)value);
			_timerGauge.Value = 1;
		}
	}

	public void ResumeTimer()
	{
		//pauseパネル表示中　または　残り時間0の場合はタイマー復帰させない
		if(_pause.activeSelf == true || remains == 0f)
		{
			return;
		}

		// Fever drain is restarted, first after 2 seconds and then every 2 seconds, only if the
		// gauge holds something and the drain isn't already scheduled; this mirrors the cancel in
		// SuspendTimer.
		if(_feverTime.gauge.Value > 0 && _feverTime.IsInvoking("DischargeGauge") == false)
		{
			_feverTime.InvokeRepeating("DischargeGauge", 2, 2);
		}

		this.StartCoroutine("UpdateTimer");
	}

	public void SuspendTimer()
	{
		if(_feverTime.IsInvoking("DischargeGauge") == true)
		{
			_feverTime.CancelInvoke("DischargeGauge");
		}

		// The flag is cleared before the coroutine is stopped, because the stopped coroutine never
		// reaches its own reset; without this line, ResumeTimer's new run would exit at the guard.
		updatingTimer = false;
		StopCoroutine("UpdateTimer");

		if(_alert.gameObject.activeSelf == true)
		{
			_alert.gameObject.SetActive(false);
		}
	}

	public bool alerted
	{
		get { return remains < 5; }
	}

	public DoubleCandy doubleCandy
	{
		get { return _doubleCandy; }
	}

	public CandyBar candyBar
	{
		get { return _candyBar; }
	}

	public Sprite sixMode
	{
		get { return _sixMode; }
	}

	public Sprite SpecialBonus30
	{
		get{ return _specialBonus30; }
	}

	public Compliment compliment
	{
		get { return _compliment; }
	}

	public MinimonEffect minimonEffect
	{
		get { return _minimonEffect; }
	}

	public FeverTime feverTime
	{
		get { return _feverTime; }
	}

	public CalvirixItem items
	{
		get { return _items; }
	}

	public MinimonBase showPlayMinimonBase
	{
		get { return  _showPlayMinimonBase; }
	}

	public MinimonBase showPlayHelpMinimonBase
	{
		get { return  _showPlayHelpMinimonBase; }
	}

	public MinimonList minimon
	{
		get
		{
			return _minimon;
		}
	}

	public MinimonList helpMinimon
	{
		get
		{
			return _helpMinimon;
		}
	}

	/// <summary>
	/// ミニモンBSAスコア
	/// </summary>
	public bool minimonBasicScore
	{
		get	{ return (Scoreboard.instance.basicBonusScore > 1.0f); }
	}
	/// <summary>
	/// ミニモンコンボタイム
	/// </summary>
	public bool minimonComboTime
	{
		get	{ return (Scoreboard.instance.minimonEasyCombo > 0); }
	}

	/// <summary>
	/// ミニモンスタートフィーバー
	/// </summary>
	public bool minimonStartFever
	{
		get { return Scoreboard.instance.StartFever; }
	}

	public bool[] treasures
	{
		get { return _treasures; }
	}

	public bool[] bingoTickets
	{
		get { return _bingoTickets; }
	}

	public bool[] leagueTickets
	{
		get { return _leagueTickets; }
	}
	
	public bool[] eventBlocks
	{
		get { return _eventBlocks; }
	}

	public uint lastWeekScore
	{
		get { return _lastWeekScore; }
	}

	public uint[] hyperBlockBaseScore
	{
		get{ return _hyperBlockBaseScore; }
	}

	public ushort cheerUpHyperBlock4
	{
		get{ return _cheerUpHyperBlock4; }
	}

	public ushort cheerUpHyperBlock5
	{
		get { return _cheerUpHyperBlock5; }
	}

	public int raidRedWhiteHyperBlockType
	{
		get{ return _raidRedWhiteHyperBlockType; }
	}

	/// <summary>
	/// Every array is stored by reference, so when ProcessTicketInsertTask clears a reward flag,
	/// the caller's array changes too.
	/// </summary>
	public void Configure(CalvirixItem items, MinimonList equipMinimon, MinimonList equipHelpMinimon,
	                      bool[] treasures, bool[] bingoTickets, bool[] leagueTickets, bool[] eventBlocks, 
	                      uint lastWeekScore,
	                      float[] insertTicketRatio,
	                      uint[] hyperBlockBaseScore,
	                      ushort cheerUpHyperBlock4, ushort cheerUpHyperBlock5,
                          int raidRedWhiteHyperBlockType)
	{
		_items = items;
		_minimon = equipMinimon;
		_helpMinimon = equipHelpMinimon;
		
		_treasures = treasures;
		_bingoTickets = bingoTickets;
		_leagueTickets = leagueTickets;
		_eventBlocks = eventBlocks;
		_lastWeekScore = lastWeekScore;

		_insertTicketRatio = insertTicketRatio;

		_hyperBlockBaseScore = hyperBlockBaseScore;

		_cheerUpHyperBlock4 = cheerUpHyperBlock4;
		_cheerUpHyperBlock5 = cheerUpHyperBlock5;

		_raidRedWhiteHyperBlockType = raidRedWhiteHyperBlockType;
	}

	public void ProcessTicketInsertTask()
	{
		// Counts every ratio whose threshold the score passes. With lastWeekScore 1000, ratios
		// {0.5, 1, 1.5, 2} and a score of 1200, count is 2, so reward slots 0 and 1 are unlocked.
		int count = 0;
		for(int i=0; i<_insertTicketRatio.Length; ++i)
		{
			if(Scoreboard.instance.score > (float)lastWeekScore * _insertTicketRatio[i])
			{
				count++;
			}

		}

		// Each reward flag is cleared after it fires, so calling this again later only notifies
		// the slots newly reached. The matching delegate must be assigned for any flag that is
		// true, or the call throws.
		for(int i=0; i<count; ++i)
		{
			//ボーナス宝箱
			if(_treasures.Length > i && _treasures[i])
			{
				NotifyTreasureChestInsert();
				_treasures[i] = false;
			}

			//ビンゴチケット
			if(_bingoTickets.Length > i && _bingoTickets[i])
			{
				NotifyBingoTicketInsert();
				_bingoTickets[i] = false;
			}

			//リーグチケット
			if(_leagueTickets.Length > i && _leagueTickets[i])
			{
				NotifyLeagueTicketInsert();
				_leagueTickets[i] = false;
			}
			
			//イベントブロック
			if(_eventBlocks.Length > i && _eventBlocks[i])
			{
				NotifyEventBlockInsert();
				_eventBlocks[i] = false;
			}
		}

	}

	public void Setup(Stage stage)
	{
		CollapseCompnents();
        Scoreboard.instance.comboUnlimited = false;
        Scoreboard.instance.tryComboUnlimited = false;
		_elapsed = 0;
		_timer.Clear();
		_timerGauge.Value = 1;
		// The setter's side effects (clock rewind, text, full gauge) are what matter here;
		// _duration is set again to _startDuration a few lines below.
		duration = 60;
		updatingTimer = false;
		timerStart = false;
		foreach (PackedSprite t in _timeup)
		{
			t.gameObject.SetActive(false);
		}
		if(_alert.gameObject.activeSelf == true)
		{
			_alert.gameObject.SetActive(false);
		}
		if(_pause.activeSelf == true)
		{
			_pause.SetActive(false);
		}
		if(_bonusChance.gameObject.activeSelf == true)
		{
			_bonusChance.gameObject.SetActive(false);
		}
		_duration = _startDuration;
		_feverTime.Reset();
		stage.stopWatchEnabled = false;
		if(null != _showPlayMinimonBase)
		{
			_showPlayMinimonBase.gameObject.SetActive(false);
		}
		if(null != _showPlayHelpMinimonBase)
		{
			_showPlayHelpMinimonBase.gameObject.SetActive(false);
		}
		if( null != LpLobbyControl.instance ) {
			LpLobbyControl.instance.itemShop.ResetSpinItems();
		}
		_minimonCandyBar = CandyBarCount.None;
		_rainbowBall._spin.PlayAnim(0);
		Logger.Log("minimonItemsetting");
		stage.AddFirst(new ItemSettings(this));
		stage.AddFirst(new MinimonSkillSetting(this));
		remains = duration;

		// Play counts 0 through 5 add the tutorial step, and it receives the count so that it can
		// choose its stage.
		switch (playCount) {
		case 0:		// STEP1:はじめてのプレイ
		case 1:
		case 2:
		case 3:
		case 4:
		case 5:		// STEP2:てのひらチェンジ

			stage.AddFirst (new Tutorial01 (playCount));
			break;
			
		default:
			break;
		}

		_alert.gameObject.SetActive(false);
		_brown.state = Brown.State.Idle;
		_brown.transform.localPosition = _brown.idlingPos;
		_brown.Reset();

		if( _redWhiteEventBG != null ){
			// The event background is shown only when a lobby exists, the red/white raid is open
			// and a block type other than the -4 default was configured.
			_redWhiteEventBG.SetActive( 
					null != LpLobbyControl.instance && LpLobbyControl.instance.isOpenRaidRedWhite && ! ( 
					_raidRedWhiteHyperBlockType == -4 
					)
				);
		}

		_preSend = true;
		init3Sec = false;
		last3Sec = false;
	}

	public void HandleEscape()
	{
		// Escape pauses while the clock runs; at any other time it leaves for the lobby.
		if (updatingTimer)
		{
			Pause();
		}
		else
		{
			SwitchToLobby();
		}
	}

	public void Pause()
	{
		if (!updatingTimer)
		{
			return;
		}
		
		if (gameObject.activeInHierarchy)
		{
			UIManager.instance.RemoveCamera(0);
			UIManager.instance.AddCamera(Camera.main, 1537, float.PositiveInfinity, 0);
			// Masking with 31 keeps the shift within an int's 32 layer bits. Pausing hides the
			// Jewels layer and shows the Pause layer, and Resume makes the opposite change.
			Camera.main.cullingMask &= ~(1 << (LayerMask.NameToLayer("Jewels") & 31));
			Camera.main.cullingMask |= 1 << (LayerMask.NameToLayer("Pause") & 31);

			_pause.SetActive(true);
			_pause.transform.position = new Vector3(0,0,-400);
			Scoreboard.instance.pausedInGame = true;
			// SuspendTimer is called while updatingTimer is still true, which is why the guard at
			// the top of this method comes first.
			SuspendTimer();
			Speaker.instance.Mute = true;
			_stage.inputEnabled = false;
		}
	}

	public void Resume()
	{
		_pause.SetActive(false);
		
		UIManager.instance.RemoveCamera(0);
		UIManager.instance.AddCamera(Camera.main, 1281, float.PositiveInfinity, 0);
		Camera.main.cullingMask |= 1 << (LayerMask.NameToLayer("Jewels") & 31);
		Camera.main.cullingMask &= ~(1 << (LayerMask.NameToLayer("Pause") & 31));

		Scoreboard.instance.pausedInGame = false;
		ResumeTimer();
		Speaker.instance.Mute = false;
		_stage.inputEnabled = true;
	}

	public void Quit()
	{
		Speaker.instance.Mute = false;
		Speaker.instance.StopLoop(SoundTags.MAX);
		SwitchToLobby(LobbyState.Main);
		_stage.inputEnabled = false;
	}
	
	public void Restart()
	{
		Speaker.instance.Mute = false;
		Speaker.instance.StopLoop(SoundTags.MAX);
		
		// With a lobby present, a restart goes through the lobby's own play button, either the
		// league or the normal one, after clearing its startup steps; without a lobby, the stage
		// is activated again directly.
		if (null != lobbyRoot)
		{	
			LpLobbyControl control = LpLobbyControl.instance;
			List<LpLobbyControl.IReaction> reactions = control.startupSequence;
			reactions.Clear();
			if (Scoreboard.instance.isLeague)
			{
				control.OnLeaguePlayButtonClicked();	
			}
			else
			{
				control.OnPlayButtonClicked();
			}
		}
		else
		{
			Scoreboard.instance.pausedInGame = false;
			OnActivated();
		}
	}
	
	public void RestartLeague()
	{
		Speaker.instance.Mute = false;
		Speaker.instance.StopLoop(SoundTags.MAX);
		if (null != lobbyRoot)
		{	
			LpLobbyControl control = LpLobbyControl.instance;	
			List<LpLobbyControl.IReaction> reactions = control.startupSequence;
			reactions.Clear();
			// Unlike Restart, this queues the league ranking's initial status as a startup step
			// and then always uses the normal play button.
			reactions.Add(new LeagueRanking.InitialStatus());
			control.OnPlayButtonClicked();	
		}
		else
		{
			OnActivated();
		}
	}
	
	public void RadiateHeart()
	{
		if (LpLobbyControl.instance && gameObject.activeInHierarchy)
		{
			// The heart animation runs first and is given OnActivated to call when it is done;
			// without a lobby or an active object, activation happens at once.
			StartCoroutine(_RadiateHeart(_restartButton.transform, OnActivated));
		}
		else
		{
			OnActivated();
		}
	}
	
	public void OnActivated()
	{
		// Running the coroutine on the Scoreboard ties its life to that object and not to this
		// one, which may be inactive at this point.
		Scoreboard.instance.StartCoroutine(_OnActivated());
	}

	IEnumerator _OnActivated()
	{
		if (_latch)
		{
			yield break;	
		}
		
		// The one-frame wait happens before the latch is set, so the objects turned on this frame
		// have finished starting up before the stage is entered.
		yield return null;
		
		_latch = true;
		
		if (gameRoot && !gameRoot.activeSelf)
		{
			gameRoot.SetActive(true);
		}
		
		if (Bootstrap.Exists())
		{
			Bootstrap.instance.HandlesEscadeClose();
		}

		if (!_stage.started)
		{
			// The camera is hidden while the Stage is not yet started, so no half-built stage is
			// drawn; it is turned back on once the Stage reports that it has started.
			_mainCamera.gameObject.SetActive(false);
			
			while (!_stage.started)
			{
				yield return null;
			}
			
			_mainCamera.gameObject.SetActive(true);
		}
				
		UIManager.instance.RemoveCamera(0);
		UIManager.instance.AddCamera(_mainCamera, 1281, float.PositiveInfinity, 0);
		_mainCamera.cullingMask |= 1 << (LayerMask.NameToLayer("Jewels") & 31);
		
		if (lobbyRoot && lobbyRoot.activeSelf)
		{
			lobbyRoot.SetActive(false);
		}
		
		// Pending packets are cleared before Begin, so nothing queued from an earlier session is
		// carried into the new one.
		Scoreboard.instance.ClearPendingPackets();
		_stage.Begin();

		_latch = false;
	}

	private void UnloadUnusedAssets()
	{
        Resources.UnloadUnusedAssets();
	}

	public void OnDeactivated()
	{
	}

	private void CollapseCompnents()
	{
		foreach (Transform t in _components)
		{
			// Unity's null check skips components that have been destroyed since Start recorded
			// them.
			if (!t)
			{
				continue;
			}

			if (!t.IsChildOf(_stageComponents))
			{
				t.parent = _stageComponents;
			}
					
			if (t.gameObject.activeSelf) t.gameObject.SetActive(false);
		}
	}
	
	public MinimonBase InitShowPlayMinimon( MinimonList showMinimon )
	{
		// The created minimon is reused while the same list is requested. A different list
		// destroys the old instance before a new one is created, so at most one exists at a time.
		if( _showPlayMinimonBase && _showLastMinimon != showMinimon )
		{
			Destroy(_showPlayMinimonBase.gameObject);
			_showPlayMinimonBase = null;
		}
		
		if( !_showPlayMinimonBase )
		{
			_showPlayMinimonBase = MinimonManager.Instance.CreateMinimon( showMinimon, null );
		}
		_showLastMinimon = showMinimon;
		
		return _showPlayMinimonBase;
	}
	
	public MinimonBase InitShowPlayHelpMinimon(MinimonList showMinimon)
	{
		// Same caching rule as InitShowPlayMinimon, kept separately for the helper minimon.
		if(_showPlayHelpMinimonBase && _showLastHelpMinimon != showMinimon)
		{
			Destroy(_showPlayHelpMinimonBase.gameObject);
			_showPlayHelpMinimonBase = null;
		}
		
		if(!_showPlayHelpMinimonBase)
		{
			_showPlayHelpMinimonBase = MinimonManager.Instance.CreateMinimon(showMinimon, null);
		}
		_showLastHelpMinimon = showMinimon;
		
		return _showPlayHelpMinimonBase;
	}
}
