/*
 * Keeps the score and statistics for one timed jewel-matching play and delivers the result to the
 * lobby. The first Scoreboard to wake becomes the static instance, and the nested counter classes
 * reach it through Scoreboard.instance. The active ICounter turns each matched Sequence into
 * points. Record, Timestamp and SetHitTime add combo bonuses on top, and ChainJudge rewrites the
 * combo timeout after every hit. Outgoing messages wait in a linked list that Update drains in
 * order. At game end SendResult saves an encrypted copy of the result to PlayerPrefs and then
 * resends every 3 seconds until OnResultArrived deletes the copies. RestoreResult replays any copy
 * left over from an earlier run.
 */
using UnityEngine;

using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.IO;
using System.Security.Cryptography;

using Calvirix;
using XDR;
using Translator = XDR.Translator;

public partial class Scoreboard : CaramelBehaviour
{
	/// <summary>
	/// PlayerPrefs keys for the saved single-play and league results. _WriteFile also stores a
	/// companion entry under the same key with "[KEY]" appended.
	/// </summary>
	public const string LASTRESULT		= "LastResult";
	public const string LEAGUERESULT	= "LeagueResult";

	/// <summary>
	/// Seconds allowed between hits before SetHitTime breaks the combo. ChainJudge.SetCurrent
	/// overwrites it after every hit, and COMBO_INTERVAL exposes it statically.
	/// </summary>
	public float _comboInterval = 2f;

	public Stage			_stage;
	public Counter			_scoreText;
	public FeverTime		_fever;
	public GAME_MODE		_mode;

	/// <summary>
	/// Set by Awake, so the nested counters and the static helpers that dereference it need Awake
	/// to have run first.
	/// </summary>
	static protected Scoreboard	_instance;

	/// <summary>
	/// Score multipliers for the jewel categories at indices 0 to 6, where 1.0 means no bonus.
	/// </summary>
	public class BlockBonusScores
	{
		/// <summary>
		/// Every entry holds 0 until InitBonusScores runs, which Reset calls.
		/// </summary>
		private float[] _bonusScores = new float[7];

		/// <summary>
		/// A category outside 0..6 reads as 1.0 and writes to it are dropped, so callers can
		/// multiply without a bounds check. Example: AddBonusScore(c, 0.2f) on a valid c holding
		/// 1.0 stores 1.2; on an invalid c the read stays 1.0.
		/// </summary>
		public float this [Jewel.Category c]
		{
			get
			{
				int index = (int)c;
				if (0 <= index && index < _bonusScores.Length) {
					return _bonusScores[index];
				} else {
					return 1.0f;
				}
			}
			set
			{
				int index = (int)c;
				if (0 <= index && index < _bonusScores.Length) {
					_bonusScores[index] = value;
				}
			}
		}

		public void InitBonusScores()
		{
			for (int index = 0; index < _bonusScores.Length; index++) {
				_bonusScores[index] = 1.0f;
			}
		}

		/// <summary>
		/// Callers use this to tell a real stored multiplier from the 1.0 fallback the indexer
		/// returns.
		/// </summary>
		public bool IsValidCategory(Jewel.Category c)
		{
			int index = (int)c;
			return (0 <= index && index < _bonusScores.Length);
		}
	}

	/// <summary>
	/// _hitTime is the time of the most recent hit and _lastHitTime the one before it. SetHitTime
	/// shifts the first into the second.
	/// </summary>
	private float _lastHitTime;
	private float _hitTime;

	public float _multiplier;
	public float _hyperBonusScore;
	public float _basicBonusScore;
	/// <summary>
	/// missionCandy is copied into eventBlocks by ProcessCalcEventBlockCount; missionHypers is
	/// reported as hyperCount.
	/// </summary>
	public int missionCandy = 0;
	public int missionHypers = 0;

	/// <summary>
	/// NonSerialized stops Unity from serializing this field, so it always comes from the field
	/// initializer.
	/// </summary>
	[NonSerialized]
	public BlockBonusScores BonusScores	= new BlockBonusScores();
	private SecInt		_hypers;
	private SecInt		_hyperBreaks;
	private SecInt		_breaks;
	/// <summary>
	/// Seven per-category counters, null until Reset creates them. CountBlock, AddHyperBlockCount
	/// and brownBreaks index them, so Reset must run before those are used.
	/// </summary>
	List<ushort>	_blockCounts		= null;
	List<ushort>	_hyperBlockCounts	= null;
	public int		_feverModeCount		= 0;
	int				_feverModeScore		= 0;
	List<ushort>	_feverModeBlockCounts = null;
	int				_feverModeHyperCount = 0;
	int				_feverModeAccCombo = 0;
	bool			_lastMode			= false;
	/// <summary>
	/// _lastModeUse stays true after SetLastModeOff, so the result still reports that last mode was
	/// used during the play.
	/// </summary>
	bool			_lastModeUse		= false;
	int				_lastModeScore		= 0;
	List<ushort>	_lastModeBlockCounts = null;
	int				_lastModeHyperCount = 0;
	int				_lastModeAccCombo	= 0;
	SecInt			_score;
	SecInt			_level;
	SecInt			_treasures;
	int				_bingoTickets = 0;
	int				_leagueTickets = 0;
	int				_eventBlocks   = 0;

	/// <summary>
	/// Whole seconds spent paused, summed by the pausedInGame setter and reported as pauseSec.
	/// </summary>
	[SerializeField]
	private int		_pausedDuration	= 0;
	DateTime		_pausedTime;
	bool			_pausedInGame	= false;

	/// <summary>
	/// The payment message stored by SavePaymentInfo. Its type decides between league and single
	/// play, and SaveResult copies its item lists. SaveResult writes nothing until OnPaymentApplied
	/// sets _paymentApplied.
	/// </summary>
	IMessage			_paymentInfo	= null;
	bool				_paymentApplied	= false;

	public bool _feverEnabled		= false;

	/// <summary>
	/// The score when the current combo began. comboScore keeps the largest gain measured from it.
	/// </summary>
	int				_comboStarted	= 0;
	int				_comboScore		= 0;
	SecInt			_maxCombo;
	SecInt			_accCombo;
	SecInt			_mission;
	SecInt			_minimonCombo;
	SecInt          _minimonLastMake;
	public bool		minimonLastMakeLeader = false;
	bool			_startFever = false;
	SecInt			_minimonStartScore;
	SecInt			_startBonusScore;
	SecFloat		_minimonPlusTime;
	/// <summary>
	/// Percent chance, compared against a roll of 0..99, that SetHitTime keeps a combo whose
	/// interval has timed out.
	/// </summary>
	int				_minimonComboShield	= 0;
	public uint		_thisWeekBestScore	= 0;
	private int		_scoreEventPer     = 0;
	private int		_gameItemBonusPer  = 0;
	private int		_rareItemBonusPer  = 0;
	private int		_lvBonusPer		   = 0;
	public int		_bonusChanceRareItemPrice   = 0;
	public bool		_bonusChanceRareItemOnSale  = false;
	public bool		_useBonusChanceRareItem     = false;
	public int			minimonEasyCombo = 0;

	public Flyweights	_flyweights;

	public GAME_MODE mode
	{
		get
		{
			return _mode;
		}
		set
		{
			_mode = value;
		}
	}

	public static Scoreboard instance
	{
		get
		{
			return _instance;
		}
	}

	/// <summary>
	/// A second Scoreboard only logs an error and leaves the first registered, but it still resets
	/// its own fields and the static _showScore delegate.
	/// </summary>
	protected void Awake()
	{
		if (null != _instance && _instance != this) {
			Logger.LogError("already exist.");
		} else {
			_instance = this;
		}

		_showScore = ShowNormalScore;

		_level = 1;
		_score = 0;

		_hypers = 0;
		_hyperBreaks = 0;
		_breaks = 0;
	}

	protected void Start()
	{
	}

	protected void OnDestroy()
	{
	}

	/// <summary>
	/// Contract for the mode-specific scoring strategy that Scoreboard.counter holds.
	/// </summary>
	public interface ICounter
	{
		int combo
		{
			get;
			set;
		}

