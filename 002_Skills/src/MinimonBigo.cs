/*
 * Drives a 5x5 bingo board screen from server messages. InitBingoEvent and BingoReset fill the
 * board through InitBingoPan, which maps flat cell indexes onto the grid and toggles
 * completed-line markers. A draw click sends a request and locks the buttons; GotchBingo stores
 * the reply in the _temp fields and opens the result popup. ShowAction and then AfterShowAction
 * use those fields to open the drawn cell, redraw the board and show completed lines, ending with
 * a reward dialog or an unlock. Button unlocks go through a delayed Invoke, with a five-second
 * fallback if no reply comes.
 */
using UnityEngine;
using System.Collections.Generic;

public class MinimonBigo : CaramelBehaviour {

	/// <summary>
	/// Seconds the buttons stay locked while awaiting a reply before _ResetOpenButtonState
	/// re-enables them anyway.
	/// </summary>
	private const float WAIT_FOR_RESPONSE 		= 5.0f;

	int _ticketCount;
	public SpriteText _eventDay = null;
	public SpriteText _ownTickets = null;

	public SpriteText _bingoLines = null;

	public BingoPan[] _bingo_0;
	public BingoPan[] _bingo_1;
	public BingoPan[] _bingo_2;
	public BingoPan[] _bingo_3;
	public BingoPan[] _bingo_4;
	/// <summary>
	/// Grid built in Start from the five inspector rows and indexed [row][col].
	/// </summary>
	private BingoPan[][] _bingoPans;
	public PackedSprite _newOneEffect;

	public GameObject[] horizontalBingo;
	public GameObject[] verticalBingo;
	public GameObject[] diagonalBingo;

	public UIButton[] _buttons;

	public BingoResult _resultPopup;

	/// <summary>
	/// Set in Awake, so the most recently awakened instance is the one referenced.
	/// </summary>
	public static MinimonBigo instance { get; private set; }

	private string _rewardURL = string.Empty;

	private int _bingoCount;

	/// <summary>
	/// The setter also rewrites the ticket label, so _ownTickets must be assigned before any
	/// message sets the count.
	/// </summary>
	public int ticketCount {
		get {
			return _ticketCount;
		}
		set {
			_ticketCount = value;
			_ownTickets.Text = _ticketCount.ToString();
		}
	}

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// Cancelling first means at most one unlock is pending; each lock restarts the five-second
	/// fallback.
	/// </summary>
	void LockOpenButton()
	{
		for (int i = 0; i < _buttons.Length; ++i)
			_buttons[i].controlIsEnabled = false;
				
		if(IsInvoking("_ResetOpenButtonState"))
			CancelInvoke("_ResetOpenButtonState");

		Invoke("_ResetOpenButtonState", WAIT_FOR_RESPONSE);
	}

	/// <summary>
	/// The first button's state stands for all of them; if it is already enabled, nothing is done.
	/// Otherwise any pending fallback is replaced by a 0.1-second unlock.
	/// </summary>
	public void UnlockOpenButton() {
		if(_buttons[0].controlIsEnabled)
			return;
		
		if(IsInvoking("_ResetOpenButtonState"))
			CancelInvoke("_ResetOpenButtonState");
		
		Invoke("_ResetOpenButtonState", 0.1f);
	}

	void _ResetOpenButtonState()
	{
		for (int i = 0; i < _buttons.Length; ++i)
			_buttons[i].controlIsEnabled = true;
	}

	/// <summary>
	/// Copies rows so _bingoPans[r][c] is _bingo_r[c]; each row array needs at least five entries,
	/// and this must run before InitBingoPan.
	/// </summary>
	void Start()
	{
		_bingoPans = new BingoPan[5][];
		for (int i = 0; i < 5; ++i)
			_bingoPans[i] = new BingoPan[5];

		for (int i = 0; i < 5; ++i)
		{
			_bingoPans[0][i] = _bingo_0[i];
			_bingoPans[1][i] = _bingo_1[i];
			_bingoPans[2][i] = _bingo_2[i];
			_bingoPans[3][i] = _bingo_3[i];
			_bingoPans[4][i] = _bingo_4[i];
		}
	}

