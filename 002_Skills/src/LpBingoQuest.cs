/*
 * Runs the panel for a 5×5 bingo quest event. InitBingoQuest loads the board and state from a
 * server message. Clicks on units and buttons open confirm popups that send requests, and the
 * OnSuccess* methods apply the replies. m_eCurrBingoState decides which unit buttons are enabled,
 * and m_nCurrPetNo holds the pet number of the selected quest. A pet number maps to a cell through
 * its index in m_nPetNoList: row = index / 5, column = index % 5. Completion replies are stored in
 * the m_nCompleted* fields and m_eCurrSuccessType, and AfterShowAction later plays and clears
 * them.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using XDR;

public class LpBingoQuest : CaramelBehaviour
{
	//=====================================================================================
	//	CONST variable
	//=====================================================================================
	//--------------------------------------
	//	private
	//--------------------------------------
	private const float WAIT_FOR_RESPONSE = 		5.0f;

	/// <summary>
	/// Board size used to allocate m_kcBingoUnitArray and to turn a list index into a row and
	/// column; both are 5.
	/// </summary>
	private const int BINGO_ROW_COUNT =				5;
	private const int BINGO_COLUMN_COUNT =			5;

	private const int EMPTY_QUEST =					0;
	/// <summary>
	/// Progress value shown when a quest has just been selected or reset.
	/// </summary>
	private const int NEW_QUEST_CURR_POINT =		0;


	//=====================================================================================
	//	ENUM declare
	//=====================================================================================
	//--------------------------------------
	//	private
	//--------------------------------------
	private enum ELpBingoDiagonalType
	{
		NONE = -1,

		LEFT_UPPER = 0,
		RIGHT_UPPER
	}

	/// <summary>
	/// Panel mode. EMPTY_QUEST lets the player pick a cell, PROGRESS_QUEST has a selected quest,
	/// and COMPLETE_BINGO means m_nBingoCount has reached m_nBingoMaxLine.
	/// </summary>
	private enum ELpBingoState
	{
		NONE = -1,

		EMPTY_QUEST = 0,
		PROGRESS_QUEST,
		COMPLETE_BINGO,

		COUNT
	}

	/// <summary>
	/// Set by the completion callbacks, then read and reset to NONE by AfterShowAction. The BINGO
	/// variants mean at least one new line was made.
	/// </summary>
	private enum ELpBingoSuccessType
	{
		NONE = -1,

		UNIT = 0,
		BINGO,

		UNIT_IMMEDIATE,
		BINGO_IMMEDITATE,

		COUNT
	}


	//=====================================================================================
	//	public variables
	//=====================================================================================
	//--------------------------------------
	//	public
	//--------------------------------------
	public SpriteText				_EventDayText;
	[SerializeField]
	private GlobalText				_BingoQuestDesc;
	public SpriteText				_BingoCountText;

	/// <summary>
	/// Start reads five rows from this array and five units from each row through GetUnit.
	/// </summary>
	public LpBingoRow[]				_BingoRowArray = null;

	/// <summary>
	/// Indexed by row, like the horizontal flags of the board.
	/// </summary>
	public GameObject[]				_HorizontalBingoLine;
	/// <summary>
	/// Indexed by column.
	/// </summary>
	public GameObject[]				_VerticalBingoLine;
	/// <summary>
	/// Indexed by ELpBingoDiagonalType.
	/// </summary>
	public GameObject[]				_DiagonalBingoLine;

	/// <summary>
	/// LockButton and UnlockButton toggle these. UnlockButton checks only element 0 to decide
	/// whether the panel is locked.
	/// </summary>
	public UIButton[]				_ButtonArray;

	public GameObject				_SelectQuestNoticeWindow;
	public GameObject				_SelectQuestInfoWindow;
	[SerializeField]
	private GlobalText				_SelectQuestNoticeText;

	[SerializeField]
	private GlobalText				_QuestDescription;
	[SerializeField]
	private UIProgressBar			_QuestProgressBar;
	[SerializeField]
	private SpriteText				_QuestProgressText;
	[SerializeField]
	private SpriteText				_QuestProgressShadowText;

	[SerializeField]
	private SpriteText				_CompleteNowCashText;
    [SerializeField]
    private GameObject              _ResetBoardObject = null;
	[SerializeField]
	private SpriteText				_ResetKeyCount = null;

	[SerializeField]
	private PackedSprite			_NewOneEffect;
	/// <summary>
	/// Moved onto the selected unit by SetActiveSelectionMark.
	/// </summary>
	public GameObject				_SelectionMark;


	//=====================================================================================
	//	PUBLIC member fields
	//=====================================================================================
	public PackedSprite				pNewOneEffect						{ get { return _NewOneEffect; } }

	//--------------------------------------
	//	public
	//--------------------------------------
	public static LpBingoQuest		Instance							{ get; private set; }


	//=====================================================================================
	//	private variables
	//=====================================================================================
	//--------------------------------------
	//	private
	//--------------------------------------
	private LpBingoQuestUnit[][]	m_kcBingoUnitArray =				null;

	/// <summary>
	/// Number of completed lines. Stays -1 until a board is loaded.
	/// </summary>
	private int						m_nBingoCount = -1;
	private uint					m_nCurrPetNo =						0;
	/// <summary>
	/// Pet numbers in board order. The index of a pet number here gives its cell.
	/// </summary>
	private List<uint>				m_nPetNoList =						null;

	private ELpBingoState			m_eCurrBingoState =					ELpBingoState.NONE;
    private ELpBingoSuccessType     m_eCurrSuccessType =                ELpBingoSuccessType.NONE;

	/// <summary>
	/// Pet number of a quest whose completion has not yet been shown. 0 means none is pending.
	/// </summary>
	private uint					m_nCompletedPetNo =					0;
	/// <summary>
	/// Line flags from a completion reply, kept until ShowFinishBingoUnitEffect uses them and sets
	/// them back to null.
	/// </summary>
	private bool[]					m_bCompletedHorizontalBingoArray =	null;
	private bool[]					m_bCompletedVerticalBingoArray =	null;
	private bool[]					m_bCompletedDiagonalBingoArray =	null;
	private string					m_strCompletedMissionTitle =		null;
	private uint					m_nCompledtedMissionGoalPoint =		0;

    private int                     m_nResetTreasureKeyCount =          -1;
	private uint					m_nImmediateCompleteCash =			0;
	private uint					m_nCancelMissionCoin =				0;
	private string					m_strRewardURL =					null;
	/// <summary>
	/// Line count at which the board counts as complete. The count text and the popup count are
	/// capped at this value.
	/// </summary>
	private int						m_nBingoMaxLine =					-1;


	//=====================================================================================
	//	MonoBehaviour override
	//=====================================================================================
	//--------------------------------------
	//	private
	//--------------------------------------
	private void Awake()
	{
		// Set in Awake, so code running in Start or later can reach the panel through Instance.
		Instance = this;

		if (m_nPetNoList == null)
		{
			// Created here so GetPetIndex has a list to search before any board arrives.
			m_nPetNoList = new List<uint>();
		}
	}

	private void Start()
	{
		if (m_kcBingoUnitArray == null)
		{
			// Only the outer array is kept if it already exists; the row arrays are rebuilt every
			// time Start runs.
			m_kcBingoUnitArray = new LpBingoQuestUnit[BINGO_ROW_COUNT][];
		}
		
		for (int i = 0; i < BINGO_ROW_COUNT; ++i)
		{
			m_kcBingoUnitArray[i] = new LpBingoQuestUnit[BINGO_COLUMN_COUNT];
		}

		for (int i = 0; i < BINGO_ROW_COUNT; ++i)
		{
			for (int j = 0; j < BINGO_COLUMN_COUNT; ++j)
			{
				LpBingoRow kcRow = _BingoRowArray[i];
				m_kcBingoUnitArray[i][j] = kcRow.GetUnit(j);
			}
		}

		if (null != _BingoQuestDesc)
		{
			_BingoQuestDesc.Text = Bootstrap.instance.GetUIText(ELpUITextGuid.TEXT_BINGOQUEST_DESC_01);
		}
	}

	private void OnDisable()
	{
	}

	//=====================================================================================
	//	public method
	//=====================================================================================
	//--------------------------------------
	//	Network Relative
	//--------------------------------------
	public void InitBingoQuest(XXP_LINEPANGPANG_V43_0_BingoQuestEventMainToC a_kcMessage)
	{
		byte nStartMon =							a_kcMessage.startMon;
		byte nStartDay =							a_kcMessage.startDay;
		byte nEndMon =								a_kcMessage.endMon;
		byte nEndDay =								a_kcMessage.endDay;
		if (null != _EventDayText)
		{
			// Zero-padded month/day range: for example, month 3 day 7 to month 4 day 12 gives
			// "03/07 ~ 04/12".
			_EventDayText.Text =					string.Format("{0:D2}/{1:D2} ~ {2:D2}/{3:D2}", nStartMon, nStartDay, nEndMon, nEndDay);
		}

		m_nCurrPetNo =								a_kcMessage.petNo;
		string strMissionTitle =					a_kcMessage.missionTitle;
		uint nCurPoint =							a_kcMessage.curPoint;
		uint nGoalPoint =							a_kcMessage.goalPoint;
		m_nImmediateCompleteCash =					a_kcMessage.immediateCommitCash;
		m_nCancelMissionCoin =						a_kcMessage.cancelMissionCoin;
        m_nResetTreasureKeyCount =                  a_kcMessage.resetTreasureKey;
		m_strRewardURL =							a_kcMessage.url;
		// Set before InitBignoBoard so that SetBingoCountText caps the count against the new
		// maximum.
		m_nBingoMaxLine =							a_kcMessage.maxLine;
		XXP_LINEPANGPANG_V43_0_BingoBoard kcBoard =	a_kcMessage.bingoBoard;
		// Must run before the branches below: it sets m_nBingoCount and the unit states that they
		// test and change.
		InitBignoBoard(kcBoard);

        if (null != _ResetKeyCount)
        {
            _ResetKeyCount.Text =                   m_nResetTreasureKeyCount.ToString();
        }

		// A nonzero value means OnSuccessCompleteQuest stored a finished quest that has not yet
		// been shown.
		bool bIsPrintingCompleteMsg =				(m_nCompletedPetNo != 0);
		if (bIsPrintingCompleteMsg == true)
		{
			// Current and goal are both the goal point, so the bar shows full for the finished
			// mission.
			ActiveQuestInfoWindow(m_strCompletedMissionTitle, m_nCompledtedMissionGoalPoint, m_nCompledtedMissionGoalPoint);

			// Only the title and goal are cleared here. m_nCompletedPetNo stays set for
			// AfterShowAction.
			m_strCompletedMissionTitle =			null;
			m_nCompledtedMissionGoalPoint =			0;

			// For example, with maxLine 3 and three completed lines the board becomes
			// COMPLETE_BINGO; with two it returns to EMPTY_QUEST so a new cell can be picked.
			if (m_nBingoMaxLine <= m_nBingoCount)
			{
				SetBingoState(ELpBingoState.COMPLETE_BINGO);
			}
			else
			{
				SetBingoState(ELpBingoState.EMPTY_QUEST);
			}
			// COMPLETE also sets m_nCurrPetNo back to 0.
			SetUnitState(m_nCompletedPetNo, ELpBingoQuestUnitState.COMPLETE);
		}
		else if (m_nBingoMaxLine <= m_nBingoCount)
		{
            // The board is already full and no completion is pending, so the reset panel and the
            // reset-key notice are shown instead of a mission.
            _ResetBoardObject.SetActive(true);
			ActiveQuestNoticeWindow(ELpUITextGuid.TEXT_BINGOQUEST_QUEST_DESC_02, m_nResetTreasureKeyCount);
			SetBingoState(ELpBingoState.COMPLETE_BINGO);
		}
		else
		{
			_ResetBoardObject.SetActive(false);
			ActiveQuestInfoWindow(strMissionTitle, nCurPoint, nGoalPoint);

			// A pet number of 0 means no quest is selected. In that case the state is left
			// unchanged and only an error is logged.
			if (m_nCurrPetNo != 0)
			{
				SetBingoState(ELpBingoState.PROGRESS_QUEST);
				SetUnitState(m_nCurrPetNo, ELpBingoQuestUnitState.SELECT);
			}
			else
			{
				Debug.LogError("LpBingoQuest::InitBingoQuest() Not Exist Quest!!!");
			}
		}
	}

	public void OnSuccessResetBingoQuest(	XXP_LINEPANGPANG_V43_0_BingoBoard kcBoard,
											uint nPetNo,
											string strMissionTitle,
											uint nGoalPoint)
	{
		// UnlockButton re-enables the buttons after 0.1 s. ResetOpenButtonState then applies the
		// state set below, so all unit buttons stay disabled in PROGRESS_QUEST.
		UnlockButton();

		// Replaces the whole board before the new quest is marked, because SetUnitState looks up
		// the pet in the new list.
		InitBignoBoard(kcBoard);

		m_nCurrPetNo = nPetNo;

		SetBingoState(ELpBingoState.PROGRESS_QUEST);
		SetUnitState(m_nCurrPetNo, ELpBingoQuestUnitState.SELECT);

		ActiveQuestInfoWindow(strMissionTitle, NEW_QUEST_CURR_POINT, nGoalPoint);

		// Hidden because the new board has a quest in progress.
		_ResetBoardObject.SetActive(false);
	}

	public void OnSuccessSelectQuest(	uint nPetNo,
										string strMissionTitle,
										uint nGoalPoint)
	{
		// Same sequence as OnSuccessResetBingoQuest, without rebuilding the board.
		UnlockButton();

		m_nCurrPetNo = nPetNo;
		
		SetBingoState(ELpBingoState.PROGRESS_QUEST);
		SetUnitState(m_nCurrPetNo, ELpBingoQuestUnitState.SELECT);

		ActiveQuestInfoWindow(strMissionTitle, NEW_QUEST_CURR_POINT, nGoalPoint);
	}

	public void OnSuccessAutoSelectQuest(	uint nPetNo,
											string strMissionTitle,
											uint nGoalPoint)
	{
		// Identical to OnSuccessSelectQuest. The pet number comes from the server's automatic
		// pick.
		UnlockButton();

		m_nCurrPetNo = nPetNo;

		SetBingoState(ELpBingoState.PROGRESS_QUEST);
		SetUnitState(m_nCurrPetNo, ELpBingoQuestUnitState.SELECT);

		ActiveQuestInfoWindow(strMissionTitle, NEW_QUEST_CURR_POINT, nGoalPoint);
	}

	public void OnSuccessCancelQuest(uint nPetNo)
	{
		UnlockButton();

		// SetUnitState with NORMAL sets m_nCurrPetNo back to 0, so this value only serves the
		// lookup.
		m_nCurrPetNo = nPetNo;

		// The state must be EMPTY_QUEST before SetUnitState runs, so that its SetEnableUnitButton
		// call re-enables every NORMAL unit, including this one.
		SetBingoState(ELpBingoState.EMPTY_QUEST);
		SetUnitState(m_nCurrPetNo, ELpBingoQuestUnitState.NORMAL);

		ActiveQuestNoticeWindow(ELpUITextGuid.TEXT_BINGOQUEST_QUEST_DESC_01);
	}

	/// <summary>
	/// Only records the result. The line effects, notices and unit state are applied later by
	/// InitBingoQuest and AfterShowAction.
	/// </summary>
	public void OnSuccessCompleteQuest(	uint nPetNo,
										int nNewLineCount,
										int nBingoCount,
										bool[] bHorizontal,
										bool[] bVertical,
										bool[] bDiagonal,
										string strMissionTitle,
										uint nGoalPoint,
										int nMaxLine)
	{
		// Assigned first so SetBingoCountText below caps against the new maximum.
		m_nBingoMaxLine = nMaxLine;

		if (nNewLineCount <= 0)
		{
			m_eCurrSuccessType = ELpBingoSuccessType.UNIT;
		}
		else
		{
			// The count is replaced with the server's total here, while the immediate-complete
			// path adds the new lines to the current count.
			m_nBingoCount = nBingoCount;
			m_bCompletedHorizontalBingoArray = bHorizontal;
			m_bCompletedVerticalBingoArray = bVertical;
			m_bCompletedDiagonalBingoArray = bDiagonal;
			SetBingoCountText(m_nBingoCount);

			m_eCurrSuccessType = ELpBingoSuccessType.BINGO;
		}

		m_nCompletedPetNo = nPetNo;
		m_strCompletedMissionTitle = strMissionTitle;
		// InitBingoQuest reads these three values to show the finished mission at full progress.
		m_nCompledtedMissionGoalPoint = nGoalPoint;
	}

	public void OnSuccessImmediateCompleteQuest(	uint nPetNo,
													int nNewLineCount,
													bool[] bHorizontal,
													bool[] bVertical,
													bool[] bDiagonal,
													string strMissionTitle,
													uint nGoalPoint,
													int nMaxLine)
	{
		m_nBingoMaxLine = nMaxLine;

		if (nNewLineCount <= 0)
		{
			m_eCurrSuccessType = ELpBingoSuccessType.UNIT_IMMEDIATE;
		}
		else
		{
			// Incremented rather than replaced: for example, 2 lines plus 1 new line gives 3.
			m_nBingoCount += nNewLineCount;
			m_bCompletedHorizontalBingoArray = bHorizontal;
			m_bCompletedVerticalBingoArray = bVertical;
			m_bCompletedDiagonalBingoArray = bDiagonal;
			SetBingoCountText(m_nBingoCount);

			m_eCurrSuccessType = ELpBingoSuccessType.BINGO_IMMEDITATE;
		}

		m_nCompletedPetNo = nPetNo;
		// Goal passed as both current and goal fills the bar. The window visibility is not changed
		// here.
		SetMissionInfo(strMissionTitle, nGoalPoint, nGoalPoint);

		if (m_nBingoMaxLine <= m_nBingoCount)
		{
			// The board state and unit state are applied at once, unlike OnSuccessCompleteQuest.
			// The effects still wait for AfterShowAction.
			SetBingoState(ELpBingoState.COMPLETE_BINGO);
		}
		else
		{
			SetBingoState(ELpBingoState.EMPTY_QUEST);
		}
		SetUnitState(nPetNo, ELpBingoQuestUnitState.COMPLETE);
	}

	//--------------------------------------
	//	Bingo Unit Relative
	//--------------------------------------
	public void OnClickBingoUnit(uint nPetNo)
	{
		Debug.Log("LpBingoQuest::OnClickBingoUnit() PetNo : " + nPetNo);

		// Locks first. If the popup object is missing, the early return leaves everything locked
		// until the WAIT_FOR_RESPONSE timer fires.
		LockButton();

		LpPopupSystem kcSystem =			LpLobbyControl.instance.PopupSystem;
		GameObject kcPopupObject =			kcSystem.GetPopupObject(ELpPopupType.BINGO_QUEST);
		if (null == kcPopupObject)
		{
			return;
		}

		// Converts the pet's cell to text such as "C2" and inserts it into the confirm message.
		string strCoordinateText =			GetCoordinateText(nPetNo);
		string strFormat =					Bootstrap.instance.GetUIText(ELpUITextGuid.TEXT_BINGOQUEST_POPUP_DESC_04);
		string strMessage =					string.Format(strFormat, strCoordinateText);

		string strTitle =					null;

		string strDesc =					strMessage;

		LpBingoQuestPopup kcPopup =			kcPopupObject.GetComponent<LpBingoQuestPopup>();
		if (null != kcPopup)
		{
			kcPopup.ShowPopup(ELpBingoQuestPopupType.CONFIRM,
								strTitle,
								strDesc,
								() =>
								{
									// On confirm, sends the select request with the user number
									// and the pet number narrowed to ushort. The buttons stay
									// locked until a reply or the timer.
									XDR.IMessage kcOutMessage =		MakeMessage(typeof(XXP_LINEPANGPANG_V43_0_UserSelectBingoQuestEventToS),
																				"userNo",				(long)caramel.user._number,
																				"petNo",				(ushort)nPetNo);
									LobbyRelay(kcOutMessage);
								},
								() =>
								{
									// Declining the popup releases the lock straight away.
									UnlockButton();
								});
			controller.notificationEnabled = true;
		}
	}

    public void AfterShowAction()
    {
        // Returns while the panel is inactive, so m_eCurrSuccessType keeps its value for a later
        // call.
        if (gameObject.activeSelf == false)
            return;

        // Reapplies the unit rules for the state that the completion set.
        SetEnableUnitButton(m_eCurrBingoState);

        switch (m_eCurrSuccessType)
        {
            case ELpBingoSuccessType.NONE:
                break;

            case ELpBingoSuccessType.UNIT:
                // A single finished cell with no new line: the pending pet is cleared and the
                // panel goes back to asking for a cell.
                m_nCompletedPetNo = 0;
                ActiveQuestNoticeWindow(ELpUITextGuid.TEXT_BINGOQUEST_QUEST_DESC_01);
                break;

            case ELpBingoSuccessType.BINGO:
                // Plays the line effects before the state check. When the board is now full, the
                // reset panel appears 1.5 s later through Invoke by method name, and the buttons
                // stay locked.
                ShowFinishBingoUnitEffect();
                if (m_eCurrBingoState != ELpBingoState.COMPLETE_BINGO)
                {
                    ActiveQuestNoticeWindow(ELpUITextGuid.TEXT_BINGOQUEST_QUEST_DESC_01);
                    UnlockButton();
                }
                else
                {
                    Invoke(LpMethodUtil.GetMethodName(new Action(ActiveResetObject)), 1.5f);
                }
                break;

            case ELpBingoSuccessType.UNIT_IMMEDIATE:
                // Unlike UNIT, this path unlocks here, since the immediate path already applied
                // its state in OnSuccessImmediateCompleteQuest.
                UnlockButton();
                m_nCompletedPetNo = 0;
                ActiveQuestNoticeWindow(ELpUITextGuid.TEXT_BINGOQUEST_QUEST_DESC_01);
                break;

            case ELpBingoSuccessType.BINGO_IMMEDITATE:
                ShowFinishBingoUnitEffect();
                if (m_eCurrBingoState != ELpBingoState.COMPLETE_BINGO)
                {
                    ActiveQuestNoticeWindow(ELpUITextGuid.TEXT_BINGOQUEST_QUEST_DESC_01);
                    UnlockButton();
                }
                else
                {
                    Invoke(LpMethodUtil.GetMethodName(new Action(ActiveResetObject)), 1.5f);
                }
                //추가 빙고 출력
                LpPopupSystem kcSystem = LpLobbyControl.instance.PopupSystem;
                GameObject kcPopupObject = kcSystem.GetPopupObject(ELpPopupType.BINGO_QUEST);
                if (null == kcPopupObject)
                {
                    return;
                }

                string strTitle = null;

                string strDesc = null;
                string strFormat = Bootstrap.instance.GetUIText(ELpUITextGuid.TEXT_BINGOQUEST_POPUP_DESC_03);
                // The count is capped for display: with 6 lines and a maximum of 5, the popup
                // shows 5.
                int nTemp = m_nBingoCount;
                if (m_nBingoMaxLine < nTemp)
                {
                    nTemp = m_nBingoMaxLine;
                }
                string strMessage = string.Format(strFormat, nTemp.ToString());
                strDesc = strMessage;

                LpBingoQuestPopup kcPopup = kcPopupObject.GetComponent<LpBingoQuestPopup>();
                if (null != kcPopup)
                {
                    kcPopup.ShowPopup(ELpBingoQuestPopupType.NOTICE,
                                        strTitle,
                                        strDesc,
                                        null,
                                        null);

                }
                controller.notificationEnabled = true;
                break;
        }

        // Cleared so a later call does not replay the same result.
        m_eCurrSuccessType = ELpBingoSuccessType.NONE;
    }

	/// <summary>
	/// Lets other objects request the delayed unlock, which is otherwise private.
	/// </summary>
	public void UnlockButtonExternal()		{ UnlockButton(); }

	private void ShowFinishBingoUnitEffect()
	{
		// A set, so a unit that lies on two completed lines plays its fragment effect once.
		HashSet<LpBingoQuestUnit> kcHash =			new HashSet<LpBingoQuestUnit>();
		kcHash.Clear();

		// Reads the pending pet, so it must run while m_nCompletedPetNo and the three flag arrays
		// are still set, as they are on the BINGO paths.
		int nPetNoIndex  =							GetPetIndex(m_nCompletedPetNo);
		// For example, index 12 gives row 2 and column 2, a cell on both diagonals because 2 == 2
		// and 2 + 2 == 4.
		int nRowIndex =								nPetNoIndex / BINGO_COLUMN_COUNT;
		int nColumnIndex =							nPetNoIndex % BINGO_ROW_COUNT;

		// Only lines through the completed cell are checked. Other completed lines already show
		// their line objects from InitBignoBoard.
		if (m_bCompletedHorizontalBingoArray[nRowIndex] == true)
		{
			for (int i = 0; i < BINGO_COLUMN_COUNT; ++i)
			{
				kcHash.Add(m_kcBingoUnitArray[nRowIndex][i]);
			}
			_HorizontalBingoLine[nRowIndex].SetActive(true);
		}
		if (m_bCompletedVerticalBingoArray[nColumnIndex] == true)
		{
			for (int i = 0; i < BINGO_ROW_COUNT; ++i)
			{
				kcHash.Add(m_kcBingoUnitArray[i][nColumnIndex]);
			}
			_VerticalBingoLine[nColumnIndex].SetActive(true);
		}
		// The cell is on the left-upper diagonal only when its row equals its column.
		if (m_bCompletedDiagonalBingoArray[(int)ELpBingoDiagonalType.LEFT_UPPER] == true &&
			nRowIndex == nColumnIndex)
		{
			for (int i = 0; i < BINGO_ROW_COUNT; ++i)
			{
				kcHash.Add(m_kcBingoUnitArray[i][i]);
			}
			_DiagonalBingoLine[(int)ELpBingoDiagonalType.LEFT_UPPER].SetActive(true);
		}
		// The cell is on the right-upper diagonal when row + column == 4.
		if (m_bCompletedDiagonalBingoArray[(int)ELpBingoDiagonalType.RIGHT_UPPER] == true &&
			(nRowIndex + nColumnIndex) == (BINGO_COLUMN_COUNT - 1))
		{
			for (int i = 0; i < BINGO_ROW_COUNT; ++i)
			{
				kcHash.Add(m_kcBingoUnitArray[i][BINGO_COLUMN_COUNT - 1 - i]);
			}
			_DiagonalBingoLine[(int)ELpBingoDiagonalType.RIGHT_UPPER].SetActive(true);
		}

		// Clears the pending result so InitBingoQuest and later calls do not treat it as new.
		m_nCompletedPetNo =								0;
		m_bCompletedHorizontalBingoArray =				null;
		m_bCompletedVerticalBingoArray =				null;
		m_bCompletedDiagonalBingoArray =				null;

		if (kcHash.Count > 0)
		{
			// The sound plays once, however many units are animated.
			Speaker.instance.Play(SoundTags.TreasureResult);
			foreach (LpBingoQuestUnit kcUnit in kcHash) {
				kcUnit.ShowFragment();
			}
		}
	}

	private void ShowCompleteBingoNotivePopup()
	{
		LpPopupSystem kcSystem =					LpLobbyControl.instance.PopupSystem;
		GameObject kcPopupObject =					kcSystem.GetPopupObject(ELpPopupType.BINGO_QUEST);
		if (null == kcPopupObject)
		{
			return;
		}

		string strTitle =							null;

		string strDesc =							null;
		string strFormat =							Bootstrap.instance.GetUIText(ELpUITextGuid.TEXT_BINGOQUEST_POPUP_DESC_03);
		// Unlike the immediate-bingo popup in AfterShowAction, the count here is not capped at
		// m_nBingoMaxLine.
		string strMessage =							string.Format(strFormat, m_nBingoCount.ToString());
		strDesc =									strMessage;

		LpBingoQuestPopup kcPopup =					kcPopupObject.GetComponent<LpBingoQuestPopup>();
		if (null != kcPopup)
		{
			kcPopup.ShowPopup(ELpBingoQuestPopupType.NOTICE,
								strTitle,
								strDesc,
								() =>
								{
								},
								null);
		}
	}

	/// <summary>
	/// Scheduled by AfterShowAction once the board is full. Shows the reset panel and the notice
	/// with the reset-key count, as InitBingoQuest does for a full board.
	/// </summary>
	private void ActiveResetObject()
	{
		_ResetBoardObject.SetActive(true);
		if (null != _SelectQuestInfoWindow)
		{
			_SelectQuestInfoWindow.SetActive(false);
		}
		if (null != _SelectQuestNoticeWindow)
		{
			_SelectQuestNoticeWindow.SetActive(true);
		}
		if (null != _SelectQuestNoticeText)
		{
			string strFormat =						Bootstrap.instance.GetUIText(ELpUITextGuid.TEXT_BINGOQUEST_QUEST_DESC_02);
			string strText =						string.Format(strFormat, m_nResetTreasureKeyCount);
			_SelectQuestNoticeText.Text =			strText;
		}
	}

	//--------------------------------------
	//	Button Relative
	//--------------------------------------
	//private
	private void InitBignoBoard(XXP_LINEPANGPANG_V43_0_BingoBoard kcBoard)
	{
		// Keeps the board's own list object, so GetPetIndex searches the server's order directly.
		m_nPetNoList =								kcBoard.petID;
		m_nBingoCount =								kcBoard.completedLine;
		SetBingoCountText(m_nBingoCount);

		int nRowIndex =								-1;
        int nColumnIndex =							-1;
		// List position i maps to row i / 5 and column i % 5: for example, i = 7 gives row 1,
		// column 2.
		for (int i = 0; i < kcBoard.petID.Count; ++i)
		{
			MinimonList								eMinimon =					(MinimonList)(int)kcBoard.petID[i];
			
			nRowIndex =								i / BINGO_COLUMN_COUNT;
			nColumnIndex =							i % BINGO_COLUMN_COUNT;
			
			// Reset clears each unit before it is re-initialized for the new board.
			m_kcBingoUnitArray[nRowIndex][nColumnIndex].Reset();

			// A unit whose owned value is above 0 starts as FINISHED, so SetEnableUnitButton keeps
			// it disabled in EMPTY_QUEST.
			bool									bIsOwned =					((kcBoard.owned[i] > 0) ? true : false);
			if (bIsOwned == false)
			{
				m_kcBingoUnitArray[nRowIndex][nColumnIndex].InitBingoQuestUnit(	eMinimon,
																				ELpBingoQuestUnitState.NORMAL);
			}
			else
			{
				m_kcBingoUnitArray[nRowIndex][nColumnIndex].InitBingoQuestUnit(	eMinimon,
																				ELpBingoQuestUnitState.FINISHED);
			}
		}

		// Each flag array must be no longer than its matching line-object array.
		for (int i = 0; i < kcBoard.horizontal.Length; ++i)
		{
			bool									bHorizontal =				kcBoard.horizontal[i];
			if (null != _HorizontalBingoLine[i])
			{
				_HorizontalBingoLine[i].SetActive(bHorizontal);
			}
		}

		for (int i = 0; i < kcBoard.vertical.Length; ++i)
		{
			bool bVertical = kcBoard.vertical[i];
			if (null != _VerticalBingoLine[i])
			{
				_VerticalBingoLine[i].SetActive(bVertical);
			}
		}

		for (int i = 0; i < kcBoard.diagonal.Length; ++i)
		{
			bool									bDiagonal =					kcBoard.diagonal[i];
			if (null != _DiagonalBingoLine[i])
			{
				_DiagonalBingoLine[i].SetActive(bDiagonal);
			}
		}
	}

	/// <summary>
	/// Disables the panel buttons and every unit, then starts a single timer for
	/// ResetOpenButtonState. CancelInvoke first drops any earlier pending timer.
	/// </summary>
	private void LockButton()
	{
		if (_ButtonArray == null || _ButtonArray.Length <= 0)
		{
			return;
		}

		for (int i = 0; i < _ButtonArray.Length; ++i)
		{
			_ButtonArray[i].controlIsEnabled = false;
		}
		// Uses the bool overload, so every unit is disabled whatever its state.
		SetEnableUnitButton(false);

		string strMethodName =							LpMethodUtil.GetMethodName(new Action(ResetOpenButtonState));
		if (IsInvoking(strMethodName))
		{
			CancelInvoke(strMethodName);
		}
		Invoke(strMethodName, WAIT_FOR_RESPONSE);
	}

	private void UnlockButton()
	{
		if (_ButtonArray == null || _ButtonArray.Length <= 0)
		{
			return;
		}

		// Element 0 stands for the whole array: if it is enabled, the panel is taken as already
		// unlocked and nothing is scheduled.
		if (_ButtonArray[0].controlIsEnabled)
		{
			return;
		}

		string strMehodName =							LpMethodUtil.GetMethodName(new Action(ResetOpenButtonState));
		if (IsInvoking(strMehodName))
		{
			CancelInvoke(strMehodName);
		}
		// Replaces the pending WAIT_FOR_RESPONSE timer with a 0.1 s one, so the re-enable still
		// runs through ResetOpenButtonState.
		Invoke(strMehodName, 0.1f);
	}

	private void ResetOpenButtonState()
	{
		for (int i = 0; i < _ButtonArray.Length; ++i)
		{
			_ButtonArray[i].controlIsEnabled = true;
		}
		// Reapplies the per-state unit rules instead of enabling every unit.
		SetEnableUnitButton(m_eCurrBingoState);
	}

	//--------------------------------------
	//	Quest Information Window Relative
	//--------------------------------------
	//private
	private void SetMissionInfo(string strMissionTitle, uint nCurPoint, uint nGoalPoint)
	{
		if (null != _QuestDescription)
		{
			// Writes the server title into the slot for the current language, when that slot
			// exists, as well as into Text.
			int									nLangIndex =			GlobalText.GetLanguageIndex(LPUIManager.language);
			if (nLangIndex < _QuestDescription.globalization.Length)
				_QuestDescription.globalization[nLangIndex] =				strMissionTitle;
			_QuestDescription.Text =											strMissionTitle;
		}

		if (null != _QuestProgressBar)
		{
			// The ratio is computed in float, for example 30 / 120 = 0.25. A goal of 0 gives NaN
			// or infinity instead of an exception.
			float								fPriceValue =			(float)nCurPoint / (float)nGoalPoint;
			_QuestProgressBar.Value =											fPriceValue;
		}

		if (null != _QuestProgressText)
		{
			// Colour-tagged text, for example "[#FFFFFF]30/[#FFEA00]120". The shadow text below
			// carries the same numbers without tags.
			_QuestProgressText.Text =			string.Format(	"[#FFFFFF]{0}/[#FFEA00]{1}",
																nCurPoint.ToString(),
																nGoalPoint.ToString());
		}

		if (null != _QuestProgressShadowText)
		{
			_QuestProgressShadowText.Text =		string.Format(	"{0}/{1}",
																nCurPoint.ToString(),
																nGoalPoint.ToString());
		}

		if (null != _CompleteNowCashText)
		{
			_CompleteNowCashText.Text =			m_nImmediateCompleteCash.ToString();
		}
	}


	//=====================================================================================
	//	Lobby Button click methods
	//=====================================================================================
	//--------------------------------------
	//	private
	//--------------------------------------
	private void OnClickInfoButton()
	{
		Debug.Log("LpBingoQuest::OnClickInfoButton");

		Speaker.instance.Play(SoundTags.Button);

		// With no reward URL, only the click sound plays.
		if (string.IsNullOrEmpty(m_strRewardURL))
		{
			return;
		}

		LpLobbyControl.instance.ShowNoticeUrlPopup(m_strRewardURL);
	}

	private void OnClickCloseButton()
	{
		Debug.Log("LpBingoQuest::OnClickCloseButton");
		switch(m_eCurrBingoState)
		{
			case ELpBingoState.NONE:
				break;

			// With no quest selected, the close button asks to auto-select a quest instead of
			// closing. Only PROGRESS_QUEST and COMPLETE_BINGO close the lobby state.
			case ELpBingoState.EMPTY_QUEST:
			{
				LockButton();

				LpPopupSystem kcSystem =			LpLobbyControl.instance.PopupSystem;
				GameObject kcPopupObject =			kcSystem.GetPopupObject(ELpPopupType.BINGO_QUEST);
				if (null == kcPopupObject)
				{
					return;
				}

				string strTitle =					null;
				string strDesc =					Bootstrap.instance.GetUIText(ELpUITextGuid.TEXT_BINGOQUEST_POPUP_DESC_05);

				LpBingoQuestPopup kcPopup =			kcPopupObject.GetComponent<LpBingoQuestPopup>();
				if (null != kcPopup)
				{
					kcPopup.ShowPopup(ELpBingoQuestPopupType.CONFIRM,
										strTitle,
										strDesc,
										() =>
										{
											// Sends only the user number, so the server chooses
											// the pet.
											XDR.IMessage kcOutMessage =						MakeMessage(typeof(XXP_LINEPANGPANG_V43_0_AutoSelectBingoQuestEventToS),
																										"userNo",				(long)caramel.user._number);
											LobbyRelay(kcOutMessage);
								},
								() =>
								{
									UnlockButton();
								});
					controller.notificationEnabled = true;
				}
				break;
			}
			case ELpBingoState.PROGRESS_QUEST:
				LpLobbyControl.instance.OnCloseCommonLobbyState();
				break;

			case ELpBingoState.COMPLETE_BINGO:
				LpLobbyControl.instance.OnCloseCommonLobbyState();
				break;
		}
	}

	private void OnClickResetButton()
	{
		Debug.Log("LpBingoQuest::OnClickResetButton");

		LockButton();

		LpPopupSystem kcSystem =					LpLobbyControl.instance.PopupSystem;
		GameObject kcPopupObject =					kcSystem.GetPopupObject(ELpPopupType.BINGO_QUEST);
		if (null == kcPopupObject)
		{
			return;
		}

        // The confirm text includes the number of reset keys that InitBingoQuest read.
        string strFormat =                          Bootstrap.instance.GetUIText(ELpUITextGuid.TEXT_BINGOQUEST_POPUP_DESC_08);
        string strDesc =                            string.Format(strFormat, m_nResetTreasureKeyCount);
        
        string strTitle = null;

		LpBingoQuestPopup kcPopup =					kcPopupObject.GetComponent<LpBingoQuestPopup>();
		if (null != kcPopup)
		{
			kcPopup.ShowPopup(ELpBingoQuestPopupType.CONFIRM,
								strTitle,
								strDesc,
								() =>
								{
									// OnSuccessResetBingoQuest is the method here that applies a
									// new board and a new quest.
									XDR.IMessage kcOutMessage =		MakeMessage(typeof(XXP_LINEPANGPANG_V43_0_ResetBingoBoardToS),
																				"userNo",				(long)caramel.user._number);
									LobbyRelay(kcOutMessage);
								},
								() =>
								{
									UnlockButton();
								});
			controller.notificationEnabled = true;
		}
	}

	private void OnClickCancelQuestButton()
	{
		Debug.Log("LpBingoQuest::OnClickCancelQuestButton");

		LockButton();

		LpPopupSystem kcSystem =					LpLobbyControl.instance.PopupSystem;
		GameObject kcPopupObject =					kcSystem.GetPopupObject(ELpPopupType.BINGO_QUEST);
		if (null == kcPopupObject)
		{
			return;
		}

		string strFormat =							Bootstrap.instance.GetUIText(ELpUITextGuid.TEXT_BINGOQUEST_POPUP_DESC_06);
		// The confirm text shows the coin cost that InitBingoQuest stored.
		string strDesc =							string.Format(strFormat, m_nCancelMissionCoin);

		string strTitle =							null;

		LpBingoQuestPopup kcPopup =					kcPopupObject.GetComponent<LpBingoQuestPopup>();
		if (null != kcPopup)
		{
			kcPopup.ShowPopup(ELpBingoQuestPopupType.CONFIRM,
								strTitle,
								strDesc,
								() =>
								{
									XDR.IMessage kcOutMessage =		MakeMessage(typeof(XXP_LINEPANGPANG_V43_0_CancelBingoQuestEventToS),
																				"userNo",				(long)caramel.user._number,
																				"petNo",				(ushort)m_nCurrPetNo);
									LobbyRelay(kcOutMessage);
								},
								() =>
								{
									UnlockButton();
								});
			controller.notificationEnabled = true;
		}
	}

	private void OnClickImmediateCompleteButton()
	{
		Debug.Log("LpBingoQuest::OnClickImmediateCompleteButton");

		LockButton();

		LpPopupSystem kcSystem =					LpLobbyControl.instance.PopupSystem;
		// Only this click handler checks the popup system for null. Returning here leaves the
		// buttons locked until the timer.
		if (null == kcSystem)
		{
			return;
		}

		GameObject kcPopupObject =					kcSystem.GetPopupObject(ELpPopupType.BINGO_QUEST);
		if (null == kcPopupObject)
		{
			return;
		}

		string strFormat =							Bootstrap.instance.GetUIText(ELpUITextGuid.TEXT_BINGOQUEST_POPUP_DESC_07);
		string strDesc =							string.Format(strFormat, m_nImmediateCompleteCash);

		string strTitle =							null;

		LpBingoQuestPopup kcPopup =					kcPopupObject.GetComponent<LpBingoQuestPopup>();
		if (null != kcPopup)
		{
			kcPopup.ShowPopup(ELpBingoQuestPopupType.CONFIRM,
								strTitle,
								strDesc,
								() =>
								{
									// Asks to finish the selected quest immediately, for the cash
									// amount shown in the confirm text.
									XDR.IMessage kcOutMessage =		MakeMessage(typeof(XXP_LINEPANGPANG_V43_0_BingoQuestImmediateCommitToS),
																				"userNo",				(long)caramel.user._number,
																				"petNo",				(ushort)m_nCurrPetNo);
									LobbyRelay(kcOutMessage);
								},
								() =>
								{
									UnlockButton();
								});
			controller.notificationEnabled = true;
		}
	}


	//=====================================================================================
	//	private member method
	//=====================================================================================
	//--------------------------------------
	//	Unit Relative
	//--------------------------------------
	private void SetUnitState(uint nPetNo, ELpBingoQuestUnitState eState)
	{
		if (m_kcBingoUnitArray == null)
		{
			return;
		}

		// Converts the pet number to a list index, then to a cell with row = index / 5 and column
		// = index % 5.
		int nTotalCount =							GetPetIndex(nPetNo);
		int nRowIndex =								nTotalCount / BINGO_COLUMN_COUNT;
		int nColumnIndex =							nTotalCount % BINGO_ROW_COUNT;

		if (null == m_kcBingoUnitArray[nRowIndex][nColumnIndex])
		{
			return;
		}

		LpBingoQuestUnit							kcUnit =					m_kcBingoUnitArray[nRowIndex][nColumnIndex];
		kcUnit.SetState(eState);

		switch(eState)
		{
			case ELpBingoQuestUnitState.NONE:
				break;

			// Deselects the cell and clears the current pet, then refreshes the buttons, so in
			// EMPTY_QUEST every NORMAL unit becomes clickable.
			case ELpBingoQuestUnitState.NORMAL:
				SetActiveSelectionMark(false, kcUnit);
				m_nCurrPetNo =						0;
				SetEnableUnitButton(m_eCurrBingoState);
				break;

			case ELpBingoQuestUnitState.SELECT:
				SetActiveSelectionMark(true, kcUnit);
				SetEnableUnitButton(m_eCurrBingoState);
				break;

			case ELpBingoQuestUnitState.FINISHED:
				SetEnableUnitButton(m_eCurrBingoState);
				break;

			// Clears the mark and the current pet but does not refresh the buttons.
			// AfterShowAction and ResetOpenButtonState do that.
			case ELpBingoQuestUnitState.COMPLETE:
				SetActiveSelectionMark(false, kcUnit);
				m_nCurrPetNo =						0;
				break;
		}
	}

	private void SetActiveSelectionMark(bool bIsActive, LpBingoQuestUnit kcUnit = null)
	{
		if (null == kcUnit)
		{
			return;
		}

		Vector3 kcPosition =						kcUnit.transform.position;
		// Puts the mark 5 units lower on z than the unit, at the same x and y.
		kcPosition.z -= 5.0f;

		if (null != _SelectionMark)
		{
			_SelectionMark.SetActive(bIsActive);
			_SelectionMark.transform.position =		kcPosition;
		}
	}

	/// <summary>
	/// Returns -1 when the pet is not in the list or no list exists, and logs an error.
	/// </summary>
	public int	GetPetIndex(uint nPetNo)
	{
		int nIndex = -1;
		if (m_nPetNoList != null)
		{
			nIndex =								m_nPetNoList.IndexOf(nPetNo);
		}
		bool bIsFind =								(nIndex >= 0);
		if (bIsFind == false)
		{
			Debug.LogError("LpBingoQuest::SetStateUnit() NOT EXIST PET IN PETLIST!!!");
		}
		return nIndex;
	}

	/// <summary>
	/// Column letters A to E follow index % 5, and the row number is 1-based: for example, index 13
	/// gives row 2, column 3, and "D3".
	/// </summary>
	public string	GetCoordinateText(uint nPetNo)
	{
		int nIndex =								GetPetIndex(nPetNo);
		int nRowIndex =								nIndex / BINGO_COLUMN_COUNT;
		int nColumnIndex =							nIndex % BINGO_COLUMN_COUNT;

		string strColumn =							null;
		switch(nColumnIndex)
		{
			case 0:
				strColumn =							"A";
				break;

			case 1:
				strColumn =							"B";
				break;

			case 2:
				strColumn =							"C";
				break;

			case 3:
				strColumn =							"D";
				break;

			case 4:
				strColumn =							"E";
				break;
		}

		int nNum =									nRowIndex + 1;
		string strCoordinateText =					string.Format("{0}{1}", strColumn, nNum.ToString());
		return strCoordinateText;
	}

	//--------------------------------------
	//	State Relative
	//--------------------------------------
	private void SetEnableUnitButton(ELpBingoState eBingoState)
	{
		switch(eBingoState)
		{
			case ELpBingoState.NONE:
				break;

			// Only NORMAL units are clickable while no quest is selected. SELECT, FINISHED and
			// COMPLETE units are disabled.
			case ELpBingoState.EMPTY_QUEST:
				for (int i = 0; i < BINGO_ROW_COUNT; ++i)
				{
					for (int j = 0; j < BINGO_COLUMN_COUNT; ++j)
					{
						if (null != m_kcBingoUnitArray[i][j])
						{
							LpBingoQuestUnit							kcUnit =				m_kcBingoUnitArray[i][j];
							UIButton									kcButton =				kcUnit.GetComponent<UIButton>();
							ELpBingoQuestUnitState						eUnitState =			kcUnit.GetState();

							if (eUnitState == ELpBingoQuestUnitState.NORMAL)
							{
								kcButton.controlIsEnabled =				true;
							}
							else
							{
								kcButton.controlIsEnabled =				false;
							}
						}
					}
				}
				break;

			// With a quest in progress or the board full, no unit can be clicked. NONE leaves the
			// buttons unchanged.
			case ELpBingoState.PROGRESS_QUEST:
			case ELpBingoState.COMPLETE_BINGO:
				SetEnableUnitButton(false);
				break;
		}
	}

	private void SetEnableUnitButton(bool bIsEnable)
	{
		for (int i = 0; i < BINGO_ROW_COUNT; ++i)
		{
			for (int j = 0; j < BINGO_COLUMN_COUNT; ++j)
			{
				if (null != m_kcBingoUnitArray[i][j])
				{
					LpBingoQuestUnit kcUnit = m_kcBingoUnitArray[i][j];
					UIButton kcButton =			kcUnit.GetComponent<UIButton>();
					if (null != kcButton)
					{
						kcButton.controlIsEnabled = bIsEnable;
					}
				}
			}
		}
	}

	/// <summary>
	/// Only stores the state; callers refresh the buttons themselves. Setting the same state again
	/// only logs.
	/// </summary>
	private void SetBingoState(ELpBingoState eState)
	{
		if (eState == m_eCurrBingoState)
		{
			Debug.Log("LpBingoQuest::SetBingoState() Same State!!! " + eState);

			return;
		}

		m_eCurrBingoState =							eState;
	}

	//--------------------------------------
	//	Panel Relative
	//--------------------------------------
	private void SetBingoCountText(int nBingoCount)
	{
		if (null == _BingoCountText)
		{
			return;
		}

		// The displayed count never exceeds the maximum: with a maximum of 5 and 7 lines, "5" is
		// shown.
		if (m_nBingoMaxLine < nBingoCount)
		{
			nBingoCount = m_nBingoMaxLine;
		}
		_BingoCountText.Text = nBingoCount.ToString();
	}

	/// <summary>
	/// Swaps the info window for the notice window and shows the plain UI text.
	/// </summary>
	private void ActiveQuestNoticeWindow(ELpUITextGuid eTextGuid)
	{
		if (null != _SelectQuestInfoWindow)
		{
			_SelectQuestInfoWindow.SetActive(false);
		}
		if (null != _SelectQuestNoticeWindow)
		{
			_SelectQuestNoticeWindow.SetActive(true);
		}
        if (null != _SelectQuestNoticeText)
        {
            _SelectQuestNoticeText.Text = Bootstrap.instance.GetUIText(eTextGuid);
        }
	}

    /// <summary>
    /// Same as the overload above, but inserts nCount into the UI text as format argument {0}.
    /// </summary>
    private void ActiveQuestNoticeWindow(ELpUITextGuid eTextGuid, int nCount)
    {
        if (null != _SelectQuestInfoWindow)
        {
            _SelectQuestInfoWindow.SetActive(false);
        }
        if (null != _SelectQuestNoticeWindow)
        {
            _SelectQuestNoticeWindow.SetActive(true);
        }
        if (null != _SelectQuestNoticeText)
        {
            string strFormat =                                  Bootstrap.instance.GetUIText(eTextGuid);
            string strText =                                    string.Format(strFormat, nCount);
            _SelectQuestNoticeText.Text =                       strText;
        }
    }

	/// <summary>
	/// Swaps the notice window for the info window. The mission fields are filled only when the
	/// info window exists.
	/// </summary>
	private void ActiveQuestInfoWindow(string strMissionTitle, uint nCurPoint, uint nGoalPoint)
	{
		if (null != _SelectQuestNoticeWindow)
		{
			_SelectQuestNoticeWindow.SetActive(false);
		}
		if (null != _SelectQuestInfoWindow)
		{
			_SelectQuestInfoWindow.SetActive(true);

			SetMissionInfo(strMissionTitle, nCurPoint, nGoalPoint);
		}
	}
}