		float elapsed
		{
			get;
			set;
		}

		void Record(Sequence seq);
		void Record(int point);
		void Reset();
		void SendResult();
		void SaveResult();
	}

	/// <summary>
	/// Base strategy. It stores the combo and adds a tenth of each point value to the score. The
	/// sequence overload uses SeedPoint times the multiplier.
	/// </summary>
	public abstract class ClassicCounter : ICounter
	{
		SecInt _combo;
		public virtual void Reset()
		{
			combo = 0;
		}

		public virtual float elapsed
		{
			get;
			set;
		}

		public virtual void Record(int point)
		{
			// Integer division, so 250 points add 25 and anything under 10 adds nothing.
			Scoreboard.instance.score += (point / 10);
		}

		public virtual void Record(Sequence seq)
		{
			int point = Mathf.FloorToInt(SeedPoint(seq) * Scoreboard.instance.multiplier);
			Record(point);
			Scoreboard.instance.GainTime(seq.Count);
		}

		public virtual int combo
		{
			get
			{
				return _combo;
			}
			set
			{
				_combo = value;
			}
		}

		public abstract void SendResult();
		public abstract void SaveResult();
	}

	/// <summary>
	/// Time-attack strategy. It adds full points, mirrors them into the fever and last-mode totals,
	/// and charges fever as the combo grows.
	/// </summary>
	public class TimeAttackCounter: ClassicCounter
	{
		public override int combo
		{
			get
			{
				return base.combo;
			}
			set
			{
				// Only an increase charges fever. A reset, or the same value again, does not, and
				// LockComboCharge suppresses charging entirely.
				if (base.combo < value && !(Scoreboard.instance.LockComboCharge))
				{
					Scoreboard.instance._fever.Charge(value);
				}
				base.combo = value;
			}
		}

		/// <summary>
		/// Applies the multiplier, then the bonus of the first jewel's category; that category is
		/// passed on so the popup shows a percentage. Example: a 4-match gives 500, with multiplier
		/// 1 and a bonus of 1.2 it becomes 600, and the popup reads "+20%".
		/// </summary>
		public override void Record(Sequence seq)
		{
			int point = Mathf.FloorToInt(SeedPoint(seq) * Scoreboard._instance.multiplier);
			Jewel.Category	percentCategory	= Jewel.Category.None;
			Jewel.Category	category	= seq.First().category;
			if (Scoreboard._instance.BonusScores.IsValidCategory(category) && Scoreboard._instance.BonusScores[category] > 1.0f) {
				point = Mathf.FloorToInt(point * Scoreboard._instance.BonusScores[category]);
				percentCategory = category;
			}
			Scoreboard.instance.ShowScore(seq, point, percentCategory);
			Record(point);
		}

		public override void Record(int point)
		{
			// The score setter truncates to a multiple of 10, but the fever and last-mode totals
			// receive the point value as it is.
			Scoreboard.instance.score += point;
			if(Scoreboard.instance.feverEnabled)
			{
				Scoreboard.instance._feverModeScore += (int)point;
				Logger.Log("fever score = " + Scoreboard.instance._feverModeScore);
			}
			if(Scoreboard.instance.lastMode) {
				Scoreboard.instance._lastModeScore += (int)point;
				Logger.Log("last score = " + Scoreboard.instance._lastModeScore);
			}
		}

		/// <summary>
		/// Returns early while a message of this type is still queued, so the 3-second retry timer
		/// does not stack copies. It also returns when there is no lobby. The event-block map has
		/// one entry, keyed by the currently open collection type.
		/// </summary>
		public override void SendResult()
		{
			var msgType = typeof(XXP_TELRERO_V40_0_SinglePlayResultToS);
			if (Scoreboard._instance.HasMessage(msgType))
				return;

			var lobby = LpLobbyControl.instance;
			if (!lobby)
				return;

			Logger.Log(string.Format("XXP_TELRERO_V31_6_SinglePlayResultToS, userNo = {0}, score = {1}"
				, caramel.user._number
				, Scoreboard._instance.score));

			var eventBlockInfo = new Dictionary<byte, ushort>();
			eventBlockInfo[(byte)LpLobbyControl.instance.openedBlockCollectionType] = (ushort)Scoreboard._instance._eventBlocks;

			var msg = CaramelBehaviour.MakeMessage(msgType, new object[] {
				"userNo", (long)caramel.user._number,
				"score", (uint)Scoreboard._instance.score,
				"gameSeq", LpLobbyControl.instance.gameSequence,
				"maxCombo", (uint)Scoreboard._instance.maxCombo,
				"accCombo", (uint)Scoreboard._instance.accCombo,
				"feverModeCount", (ushort)Scoreboard._instance._feverModeCount,
				"feverModeScore", (uint)Scoreboard._instance._feverModeScore,
				"feverModeBlockCount", Scoreboard._instance._feverModeBlockCounts,
				"feverModeHyperCount", (ushort)Scoreboard._instance._feverModeHyperCount,
				"feverModeAccCombo", (uint)Scoreboard._instance._feverModeAccCombo,
				"lastBonusMode", Scoreboard._instance._lastModeUse,
				"lastBonusScore", (uint)Scoreboard._instance._lastModeScore,
				"lastBonusBlockCount", Scoreboard._instance._lastModeBlockCounts,
				"lastBonusHyperCount", (ushort)Scoreboard._instance._lastModeHyperCount,
				"lastBonusAccCombo", (uint)Scoreboard._instance._lastModeAccCombo,
				"useBonusChanceRareItem", Scoreboard._instance._useBonusChanceRareItem,
				"pauseSec", Scoreboard._instance.pausedDuration,
				"blockCount", Scoreboard._instance._blockCounts,
				"hyperCount", (ushort)Scoreboard._instance.missionHypers,
				"treasureChestCount", (byte)Scoreboard._instance.treasures,
				"vecHyperCount", Scoreboard._instance._hyperBlockCounts,
				"bingoTicketCount", (byte)Scoreboard._instance._bingoTickets,
				"leagueTicketCount", (byte)Scoreboard._instance._leagueTickets,
				"mapEventBlockInfo", eventBlockInfo,
				"isSingleMode", Settings.singleMode
			});
			Scoreboard._instance.Relay(msg);
		}

		/// <summary>
		/// Saves a replayable copy only after the payment is confirmed, and needs both a lobby and
		/// the single-play payment message. It then refreshes eventBlocks, which runs before the
		/// first _SendResult call one second later.
		/// </summary>
		public override void SaveResult()
		{
			if (!Scoreboard.instance._paymentApplied) {
				Debug.Log("failed to apply payment.");
				return;
			}

			var lobby = LpLobbyControl.instance;
			var msg = new XXP_TELRERO_V20_RestoreSinglePlayResultToS();
			var paylpModelCost = Scoreboard.instance._paymentInfo as XXP_TELRERO_V9_7_PaySinglePlayCostToS;
			if (null == lobby) {
				return;
			}
			if (null == paylpModelCost) {
				Debug.LogError("unable to find paymentInfo");
				return;
			}
			
			msg.userNo = caramel.user._number;
			msg.gameSeq = lobby.gameSequence;
			msg.lv = (byte)lobby.level;
			msg.startDate = lobby.started;
			msg.score = (uint)Scoreboard.instance.score;
			msg.buyGameItemCodeList = paylpModelCost.buyGameItemCodeList;
			msg.useInventoryItemList = paylpModelCost.useInventoryItemList;
			msg.buyRareItem = paylpModelCost.buyRareItem;
			msg.buyRareItemCode = paylpModelCost.buyRareItemCode;
			
			msg.maxCombo = (uint)Scoreboard.instance.maxCombo;
			msg.accCombo = (uint)Scoreboard.instance.accCombo;
			msg.useBonusChanceRareItem = Scoreboard.instance._useBonusChanceRareItem;
			msg.pauseSec = Scoreboard._instance.pausedDuration;
			
			msg.blockCount = Scoreboard.instance._blockCounts;
			msg.hyperCount = (ushort)Scoreboard.instance.missionHypers;
			msg.treasureChestCount = (byte)Scoreboard.instance.treasures;
			msg.isSingleMode = Settings.singleMode;

			Scoreboard._WriteFile(Scoreboard.LASTRESULT, msg);

			Scoreboard.instance.ProcessCalcEventBlockCount();
		}
	}