	/// <summary>
	/// Cell i goes to row i / 5, column i % 5; for example i = 13 gives row 2, column 3. An owned
	/// value of 0 draws a shadow, and any other value draws the active minimon. The horizontal,
	/// vertical and diagonal flags map by index onto the marker objects.
	/// </summary>
	public void InitBingoPan(XXP_TELRERO_V29_9_BingoBoard board)
	{
		Logger.Log("board.petID.Count = " + board.petID.Count + ", board.owned.Count = " + board.owned.Count);

		_bingoLines.Text = board.completedLine.ToString();
		_bingoCount = board.completedLine;

		MinimonList current = MinimonList.None;
		int row, col;

		for (int i = 0; i < board.petID.Count; ++i)
		{
			current = (MinimonList)board.petID[i];
			row = i / 5;
			col = i % 5;

			if (board.owned[i] == 0)
				_bingoPans[row][col].SetShadowMinimon(current);
			else
				_bingoPans[row][col].SetActiveMinimon(current);
		}

		for (int i = 0; i < board.horizontal.Length; i++)
		{
			horizontalBingo[i].SetActive(board.horizontal[i]);
		}

		for (int i = 0; i < board.vertical.Length; i++)
		{
			verticalBingo[i].SetActive(board.vertical[i]);
		}

		for (int i = 0; i < board.diagonal.Length; i++)
		{
			diagonalBingo[i].SetActive(board.diagonal[i]);
		}

	}

	public void BingoReset(XXP_LINEPANGPANG_V29_9_ResetBingoToC msg)
	{
		Logger.Log("BingoReset");

		InitBingoPan(msg.bingoBoard);
	}

	public void InitBingoEvent(XXP_LINEPANGPANG_V29_9_BingoEventMainToC msg) 
	{
		Logger.Log("InitBingoEvent");

		_rewardURL = msg.url;
		_eventDay.Text = string.Format("{0:D2}/{1:D2} ~ {2:D2}/{3:D2}", msg.startMon, msg.startDay, msg.endMon, msg.endDay);
		ticketCount = (int)msg.ticketCount;

		InitBingoPan(msg.bingoBoard);
	}
	
	/// <summary>
	/// Result of the last draw, held from GotchBingo until the two show-action steps.
	/// </summary>
	private XXP_TELRERO_V29_9_BingoBoard _tempSave;
	/// <summary>
	/// A value of -1 means no pending cell, so ShowAction just clears state and unlocks.
	/// </summary>
	private int _tempResultIndex = -1;
	private bool _tempIsRewared = false;
	private bool _tempIsNewPetID = false;

	/// <summary>
	/// The board is stored rather than drawn here; it is redrawn only in AfterShowAction, and only
	/// for a new pet. The popup is reparented under this object at z -50.
	/// </summary>
	public void GotchBingo(XXP_TELRERO_V41_0_GotchBingoPetToC msg) {
		Logger.Log("GotchBingo");

		ticketCount = (int)msg.ticketCount;

		/* Hacthing sound */
		Speaker.instance.Play(SoundTags.HatchEggResult);

		_tempSave = msg.bingoBoard;
		_tempResultIndex = msg.resultIndex;
		_tempIsRewared = msg.isRewared;
		_tempIsNewPetID = msg.isNewPetID;

		if (null != _resultPopup)
		{
			_resultPopup.gameObject.SetActive(true);
			_resultPopup.transform.parent = transform;
			_resultPopup.transform.localPosition = new Vector3(0, 0, -50.0f);

			_resultPopup.SetMinimonResult(msg.resultPetID, msg.isNewPetID, _tempResultIndex);
		}
	}

	private void ResetTemp()
	{
		_tempSave = null;
		_tempResultIndex = -1;
		_tempIsRewared = false;				
		_tempIsNewPetID = false;
	}

	/// <summary>
	/// If this object is inactive, it returns without unlocking, so the buttons wait for the
	/// fallback timer.
	/// </summary>
	public void ShowAction()
	{
		if (false == this.gameObject.activeSelf)
			return;

		if (_tempResultIndex != -1)
		{
			int row = (int)(_tempResultIndex / 5);
			int col = (int)(_tempResultIndex % 5);
			
			_bingoPans[row][col].OpenBingo();
			Speaker.instance.Play(SoundTags.StarPointPopup);
		}
		else
		{
			ResetTemp();
			UnlockOpenButton();
		}
	}

	/// <summary>
	/// For a pet that is not new, it only unlocks. Otherwise it redraws from the saved board and
	/// gathers every completed line passing through the drawn cell; the HashSet makes a cell shared
	/// by two lines show once. For example, index 12 (row 2, column 2) lies on both diagonals.
	/// </summary>
	public void AfterShowAction()
	{
		if (false == this.gameObject.activeSelf)
			return;

		if (false == _tempIsNewPetID)
		{
			UnlockOpenButton();
			return;
		}

		InitBingoPan(_tempSave);

		HashSet<BingoPan> openPans = new HashSet<BingoPan>();
		
		openPans.Clear();
		
		int row = (int)(_tempResultIndex / 5);
		int col = (int)(_tempResultIndex % 5);

		if (_tempSave.horizontal[row])
		{
			for (int i = 0; i < 5; ++i)
			{
				openPans.Add(_bingoPans[row][i]);
			}
		}
		
		if (_tempSave.vertical[col])
		{
			for (int i = 0; i < 5; ++i)
			{
				openPans.Add(_bingoPans[i][col]);
			}
		}
		
		// The main diagonal holds the cells where row equals column.
		if (_tempSave.diagonal[0] && row == col)
		{
			for (int i = 0; i < 5; ++i)
			{
				openPans.Add(_bingoPans[i][i]);
			}
		}
		
		// The anti-diagonal holds the cells where row + column is 4, such as (1, 3).
		if (_tempSave.diagonal[1] && row + col == 4)
		{
			for (int i = 0; i < 5; ++i)
			{
				openPans.Add(_bingoPans[i][4 - i]);
			}
		}

		if (openPans.Count > 0)
		{
			Speaker.instance.Play(SoundTags.TreasureResult);
			
			foreach (var item in openPans)
			{
				item.ShowFragment();
			}
		}
		
		// The reward dialog follows 1.5 seconds later, and PopupResult unlocks the buttons.
		if (_tempIsRewared)
		{
			Invoke("PopupResult", 1.5f);
		}
		else
		{
			UnlockOpenButton();
		}
	}

	/// <summary>
	/// Uses _bingoCount from the last InitBingoPan; when it equals 12, confirming the dialog leads
	/// on to the reset prompt.
	/// </summary>
	void PopupResult()
	{
		UnlockOpenButton();

		ShowOkayDialog(string.Format(StringValues.BingoLineReward, _bingoCount), 
		               delegate {
			if (_bingoCount == 12)
				OnResetButtonClicked();
		}, null
		);
	}

	/// <summary>
	/// On confirm, it reconnects if the lobby is flagged as disconnected, or else sends the reset
	/// request; the board is redrawn when BingoReset receives the reply.
	/// </summary>
	void OnResetButtonClicked()
	{
		Logger.Log("OnResetButtonClicked");

		Speaker.instance.Play(SoundTags.Button);

		_newOneEffect.gameObject.SetActive(false);

		ShowOkayDialog(StringValues.MinimonBingoRefreshQuestion, 
		               delegate {
			if(caramel.HasFlavor("Disconnected.Lobby"))
			{
				CaramelBehaviour.RetryConnect();
			}
			else
			{
				LobbyRelay(
					MakeMessage(typeof(XXP_LINEPANGPANG_V29_9_ResetBingoToS), 
				            "userNo", (long)caramel.user._number));
			}
		}, null);
	}

	/// <summary>
	/// The ticket check uses the last count from the server. The lock follows the send only, so the
	/// reconnect path leaves the buttons enabled; with no tickets, the treasure box is offered.
	/// </summary>
	void OnDrawBingoButtonClicked()
	{
		Logger.Log("OnDrawBingoButtonClicked");

		Speaker.instance.Play(SoundTags.Button);

		if (ticketCount > 0)
		{
			if(caramel.HasFlavor("Disconnected.Lobby"))
			{
				CaramelBehaviour.RetryConnect();
			}
			else
			{
				LobbyRelay(
					MakeMessage(typeof(XXP_TELRERO_V41_0_GotchBingoPetToS), 
				            "userNo", (long)caramel.user._number));
				
				LockOpenButton();
			}
		}
		else
			ShowOkayDialog(StringValues.TicketNotEnough, () => { LpLobbyControl.instance.RequestTreasureBox(); }, null);
	}

	void OnTicketPlusButtonClicked()
	{
		Logger.Log("OnTicketPlusButtonClicked");

		Speaker.instance.Play(SoundTags.Button);

		if(caramel.HasFlavor("Disconnected.Lobby")) {
			CaramelBehaviour.RetryConnect();
		}
		else {
			// The PlayerPrefs key makes the gem warning show once per device; later clicks go
			// straight to the treasure box.
			if (PlayerPrefs.HasKey("BingoTicketAlert") == false)
			{
				PlayerPrefs.SetInt("BingoTicketAlert", (int)(1));
				ShowOkayDialog(StringValues.TicketGemAllert, () => { LpLobbyControl.instance.RequestTreasureBox(); });
				PlayerPrefs.Save();
			}
			else
			{
				LpLobbyControl.instance.RequestTreasureBox();
			}
		}
	}

	void OnInfoButtonClicked()
	{
		Logger.Log("OnInfoButtonClicked");

		Speaker.instance.Play(SoundTags.Button);

		// _rewardURL stays empty until InitBingoEvent, so the button does nothing before then.
		if (_rewardURL == string.Empty)
			return;

		LpLobbyControl.instance.ShowNoticeUrlPopup(_rewardURL);
	}

	void OnCloseButtonClicked()
	{
		Logger.Log("OnCloseButtonClicked");

		_newOneEffect.gameObject.SetActive(false);

		LpLobbyControl.instance.OnCloseCommonLobbyState();
	}

	/// <summary>
	/// Opens row 3, column 3 (flat index 18) directly.
	/// </summary>
	void testBingo()
	{
		Logger.Log("testBingo");

		_bingoPans[3][3].OpenBingo();
	}
}