	/// <summary>
	/// League variant. SendResult leaves out the treasure, bingo and league ticket counts.
	/// SaveResult adds leagueSeq with category 0 and leaves out isSingleMode.
	/// </summary>
	public class TimeAttackLeagueCounter : TimeAttackCounter
	{
		public override void SendResult()
		{
			var msgType = typeof(XXP_LINEPANGPANG_V40_0_LeaguePlayResultToS);
			if (Scoreboard._instance.HasMessage(msgType))
				return;

			var lobby = LpLobbyControl.instance;
			if (!lobby)
				return;

			Logger.Log(string.Format("XXP_LINEPANGPANG_V40_0_LeaguePlayResultToS, userNo = {0}, score = {1}"
				, caramel.user._number
				, Scoreboard._instance.score));

			var eventBlockInfo = new Dictionary<byte, ushort>();
			eventBlockInfo[(byte)LpLobbyControl.instance.openedBlockCollectionType] = (ushort)Scoreboard._instance._eventBlocks;

			var msg = CaramelBehaviour.MakeMessage(msgType, new object[] {
				"userNo", (long)caramel.user._number,
				"gameSeq", lobby.gameSequence,
				"score", (uint)Scoreboard._instance.score,
				"maxCombo", (uint)Scoreboard._instance.maxCombo,
				"accCombo", (uint)Scoreboard._instance.accCombo,
				"feverModeCount", (ushort)Scoreboard._instance._feverModeCount,
				"feverModeScore", (uint)Scoreboard._instance._feverModeScore,
				"feverModeBlockCount", Scoreboard._instance._feverModeBlockCounts,
				"feverModeHyperCount", (ushort)Scoreboard._instance._feverModeHyperCount,
				"feverModeAccCombo", (uint)Scoreboard._instance._feverModeAccCombo,
				"lastBonusMode", Scoreboard._instance._lastModeUse,
				"lastBonusScore", (uint)Scoreboard._instance._lastModeScore,
				"lastBonusBlockCount", Scoreboard._instance._lastModeBlockCounts,
				"lastBonusHyperCount", (ushort)Scoreboard._instance._lastModeHyperCount,
				"lastBonusAccCombo", (uint)Scoreboard._instance._lastModeAccCombo,
				"useBonusChanceRareItem", Scoreboard._instance._useBonusChanceRareItem,
				"pauseSec", Scoreboard._instance.pausedDuration,
				"blockCount", Scoreboard._instance._blockCounts,
				"hyperCount", (ushort)Scoreboard._instance.missionHypers,
				"vecHyperCount", Scoreboard._instance._hyperBlockCounts,
				"mapEventBlockInfo", eventBlockInfo,
				"isSingleMode", Settings.singleMode
			});
			Scoreboard._instance.Relay(msg);
		}

		public override void SaveResult()
		{
			if (!Scoreboard.instance._paymentApplied) {
				Debug.Log("failed to apply payment.");
				return;
			}

			var msg = new XXP_LINEPANGPANG_V20_RestoreLeaguePlayResultToS();
			var payLeagueModeCost = Scoreboard.instance._paymentInfo as XXP_TELRERO_V30_9_PayLeaguePlayCostToS;
			var lobby = LpLobbyControl.instance;
			if (null == lobby) {
				return;
			}
			if (null == payLeagueModeCost) {
				Debug.LogError("unable to find paymentInfo");
				return;
			}

			msg.userNo = caramel.user._number;
			msg.gameSeq = lobby.gameSequence;
			msg.lv = (byte)lobby.level;
			msg.startDate = lobby.started;
			msg.score = (uint)Scoreboard.instance.score;
			msg.buyGameItemCodeList = payLeagueModeCost.buyGameItemCodeList;
			msg.useInventoryItemList = payLeagueModeCost.useInventoryItemList;
			msg.buyRareItem = payLeagueModeCost.buyRareItem;
			msg.buyRareItemCode = payLeagueModeCost.buyRareItemCode;

			msg.maxCombo = (uint)Scoreboard.instance.maxCombo;
			msg.accCombo = (uint)Scoreboard.instance.accCombo;
			msg.leagueSeq = lobby.leagueSequence;
			msg.leagueCategory = 0;
			msg.useBonusChanceRareItem = Scoreboard.instance._useBonusChanceRareItem;

			msg.pauseSec = Scoreboard._instance.pausedDuration;
			msg.blockCount = Scoreboard.instance._blockCounts;
			msg.hyperCount = (ushort)Scoreboard.instance.missionHypers;
			msg.treasureChestCount = (byte)Scoreboard.instance.treasures;

			Scoreboard._WriteFile(Scoreboard.LEAGUERESULT, msg);

			Scoreboard.instance.ProcessCalcEventBlockCount();
		}
	}

	/// <summary>
	/// Reads and writes through counter, which must be assigned first.
	/// </summary>
	public int combo
	{
		get
		{
			return counter.combo;
		}
		private set
		{
			// Any positive value counts once toward accCombo and the fever and last-mode totals.
			// Example: combos 1, 2, 3 and then 0 add 3. The maximum is updated before the counter
			// is told, so the counter can charge fever.
			if (0 < value)
			{
				accCombo++;
				if(feverEnabled)
				{
					_feverModeAccCombo++;
				}
				if(lastMode)
				{
					_lastModeAccCombo++;
				}
			}
			maxCombo = Mathf.Max(maxCombo, value);
			counter.combo = value;
		}
	}

	public float lastHitTime
	{
		get
		{
			return _lastHitTime;
		}
	}

	/// <summary>
	/// Moving _hitTime forward by deltaTime shortens the next interval that SetHitTime measures by
	/// the same amount.
	/// </summary>
	public void DelayTime(float deltaTime)
	{
		_hitTime += deltaTime;
	}

	public float multiplier
	{
		get
		{
			return _multiplier;
		}
		private set
		{
			_multiplier = value;
			// Exactly 1.0 shows the numeric popup; any other multiplier shows the multiplier
			// sprite instead.
			if (_multiplier == 1.0f)
			{
				_showScore = ShowNormalScore;
			}
			else
			{
				_showScore = ShowMultipleScore;
			}
		}
	}

	public float hyperBonusScore
	{
		get
		{
			return _hyperBonusScore;
		}
		private set
		{
			_hyperBonusScore = value;
		}
	}

	public float basicBonusScore
	{
		get
		{
			return _basicBonusScore;
		}
		private set
		{
			// Also recomputes the static _basicScore that SeedPoint uses for 3-matches: 250 times
			// the bonus, rounded up, then cut down to a multiple of 10. Example: 1.15 gives 287.5,
			// which rounds up to 288 and is cut to 280.
			_basicBonusScore = value;
			Logger.Log ("_basicBonusScore = " + _basicBonusScore);
			Logger.Log ("_basicScore = " + (250f * _instance.basicBonusScore));
			_basicScore = Mathf.CeilToInt(250f * _instance.basicBonusScore);
			Logger.Log ("_basicScore = " + _basicScore);
			_basicScore = _basicScore - (_basicScore % 10);
			Logger.Log ("_basicScore = " + _basicScore);
		}
	}

	public int hypers
	{
		get
		{
			return _hypers;
		}
		private set
		{
			_hypers = value;
		}
	}

	public int hyperBreaks
	{
		get
		{
			return _hyperBreaks;
		}
		private set
		{
			_hyperBreaks = value;
		}
	}

	public int breaks
	{
		get
		{
			return _breaks;
		}
		private set
		{
			_breaks = value;
		}
	}

	public int brownBreaks
	{
		get
		{
			// Reads the count stored at category index 1.
			return _blockCounts[1];
		}
	}

	public bool LockComboCharge 
	{
		get;
		set;
	}

	public bool lastMode
	{
		get
		{
			return _lastMode;
		}
	}

	/// <summary>
	/// Sets both flags, while SetLastModeOff clears only _lastMode.
	/// </summary>
	public void SetLastModeOn()
	{
		_lastMode = true;
		_lastModeUse = true;
	}

	public void SetLastModeOff()
	{
		_lastMode = false;
	}

	/// <summary>
	/// Must be assigned before combo, Record, Reset or SendResult are used.
	/// </summary>
	public ICounter counter
	{
		get;
		set;
	}

	public int score
	{
		get
		{
			return _score;
		}
		private set
		{
			// Caps the score at 99,999,999, drops the ones digit, and animates the display from
			// the old value over 0.3 seconds. Example: 1,234,567 becomes 1,234,560. Reset writes
			// _score directly and sets the text itself.
			SecInt lastScore = _score;
			_score = Mathf.Min(99999999, value);
			_score = _score - (_score % 10);
			
			_scoreText.Count(lastScore, _score, 0.3f);
		}
	}

	public int level
	{
		get
		{
			return _level;
		}
		set
		{
			_level = value;
		}
	}

	public int treasures
	{
		get
		{
			return _treasures;
		}
	}

	public int bingoTickets
	{
		get
		{
			return _bingoTickets;
		}
		private set
		{
			_bingoTickets = value;
		}
	}
	
	public int leagueTickets
	{
		get
		{
			return _leagueTickets;
		}
		private set
		{
			_leagueTickets = value;
		}
	}
	
	public int eventBlocks
	{
		get
		{
			return _eventBlocks;
		}
		private set
		{
			_eventBlocks = value;
		}
	}

	/// <summary>
	/// Flushes PlayerPrefs on quit and on pause, so a result saved by _WriteFile is on disk if the
	/// app is then killed.
	/// </summary>
	void OnApplicationQuit()
	{
		PlayerPrefs.Save();
	}

	void OnApplicationPause(bool paused)
	{
		if(paused)
		{
			PlayerPrefs.Save();
		}
	}

	/// <summary>
	/// Serializes the message and encrypts it with DES, using its first 8 serialized bytes as both
	/// key and IV. The Base64 ciphertext goes under prefs and the key under prefs + "[KEY]". The
	/// serialized form must be at least 8 bytes long, or Array.Copy throws.
	/// </summary>
	public static void _WriteFile(string prefs, IMessage msg)
	{
		var bytes = SaveMessages(msg);
		DESCryptoServiceProvider cryp = new DESCryptoServiceProvider();
		// Need to use same key for serialize/deserialize
		byte[] key = new byte[8];
		Array.Copy(bytes, key, key.Length);
		// Create encrypt interface
		ICryptoTransform crypTransform = cryp.CreateEncryptor(key, key);   
		bytes = crypTransform.TransformFinalBlock(bytes, 0, bytes.Length);
		string b64 = Convert.ToBase64String(bytes);
		PlayerPrefs.SetString(prefs, b64);
		
		string b64Key = Convert.ToBase64String(key);
		PlayerPrefs.SetString(prefs + "[KEY]", b64Key);
	}

	/// <summary>
	/// Leaves msg null when the key is absent, when Ty is an interface, when either stored string
	/// is empty, or when any step throws; exceptions are logged. Otherwise it decrypts with the
	/// stored key as key and IV, reads and discards two ints, and fills a new Ty. Ty therefore
	/// needs a public parameterless constructor.
	/// </summary>
	public static void _LoadFile<Ty>(string prefs, out Ty msg) where Ty : IMessage
	{
		var messageType = typeof(Ty);
		msg = null;

		if(!PlayerPrefs.HasKey(prefs))
		{
			return;
		}

		if (messageType.IsInterface)
		{
			Logger.LogError(string.Format("{0} is interface", messageType.Name));
			return;
		}

		try
		{
			string b64Key = PlayerPrefs.GetString(prefs + "[KEY]", string.Empty);
			string b64 = PlayerPrefs.GetString(prefs, string.Empty);
			if(string.IsNullOrEmpty(b64) || string.IsNullOrEmpty(b64Key))
			{
				return;
			}
			byte[] key = Convert.FromBase64String(b64Key);
			DESCryptoServiceProvider cryp = new DESCryptoServiceProvider();
			ICryptoTransform crypTransform = cryp.CreateDecryptor(key, key);   
			byte[] decodedB64 = Convert.FromBase64String(b64);
			decodedB64 = crypTransform.TransformFinalBlock(decodedB64, 0, decodedB64.Length);
			
			using (var stream = new MemoryStream(decodedB64))
			{
				var reader = new BinaryReader(stream);
				Translator.Serializer.LoadInt(reader);
				Translator.Serializer.LoadInt(reader);
				var new_msg = Activator.CreateInstance(messageType) as Ty;
				Translator.Serializer.LoadMessage(reader, new_msg);
				msg = new_msg;
			}
		}
		catch (Exception except)
		{
			Logger.LogWarning(except.StackTrace);
			Logger.LogError(except.Message);
		}
	}

	/// <summary>
	/// Removes both the payload and its key so _LoadFile finds nothing.
	/// </summary>
	public static void DeleteResult(string prefs)
	{
		PlayerPrefs.DeleteKey(prefs);
		PlayerPrefs.DeleteKey(prefs + "[KEY]");
	}

	/// <summary>
	/// Queues any saved single-play and league results for resending. The saved copies stay until
	/// OnResultArrived deletes them.
	/// </summary>
	public static void RestoreResult()
	{
		RestoreResult<XXP_TELRERO_V20_RestoreSinglePlayResultToS>(Scoreboard.LASTRESULT);
		RestoreResult<XXP_LINEPANGPANG_V20_RestoreLeaguePlayResultToS>(Scoreboard.LEAGUERESULT);
	}

	private static void RestoreResult<Ty>(string key) where Ty : IMessage
	{
		Ty result;
		_LoadFile<Ty>(key, out result);
		if (null == result) {
			return;
		}
		// With no instance, a loaded result is dropped.
		if (null != _instance) {
			_instance.Relay(result);
		}
	}

	public bool isLeague
	{
		get
		{
			// League play is recognised only by the type of the stored payment message.
			return (_paymentInfo is XXP_TELRERO_V30_9_PayLeaguePlayCostToS);
		}
	}

	public uint pausedDuration
	{
		get
		{
			return (uint)_pausedDuration;
		}
	}

	public void ResetPausedTime()
	{
		_pausedInGame = false;
		_pausedDuration = 0;
	}

	public bool pausedInGame
	{
		get
		{
			return _pausedInGame;
		}
		set
		{
			// Repeated assignments are ignored, so a second pause does not reset the start time.
			if (_pausedInGame == value)
				return;

			_pausedInGame = value;
			if (value) {
				_pausedTime = DateTime.Now;
			} else {
				// Wall-clock time truncated to whole seconds, so a pause of 2.9 seconds adds 2.
				TimeSpan d = DateTime.Now - _pausedTime;
				_pausedDuration += (int)d.TotalSeconds;
				Logger.Log("paused duration : " + _pausedDuration);
			}
		}
	}

	public void SavePaymentInfo(IMessage paymentInfo)
	{
		Logger.Log("SavePaymentInfo");
		_paymentInfo = paymentInfo;
		// A new payment starts unconfirmed, and the game mode follows its type.
		_paymentApplied = false;

		mode = isLeague ? GAME_MODE.League : GAME_MODE.TimeAttack;
	}

	public void OnPaymentApplied()
	{
		Logger.Log("OnPaymentApplied");
		this.CancelInvoke(_ApplyPayment);
		_paymentApplied = true;
	}

	/// <summary>
	/// Sends the payment at once and then every 3 seconds until OnPaymentApplied cancels the
	/// repeat.
	/// </summary>
	public void ApplyPayment()
	{
		if (_paymentInfo != null)
		{
			this.InvokeRepeating(_ApplyPayment, 0, 3);
		}
		else
		{
			Logger.Log("payment-info does not exist.");
		}
	}

	void _ApplyPayment()
	{
		if(null == _paymentInfo)
		{
			this.CancelInvoke(_ApplyPayment);
		}
		else if(!HasMessage(_paymentInfo.GetType()))
		{
			Relay(_paymentInfo);
		}
	}

	public bool feverEnabled
	{
		get
		{
			// Reads the state from _fever rather than the _feverEnabled field.
			return _fever.feverEnabled;
		}
		set
		{
			// Only ending an active fever has an effect, through Miss; assigning true does
			// nothing.
			if (value == false && _fever.feverEnabled) {
				_fever.Miss();
			}
		}
	}

	public bool hasLongFever
	{
		get;
		set;
	}

	public int maxCombo
	{
		get
		{
			return _maxCombo;
		}
		private set
		{
			_maxCombo = value;
		}
	}

	public int accCombo
	{
		get
		{
			return _accCombo;
		}
		private set
		{
			_accCombo = value;
		}
	}

	public int comboScore
	{
		get
		{
			return _comboScore;
		}
		private set
		{
			_comboScore = value;
		}
	}

	public int mission
	{
		get
		{
			return _mission;
		}
		set
		{
			_mission = value;
		}
	}

	public int minimonCombo
	{
		get
		{
			return _minimonCombo;
		}
		set
		{
			_minimonCombo = value;
		}
	}

	public int minimonLastMake
	{
		get
		{
			return _minimonLastMake;
		}
		set
		{
			_minimonLastMake = value;
		}
	}

	public bool StartFever
	{
		get
		{
			return _startFever;
		}
		set
		{
			_startFever = value;
		}
	}

	public int minimonStartScore
	{
		get
		{
			return _minimonStartScore;
		}
		set
		{
			_minimonStartScore = value;
		}
	}
	public int startBonusScore
	{
		get
		{
			return _startBonusScore;
		}
		set
		{
			_startBonusScore = value;
		}
	}

	public float minimonPlusTime
	{
		get
		{
			return _minimonPlusTime;
		}
		set
		{
			_minimonPlusTime = value;
		}
	}

	public int minimonComboShield
	{
		get
		{
			return _minimonComboShield;
		}
		set
		{
			_minimonComboShield = value;
		}
	}

	public void SettingScoreBonus(uint thisWeekBestScore ,int scoreEventPer ,int gameItemBonusPer ,int rareItemBonusPer ,int lvBonusPer ,int bonusChanceRareItemPrice ,bool bonusChanceRareItemOnSale)
	{
		Logger.Log (string.Format("SettingScoreBonus, thisWeekBestScore = {0}, scoreEventPer = {1}, gameItemBonusPer = {2}, rareItemBonusPer = {3}, lvBonusPer = {4}, bonusChanceRareItemPrice = {5}"
		                          ,thisWeekBestScore ,scoreEventPer ,gameItemBonusPer ,rareItemBonusPer ,lvBonusPer ,bonusChanceRareItemPrice)
		           + "onSale = " + bonusChanceRareItemOnSale);
		// These values feed IsBonusChange. Reset clears all of them except _thisWeekBestScore.
		_thisWeekBestScore = thisWeekBestScore;
		_scoreEventPer = scoreEventPer;
		_gameItemBonusPer = gameItemBonusPer;
		_rareItemBonusPer = rareItemBonusPer;
		_lvBonusPer = lvBonusPer;
		_bonusChanceRareItemPrice = bonusChanceRareItemPrice;
		_bonusChanceRareItemOnSale = bonusChanceRareItemOnSale;
	}

	// 10점 단위로 처리
	public int IsBonusChange()
	{
		// Projects the final score and returns it only when it is at most this week's best but
		// more than best / 1.3; otherwise it returns -1, as it does when there is no best. Every
		// percentage is taken from the event-adjusted score and does not compound, and each step
		// rounds up to 10. Example: score 1000 with 10% event and 5% item bonus gives 1100, then
		// 1155, rounded to 1160; against a best of 1400, 1160 × 1.3 = 1508 exceeds it, so 1160 is
		// returned.
		if (_thisWeekBestScore == 0)
			return -1;
		
		int currentScore = (int) score * (100 + _scoreEventPer) / 100;
		currentScore = (int)((currentScore + 9) / 10) * 10;
		int eventScore = currentScore;

		int currentGameItemBonusPer = (int) eventScore * _gameItemBonusPer / 100;
		currentScore = currentScore + currentGameItemBonusPer;
		currentScore = (int)((currentScore + 9) / 10) * 10;

		int currentRareItemBonusPer = (int) eventScore * _rareItemBonusPer / 100;
		currentScore = currentScore + currentRareItemBonusPer;
		currentScore = (int)((currentScore + 9) / 10) * 10;
		
		int currentLvBonusPer = (int) eventScore * _lvBonusPer / 100;
		currentScore = currentScore + currentLvBonusPer;
		currentScore = (int)((currentScore + 9) / 10) * 10;

		Logger.Log("currentScore = " + currentScore);
		if(currentScore > _thisWeekBestScore)
			return -1;
		if(currentScore * 1.3f > _thisWeekBestScore)
			return (int) currentScore;
		return -1;
	}

	public bool comboUnlimited
	{
		get;
		set;
	}

	public bool tryComboUnlimited
	{
		get;
		set;
	}

	public static float COMBO_INTERVAL
	{
		get
		{
			// Needs the instance to exist.
			return instance._comboInterval;
		}
		set
		{
			instance._comboInterval = value;
		}
	}

	/// <summary>
	/// Picks the combo timeout. It chooses one of five intervals by chain length from a table
	/// selected by the easy-combo item and the minimon value, and writes it into _comboInterval. A
	/// single static instance is shared by all scoreboards.
	/// </summary>
	private class ChainJudge
	{
		private List<float> _intervals;
		private List<float> _normalIntervals;
		private List<float> _easyIntervals;
		private List<float> _minimon7Intervals;
		private List<float> _minimon10Intervals;
		private List<float> _minimon14Intervals;
		private List<float> _minimon17Intervals;
		private List<float> _minimon20Intervals;
		private List<float> _minimon7easyIntervals;
		private List<float> _minimon10easyIntervals;
		private List<float> _minimon14easyIntervals;
		private List<float> _minimon17easyIntervals;
		private List<float> _minimon20easyIntervals;
		private int		_minimonCombo;
		private bool	_easyCombo;
		/// <summary>
		/// Each table's five entries serve chains below 7, below 30, below 70, below 100, and 100
		/// or more.
		/// </summary>
		public ChainJudge()
		{
			_normalIntervals = new List<float>();
			_normalIntervals.Add(3f);
			_normalIntervals.Add(2.5f);
			_normalIntervals.Add(2f);
			_normalIntervals.Add(1.5f);
			_normalIntervals.Add(1.2f);

			_easyIntervals = new List<float>();
			_easyIntervals.Add(3.3f);
			_easyIntervals.Add(2.75f);
			_easyIntervals.Add(2.2f);
			_easyIntervals.Add(1.65f);
			_easyIntervals.Add(1.32f);

			_minimon7Intervals = new List<float>();
			_minimon7Intervals.Add(3.21f);
			_minimon7Intervals.Add(2.7f);
			_minimon7Intervals.Add(2.1f);
			_minimon7Intervals.Add(1.6f);
			_minimon7Intervals.Add(1.3f);

			_minimon10Intervals = new List<float>();
			_minimon10Intervals.Add(3.3f);
			_minimon10Intervals.Add(2.8f);
			_minimon10Intervals.Add(2.2f);
			_minimon10Intervals.Add(1.7f);
			_minimon10Intervals.Add(1.3f);

			_minimon14Intervals = new List<float>();
			_minimon14Intervals.Add(3.3f);
			_minimon14Intervals.Add(2.9f);
			_minimon14Intervals.Add(2.3f);
			_minimon14Intervals.Add(1.7f);
			_minimon14Intervals.Add(1.4f);

			_minimon17Intervals = new List<float>();
			_minimon17Intervals.Add(3.5f);
			_minimon17Intervals.Add(2.9f);
			_minimon17Intervals.Add(2.3f);
			_minimon17Intervals.Add(1.8f);
			_minimon17Intervals.Add(1.4f);

			_minimon20Intervals = new List<float>();
			_minimon20Intervals.Add(3.6f);
			_minimon20Intervals.Add(3f);
			_minimon20Intervals.Add(2.4f);
			_minimon20Intervals.Add(1.8f);
			_minimon20Intervals.Add(1.4f);

			_minimon7easyIntervals = new List<float>();
			_minimon7easyIntervals.Add(3.5f);
			_minimon7easyIntervals.Add(2.92f);
			_minimon7easyIntervals.Add(2.33f);
			_minimon7easyIntervals.Add(1.75f);
			_minimon7easyIntervals.Add(1.4f);

			_minimon10easyIntervals = new List<float>();
			_minimon10easyIntervals.Add(3.6f);
			_minimon10easyIntervals.Add(3f);
			_minimon10easyIntervals.Add(2.4f);
			_minimon10easyIntervals.Add(1.8f);
			_minimon10easyIntervals.Add(1.44f);

			_minimon14easyIntervals = new List<float>();
			_minimon14easyIntervals.Add(3.76f);
			_minimon14easyIntervals.Add(3.14f);
			_minimon14easyIntervals.Add(2.51f);
			_minimon14easyIntervals.Add(1.88f);
			_minimon14easyIntervals.Add(1.5f);

			_minimon17easyIntervals = new List<float>();
			_minimon17easyIntervals.Add(3.86f);
			_minimon17easyIntervals.Add(3.22f);
			_minimon17easyIntervals.Add(2.57f);
			_minimon17easyIntervals.Add(1.93f);
			_minimon17easyIntervals.Add(1.98f);

			_minimon20easyIntervals = new List<float>();
			_minimon20easyIntervals.Add(3.96f);
			_minimon20easyIntervals.Add(3.3f);
			_minimon20easyIntervals.Add(2.64f);
			_minimon20easyIntervals.Add(1.54f);
			_minimon20easyIntervals.Add(1.58f);
		}

		private float interval
		{
			set
			{
				_instance._comboInterval = value;
			}
		}

		public CalvirixItem item
		{
			set
			{
				// The easy table and flag come from the item. _minimonCombo is cleared directly,
				// leaving the base table in place. _intervals stays null until this is set, so
				// SetCurrent needs it first.
				if (value.HasFlag(CalvirixItem.EasyCombo))
				{
					_intervals = _easyIntervals;
					_easyCombo = true;
				}
				else
				{
					_intervals = _normalIntervals;
					_easyCombo = false;
				}
				_minimonCombo = 0;
			}
		}

		public int minimon
		{
			get
			{
				return _minimonCombo;
			}
			set
			{
				// Only exact values 7, 10, 14, 17 and 20 switch tables, using the easy flag from
				// the last item assignment; any other value, including 0, keeps the current table.
				_minimonCombo = value;
				if (7 == _minimonCombo)
				{
					if (_easyCombo)
						_intervals = _minimon7easyIntervals;
					else
						_intervals = _minimon7Intervals;
				}
				else if (10 == _minimonCombo)
				{
					if (_easyCombo)
						_intervals = _minimon10easyIntervals;
					else
						_intervals = _minimon10Intervals;
				}
				else if (14 == _minimonCombo)
				{
					if (_easyCombo)
						_intervals = _minimon14easyIntervals;
					else
						_intervals = _minimon14Intervals;
				}
				else if (17 == _minimonCombo)
				{
					if (_easyCombo)
						_intervals = _minimon17easyIntervals;
					else
						_intervals = _minimon17Intervals;
				}
				else if (20 == _minimonCombo)
				{
					if (_easyCombo)
						_intervals = _minimon20easyIntervals;
					else
						_intervals = _minimon20Intervals;
				}
			}
		}

		public void SetCurrent(int chain)
		{
			// Example: a chain of 45 is below 70, so it uses index 2, which is 2 seconds on the
			// normal table.
			if (chain < 7)
			{
				interval = _intervals[0];
			}
			else if (chain < 30)
			{
				interval = _intervals[1];
			}
			else if (chain < 70)
			{
				interval = _intervals[2];
			}
			else if (chain < 100)
			{
				interval = _intervals[3];
			}
			else
			{
				interval = _intervals[4];
			}
		}
	}

	public void Reset()
	{
		// Goes through the combo setter, so counter must already be assigned. A value of 0 does
		// not touch accCombo, and maxCombo and accCombo are zeroed afterwards.
		combo = 0;
		multiplier = 1f;
		hypers = 0;
		missionHypers = 0;
		missionCandy = 0;
		hyperBreaks = 0;
		breaks = 0;
		level = 1;
		comboScore = 0;
		maxCombo = 0;
		accCombo = 0;
		_score = 0;
		_treasures = 0;
		_scoreText.Text = "0";
		_feverEnabled = false;
		// New seven-entry zeroed lists for each play, so nothing carries over from the last
		// result.
		_blockCounts = new List<ushort>(new ushort[7]);
		_hyperBlockCounts = new List<ushort>(new ushort[7]);
		_feverModeCount = 0;
		_feverModeScore = 0;
		_feverModeBlockCounts = new List<ushort>(new ushort[7]);
		_feverModeHyperCount = 0;
		_feverModeAccCombo = 0;
		_lastMode = false;
		_lastModeUse = false;
		_lastModeScore = 0;
		_lastModeBlockCounts = new List<ushort>(new ushort[7]);
		_lastModeHyperCount = 0;
		_lastModeAccCombo = 0;
		bingoTickets = 0;
		leagueTickets = 0;
		eventBlocks = 0;
		_fever.Miss();
		// Item first selects the normal table, then minimon 0 keeps it.
		_chainJudge.item = CalvirixItem.None;
		_chainJudge.minimon = 0;
		minimonCombo = 0;
		BonusScores.InitBonusScores();
		hyperBonusScore = 1f;
		// Through the setter, so _basicScore returns to 250.
		basicBonusScore = 1f;
		minimonLastMake = 0;
		minimonStartScore = 0;
		minimonPlusTime = 0f;
		minimonComboShield = 0;
		StartFever = false;
		minimonEasyCombo = 0;
		_scoreEventPer = 0;
		_gameItemBonusPer = 0;
		_rareItemBonusPer = 0;
		_lvBonusPer = 0;
		_bonusChanceRareItemPrice = 0;
		_bonusChanceRareItemOnSale = false;
		_useBonusChanceRareItem = false;
		LockComboCharge = false;
	}

	public void AcquireTreasure()
	{
		_treasures = treasures + 1;
	}

	public void AcquireBell()
	{
		bingoTickets = bingoTickets + 1;
	}

	public void AcquireLeagueTickets()
	{
		leagueTickets = leagueTickets + 1;
	}

	public void AcquireEventBlock()
	{
		eventBlocks = eventBlocks + 1;
	}

	public void OnItemNotified(CalvirixItem item)
	{
		_chainJudge.item = item;
	}

	/// <summary>
	/// The running total in ChainJudge switches tables only when it lands exactly on one of its
	/// thresholds. Example: +7 switches, and a further +3 reaching 10 switches again.
	/// </summary>
	public void MinimonEasyCombo(int plusPercent)
	{
		minimonEasyCombo += plusPercent;
		_chainJudge.minimon += plusPercent;
	}

	/// <summary>
	/// Static, so every scoreboard shares it; the basicBonusScore setter is the only place that
	/// changes it here.
	/// </summary>
	static int _basicScore = 250;

	public static int BASIC3POINT = 250;

	/// <summary>
	/// A merged sequence scores 900 whatever its size. Otherwise 3 jewels give _basicScore, 4 give
	/// 500 and 5 or more give 700. Fewer than 3 logs an error and scores 0.
	/// </summary>
	protected static int SeedPoint(Sequence seq)
	{
		if (seq.merged)
		{
			return 900;
		}

		if (seq.Count == 3)
		{
			return _basicScore;
		}
		else if (seq.Count == 4)
		{
			return 500;
		}
		else if (seq.Count >= 5)
		{
			return 700;
		}

		Logger.LogError("do not make this case. : " + seq.Count);
		return 0;
	}

	static ChainJudge _chainJudge = new ChainJudge();

	/// <summary>
	/// Raises the popup 44 units and moves it 100 along negative z. With a bonus category it shows
	/// the percent added instead of points.
	/// </summary>
	protected static void ShowNormalScore(Vector3 pos, int point, Jewel.Category percentCategory)
	{
		pos.y += 44;
		pos.z -= 100;
		if (percentCategory != Jewel.Category.None)
		{
			SpriteText percentText = (SpriteText)Jewel.minimonfly.Acquire(0);
			percentText.transform.position = pos;

			float percent = 0;
			// Hyper3 marks the hyper bonus. Example: a bonus of 1.25 gives 0.25, so the text reads
			// "+25%".
			if (percentCategory == Jewel.Category.Hyper3) {
				percent += (_instance.hyperBonusScore - 1);
			} else if (_instance.BonusScores.IsValidCategory(percentCategory)) {
				percent += (_instance.BonusScores[percentCategory] - 1);
			}
			percent = Mathf.Round(percent * 100);
			percentText.Text = "+" + percent.ToString("0") + "%";

			// Fades from opaque to transparent and returns the text to its pool when done.
			FadeText.Do(
				percentText,
				EZAnimation.ANIM_MODE.FromTo,
				new Color(1f, 1f, 1f, 1f),
				new Color(1f, 1f, 1f, 0f),
				EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.Linear),
				1.0f,
				0.3f,
				null,
				anim => Jewel.minimonfly.Release(percentText));
		}
		else
		{
			SpriteText text = (SpriteText)Jewel.hyperEffects.Acquire(4);
			text.transform.position = pos;
			text.Text = point.ToString();

			FadeText.Do(
				text,
				EZAnimation.ANIM_MODE.FromTo,
				new Color(1f, 1f, 1f, 1f),
				new Color(1f, 1f, 1f, 0f),
				EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.Linear),
				1.0f,
				0.3f,
				null,
				anim => Jewel.hyperEffects.Release(text));
		}
	}

	/// <summary>
	/// Ignores point and category. It plays animation 1 when the multiplier is exactly 3 and 0
	/// otherwise, deferring to play-on-start if the sprite has not started yet.
	/// </summary>
	protected static void ShowMultipleScore(Vector3 pos, int point, Jewel.Category percentCategory)
	{
		pos.y += 44;
		pos.z -= 100;
		PackedSprite sprite = (PackedSprite)Jewel.hyperEffects.Acquire(5);
		int anim = (_instance.multiplier == 3) ? 1 : 0;
		if (sprite.Started)
			sprite.PlayAnim(anim);
		else {
			sprite.playAnimOnStart = true;
			sprite.defaultAnim = anim;
		}
		sprite.transform.position = pos;
		FadeSprite.Do(
			sprite,
			EZAnimation.ANIM_MODE.FromTo,
			new Color(1f, 1f, 1f, 1f),
			new Color(1f, 1f, 1f, 0f),
			EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.Linear),
			1.0f,
			0.3f,
			null,
			anim2 => Jewel.hyperEffects.Release(sprite));
	}

	/// <summary>
	/// Static delegate assigned in Awake and swapped by the multiplier setter; calling ShowScore
	/// before any Awake invokes it while null.
	/// </summary>
	static private Action<Vector3, int, Jewel.Category> _showScore = null;
	public static void ShowScore(Vector3 pos, int point = 0, Jewel.Category percentCategory = Jewel.Category.None)
	{
		_showScore(pos, point, percentCategory);
	}

	private void ShowScore(ICollection<Jewel> seq, int point, Jewel.Category percentCategory)
	{
		// Sorts by row then column, keeps only the lowest-y row, and places the popup at its
		// middle jewel. Example: (2,5), (3,5), (4,5) and (3,6) keep the three at y=5, and the
		// middle one is (3,5).
		var col = new List<Jewel>(seq);
		col.Sort((Jewel lhs, Jewel rhs) =>
		{
			var result = lhs.y.CompareTo(rhs.y);
			return (result != 0) ? result : lhs.x.CompareTo(rhs.x);
		});
		
		if (0 == col.Count)
			return;

		var y = col.First().y;
		for (int i = 1; i < col.Count; ++i)
		{
			if (col[i].y != y)
			{
				col.RemoveRange(i, col.Count - i);
				break;
			}
		}
		
		var target = col[col.Count / 2];
		ShowScore(target.transform.position, point, percentCategory);
	}

	public void Record(Sequence seq)
	{
		// Timestamp runs first, so the combo is updated and its bonus recorded before the base
		// points.
		Timestamp(seq);
		counter.Record(seq);
		StageControl.instance.ProcessTicketInsertTask();
	}

	public void Record(int point)
	{
		// The multiplier is applied here, because TimeAttackCounter.Record(int) applies none.
		counter.Record(Mathf.FloorToInt(point * multiplier));
	}

	/// <summary>
	/// The multiplier, the category bonus and then the hyper bonus all stack; the hyper bonus is
	/// skipped for a block that is main in fever and takes over the popup. Example: 1000 × 1.2 =
	/// 1200, then × 1.5 = 1800, shown as the hyper percent.
	/// </summary>
	public void Hyper12Record(int point, Vector3 pos, Stage.Block block)
	{
		point = Mathf.FloorToInt(point * multiplier);
		Jewel.Category percentCategory = Jewel.Category.None;
		if (_instance.BonusScores.IsValidCategory(block.category) && _instance.BonusScores[block.category] > 1.0f) {
			point = Mathf.FloorToInt(point * _instance.BonusScores[block.category]);
			percentCategory = block.category;
		}
		if (!block.mainInFever && _instance.hyperBonusScore > 1.0f) {
			point = Mathf.FloorToInt(point * _instance.hyperBonusScore);
			percentCategory = Jewel.Category.Hyper3;
		}
		counter.Record(point);
		ShowScore(pos, point, percentCategory);
	}

	public void GainTime(int blocks)
	{
	}

	public void SetHitTime(float time, Vector3 pos)
	{
		float interval = time - _hitTime;

		// In the last three seconds only the try flag is raised; comboUnlimited is what the check
		// below reads.
		if (StageControl.instance.last3Sec) {
			tryComboUnlimited = true;
		}
		if (interval > _comboInterval && !comboUnlimited) {
			// The shield only applies to a running combo. It keeps and extends it with probability
			// minimonComboShield percent, so 30 keeps it on rolls 0 to 29.
			if (combo != 0 && minimonComboShield > 0 && UnityEngine.Random.Range(0, 100) < minimonComboShield) {
				Logger.Log("combo shield!!");
				combo++;
				StageControl.instance._brown.state = Brown.State.Combo;
				Speaker.instance.Play(SoundTags.ComboShield);

				UnityEngine.GameObject go = (UnityEngine.GameObject)_stage.hyperEffects.Acquire(7, 2);
				pos.z = pos.z - 10f;
				go.transform.position = pos;
			} else {
				combo = 0;
			}
		} else {
			// True when no combo is running. A new combo jumps straight to minimonCombo if that is
			// above 1, and records the starting score.
			if (combo + 1 == 1) {
				if (1 < minimonCombo) {
					combo = minimonCombo;
				} else {
					combo++;
				}
				_comboStarted = score;
			} else {
				combo++;
			}
			StageControl.instance._brown.state = Brown.State.Combo;
		}

		// The new combo length sets the window for the next hit, then the hit times shift.
		_chainJudge.SetCurrent(combo);
		_lastHitTime = _hitTime;
		_hitTime = time;
	}

	public float hitTime
	{
		get
		{
			return _hitTime;
		}
	}
	
	/// <summary>
	/// Returns the combo, or 0 when the jewel set is empty or the hit left no combo.
	/// </summary>
	private int Timestamp(ICollection<Jewel> jewels)
	{
		if(0 == jewels.Count)
			return 0;
		
		var target = jewels.ElementAt(jewels.Count / 2);
		SetHitTime(Time.time, target.transform.position);
		
		// The sound index is capped at Combo1 + 4.
		SoundTags tag = (SoundTags)((int)SoundTags.Combo1 + Mathf.Min(4, combo));
		Speaker.instance.Play(tag);

		if (0 < combo)
		{
			if (combo == 1)
			{
				_comboStarted = score;
			}
			else
			{
				comboScore = Mathf.Max(comboScore, score - _comboStarted);
			}
		}
		else
		{
			return 0;
		}

		float k;
		if (combo <= 10) {
			k = 25f;
		} else if (combo <= 30) {
			k = 12f;
		} else if (combo <= 50) {
			k = 7.4f;
		} else if (combo <= 70) {
			k = 6f;
		} else {
			k = 5.5f;
		}
		// This is (1 / log10(combo+1)) × k. Example: combo 9 gives log10 10 = 1, so a factor of 25
		// and 9 × 50 × 26 = 11700; combo 1 gives about 83.05, so 4202.
		float bonusFactor = 1f / Mathf.Log10(combo + 1)*k;
		int point = (int)(combo * 50 * (1.0f + bonusFactor));

		var item = jewels.First();
		// Only one bonus applies, in this order: the first jewel's category, then hyper if any
		// jewel is hyper, then basic for exactly 3 jewels.
		if (_instance.BonusScores.IsValidCategory(item.category) && _instance.BonusScores[item.category] > 1.0f) {
			point = Mathf.FloorToInt(point * _instance.BonusScores[item.category]);
		} else if (_instance.hyperBonusScore > 1.0f) {
			bool hasHyper = false;
			foreach (var jewel in jewels) {
				if (jewel.hyper) {
					hasHyper = true;
					break;
				}
			}
			if (hasHyper) {
				point = Mathf.FloorToInt(point * _instance.hyperBonusScore);
			}
		} else if (_instance.basicBonusScore > 1.0f) {
			if (jewels.Count == 3) {
				point = Mathf.FloorToInt(point * _instance.basicBonusScore);
			}
		}

		Record(point);
		return combo;
	}

	public void CandyCount()
	{
		++missionCandy;
	}

	public void HyperizeCountSetThree()
	{
		missionHypers = 3;
	}

	public void HyperizeCount()
	{
		++missionHypers;
	}

	public void Hyperize()
	{
		++hypers;
	}

	/// <summary>
	/// Counts hyper breaks only during fever or last mode.
	/// </summary>
	public void BreakHyper()
	{
		if (feverEnabled) {
			++_feverModeHyperCount;
		}
		if (lastMode) {
			++_lastModeHyperCount;
		}
	}

	public void AddHyperBlockCount(Jewel.Category category)
	{
		// Categories outside 0..6 are ignored.
		if ((int)category > -1 && (int)category < 7) {
			_hyperBlockCounts[(int)category] = (ushort)(_hyperBlockCounts[(int)category] + 1);
		}
	}

	public void CountBlock(Jewel.Category category)
	{
		if ((int)category > -1 && (int)category < 7) {
			_blockCounts[(int)category] = (ushort)(_blockCounts[(int)category] + 1);
			if (feverEnabled) {
				_feverModeBlockCounts[(int)category] = (ushort)(_feverModeBlockCounts[(int)category] + 1);
			}
			if (lastMode) {
				_lastModeBlockCounts[(int)category] = (ushort)(_lastModeBlockCounts[(int)category] + 1);
			}
		}
	}
	
	public void AddBasicBonus(float x) {
		basicBonusScore += x;
	}
	
	public void AddHyperBonus(float x) {
		hyperBonusScore += x;
	}

	public void AddBonusScore(Jewel.Category category, float x) {
		BonusScores[category] += x;
	}

	public void Multiply(int x, float duration=10.0f)
	{
		// A positive duration arms timer 2 to restore 1 later. Zero or less keeps the multiplier
		// until it is changed again.
		if (0f < duration) {
			_stage.controls.SetTimer(2, duration,
			                         (k) => {
				multiplier = 1;
			});
		}
		multiplier = x;
	}

	public void SendResult()
	{
		// Ending the pause first adds its final seconds, so SaveResult records the full pause
		// time.
		instance.comboUnlimited = false;
		instance.tryComboUnlimited = false;
		instance.pausedInGame = false;

		counter.SaveResult();
		// Retries start after 1 second and repeat every 3 seconds; a running repeat is not
		// restarted.
		if (!this.IsInvoking(_SendResult))
			this.InvokeRepeating(_SendResult, 1.0f, 3);
	}

	private void _SendResult()
	{
		// When disconnected with no lobby object, retrying stops; otherwise a reconnect prompt
		// appears unless one is already waiting. counter.SendResult still runs and skips while a
		// copy is queued.
		if (caramel.HasFlavor("Disconnected.Lobby"))
		{
			if (!LpLobbyControl.instance)
			{
				this.CancelInvoke(_SendResult);
				return;
			}
			else if (!CaramelBehaviour.waiting)
			{
				CaramelBehaviour.ShowRetryConnectQuestion();
			}
		}
		counter.SendResult();
	}

	public void OnResultArrived()
	{
		// The lobby acknowledged the result, so both saved copies are deleted and retries end.
		DeleteResult(LASTRESULT);
		DeleteResult(LEAGUERESULT);
		this.CancelInvoke(_SendResult);
	}

	Obstacle		_obstacle		= Obstacle.None;

	float			_blindTimeout	= 0;

	public Obstacle obstacle
	{
		get
		{
			return _obstacle;
		}
	}

	public void Lock(int count)
	{
		_stage.Lock(count);
		_obstacle |= Obstacle.Lock;
	}

	public void Blind(float duration)
	{
		_stage.Blind();
		_obstacle |= Obstacle.Blind;
		// The timeout only extends. Each call starts another coroutine, and each of them waits
		// until the shared timeout has passed.
		_blindTimeout = Mathf.Max(_blindTimeout, Time.time + duration);
		EZAnimator.instance.StartCoroutine(_BlindTimer());
	}

	IEnumerator _BlindTimer()
	{
		while(_blindTimeout > Time.time)
		{
			float duration = _blindTimeout - Time.time;
			yield return new WaitForSeconds(duration);
		}

		_stage.Unblind();
		Clear(Obstacle.Blind);
	}

	public void Clear(Obstacle flags)
	{
		// Clears only the given flags.
		_obstacle &= ~flags;
	}

	/// <summary>
	/// Outgoing lobby messages. Relay appends, Update sends from the head in order, and HasMessage
	/// checks it for duplicates.
	/// </summary>
	LinkedList<IMessage> _lobbyPackets = new LinkedList<IMessage>();

	public void ClearPendingPackets()
	{
		_lobbyPackets.Clear();
	}

	private LinkedList<IMessage> pendingPackets
	{
		get
		{
			return _lobbyPackets;
		}
	}

	public bool HasMessage(Type type)
	{
		foreach (var p in pendingPackets)
		{
			// Also matches subclasses of the given type.
			if (type.IsInstanceOfType(p))
				return true;
		}
		return false;
	}

	void OnDisable()
	{
		_lobbyPackets.Clear();
	}

	public void Relay(params IMessage[] msgs)
	{
		foreach (var msg in msgs)
		{
			_lobbyPackets.AddLast(msg);
		}
	}

	public void SetTimer(int key, float duration, Action<int> action)
	{
		_stage.controls.SetTimer(key, duration, action);
	}

	void Update()
	{
		if (!caramel._controller)
			return;

		// A message is removed only after relaying it leaves noError set. After an error it stays
		// at the head and is retried on the next frame. Sending stops while no lobby is joined.
		while (_lobbyPackets.Count > 0)
		{
			if (caramel.joinedLobby == null)
				break;
			
			var joinedLobby = CaramelBehaviour.controller;
			joinedLobby.XLobbyRelay(_lobbyPackets.First.Value);
			
			if (!caramel.noError)
				break;
			
			_lobbyPackets.RemoveFirst();
		}
	}

	public void ProcessCalcEventBlockCount()
	{
		// Only for collection type 1 does the candy count replace eventBlocks; other types keep
		// the AcquireEventBlock count.
		if (LpLobbyControl.instance.openedBlockCollectionType == 1)
		{
			eventBlocks = missionCandy;
		}
	}
}
