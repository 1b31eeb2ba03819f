/*
 * Handles the server's replies to bingo quest actions and defines the steps of the lobby's
 * game-start sequence. Each Recv handler checks errCode first. On failure it shows a dialog: a
 * specific one for known codes, the generic error dialog otherwise. Some branches also unlock the
 * bingo quest button, and then the handler returns. On success it writes balances from the reply
 * onto the lobby and forwards the payload to _BingoQuest when that is set. The IReaction classes
 * are entries in control.startupSequence. Most remove themselves once they act, and some add the
 * next step, such as StartupRequest adding WaitForSinglePlay or InitialStatus adding
 * WaitForMainPlay.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class LpLobbyControl : CaramelBehaviour, Scene
{
	private void RecvBingoQuest_SelectQuest( XXP_LINEPANGPANG_V43_0_UserSelectBingoQuestEventToC kcMessage )
	{
		Debug.Log("LpLobbyControl::RecvBingoQuest_SelectQuest");

		// A nonzero errCode marks a failed request, and the handler returns after the dialog
		// without calling _BingoQuest's success method.
		if( kcMessage.errCode != 0 )
		{
			switch( (TELRERO_ERROR_CODE)kcMessage.errCode )
			{
			// Only this code calls UnlockButtonExternal. The default branch shows the generic
			// error dialog and leaves the button as it is.
			case TELRERO_ERROR_CODE.ERR_INVALID_PETID :
				CaramelBehaviour.ShowOkayDialog( StringValues.ErrInvalidPetId );
				if( null != _BingoQuest )
				{
					_BingoQuest.UnlockButtonExternal();
				}
				break;
			default :
				CaramelBehaviour.ShowErrorDialog( kcMessage.errCode );
				break;
			}
			
			return;
		}


		// When _BingoQuest is null, a successful reply is ignored.
		if( null != _BingoQuest )
		{
			uint						nPetNo;
			string						strMissionTitle;
			uint						nGoalPoint;

			nPetNo =		kcMessage.petNo;
			strMissionTitle = kcMessage.missionTitle;
			nGoalPoint =	kcMessage.goalPoint;

			_BingoQuest.OnSuccessSelectQuest( nPetNo, strMissionTitle , nGoalPoint );
		}	// end if
	}	// end RecvBingoQuest_SelectQuest()


	private void RecvBingoQuest_AutoSelectQuest( XXP_LINEPANGPANG_V43_0_AutoSelectBingoQuestEventToC kcMessage )
	{
		Debug.Log("LpLobbyControl::RecvBingoQuest_SelectQuest");

		// Unlike the manual selection handler, every error code here goes to the generic dialog,
		// and no button is unlocked.
		if( kcMessage.errCode != 0 )
		{
			CaramelBehaviour.ShowErrorDialog( kcMessage.errCode );
			return;
		}


		if( null != _BingoQuest )
		{
			uint						nPetNo;
			string						strMissionTitle;
			uint						nGoalPoint;

			nPetNo =		kcMessage.petNo;
			strMissionTitle = kcMessage.missionTitle;
			nGoalPoint =	kcMessage.goalPoint;

			_BingoQuest.OnSuccessAutoSelectQuest( nPetNo, strMissionTitle , nGoalPoint );
		}	// end if
	}	// end RecvBingoQuest_AutoSelectQuest()


	private void RecvBingoQuest_CancelQuest( XXP_LINEPANGPANG_V43_0_CancelBingoQuestEventToC kcMessage )
	{
		Debug.Log("LpLobbyControl::RecvBingoQuest_CancelQuest");

		if( kcMessage.errCode != 0 )
		{
			switch( (TELRERO_ERROR_CODE)kcMessage.errCode )
			{
			case TELRERO_ERROR_CODE.ERR_NOT_ENOUGH_COIN :
				// Both dialog callbacks unlock the button, so it is released whichever of the two
				// the dialog invokes.
				CaramelBehaviour.ShowOkayDialog( StringValues.NeedMorePopCoins, delegate() {
						if( null != _BingoQuest )
						{
							_BingoQuest.UnlockButtonExternal();
						}
					}, delegate(){
						if( null != _BingoQuest )
						{
							_BingoQuest.UnlockButtonExternal();
						}
					} );
				break;
			case TELRERO_ERROR_CODE.ERR_INVALID_PETID :
				CaramelBehaviour.ShowOkayDialog( StringValues.ErrInvalidPetId );
				if( null != _BingoQuest )
				{
					_BingoQuest.UnlockButtonExternal();
				}
				break;
			default :
				CaramelBehaviour.ShowErrorDialog( kcMessage.errCode );
				break;
			}
			
			return;
		}

		// The coin balance is overwritten with the server's value, cast to int, even when
		// _BingoQuest is null.
		instance.popcoins = (int)kcMessage.coin;

		
		if( null != _BingoQuest )
		{
			uint						nPetNo;
	
			nPetNo = kcMessage.petNo;
	
			_BingoQuest.OnSuccessCancelQuest( nPetNo );
		}	// end if
		
	}	// end RecvBingoQuest_CancelQuest()


	private void RecvBingoQuest_Reset( XXP_LINEPANGPANG_V43_0_ResetBingoBoardToC kcMessage )
	{
		Debug.Log("LpLobbyControl::RecvBingoQuest_Reset");

		if( kcMessage.errCode != 0 )
		{
			switch( (TELRERO_ERROR_CODE)kcMessage.errCode )
			{
			case TELRERO_ERROR_CODE.ERR_NOT_ENOUGH_TREASURE_KEYCOUNT :
				// The first callback opens the key shop before unlocking the button. The second
				// callback only unlocks it.
				CaramelBehaviour.ShowOkayDialog( StringValues.GemBoxNoKey, delegate() {
						instance.OpenShopBuyKey();
						if( null != _BingoQuest )
						{
							_BingoQuest.UnlockButtonExternal();
						}
					}, delegate(){
						if( null != _BingoQuest )
						{
							_BingoQuest.UnlockButtonExternal();
						}
					} );
				break;
			default :
				CaramelBehaviour.ShowErrorDialog( kcMessage.errCode );
				break;
			}
			
			return;
		}


		// The key count is replaced from the reply before _BingoQuest receives the new board.
		instance.treasureKey = kcMessage.treausureKey;

		
		if( null != _BingoQuest )
		{
			XXP_LINEPANGPANG_V43_0_BingoBoard		kBingoBoard;
			uint									nPetNo;
			string									strMissionTitle;
			uint									nGoalPoint;
			
			kBingoBoard =	kcMessage.bingoBoard;
			nPetNo =		kcMessage.petNo;
			strMissionTitle = kcMessage.missionTitle;
			nGoalPoint =	kcMessage.goalPoint;

			_BingoQuest.OnSuccessResetBingoQuest( kBingoBoard, nPetNo, strMissionTitle , nGoalPoint );
		}	// end if

	}	// end RecvBingoQuest_Reset()


	private void RecvBingoQuest_ImmediateComplete( XXP_TELRERO_V43_0_BingoQuestImmediateCommitToC kcMessage )
	{
		Debug.Log("LpLobbyControl::RecvBingoQuest_ImmediateComplete");

		if( kcMessage.errCode != 0 )
		{
			switch( (TELRERO_ERROR_CODE)kcMessage.errCode )
			{
			case TELRERO_ERROR_CODE.ERR_NOT_ENOUGH_CASH :
				// The first callback unlocks the button and then opens the ruby purchase flow
				// through OnRubyPlusButtonClicked. The second callback only unlocks.
				CaramelBehaviour.ShowOkayDialog( StringValues.NeedMoreRubies, delegate() {
						if( null != _BingoQuest )
						{
							_BingoQuest.UnlockButtonExternal();
						}
						instance.OnRubyPlusButtonClicked();
					}, delegate(){
						if( null != _BingoQuest )
						{
							_BingoQuest.UnlockButtonExternal();
						}
					} );
				break;
			case TELRERO_ERROR_CODE.ERR_INVALID_PETID :
				CaramelBehaviour.ShowOkayDialog( StringValues.ErrInvalidPetId );
				if( null != _BingoQuest )
				{
					_BingoQuest.UnlockButtonExternal();
				}
				break;
			default :
				CaramelBehaviour.ShowErrorDialog( kcMessage.errCode );
				break;
			}
			
			return;
		}


		// On success this handler updates only the ruby balance, and _BingoQuest is not notified
		// here.
		rubies = (int)kcMessage.cash;
	}	// end RecvBingoQuest_ImmediateComplete()


	private void RecvBingoQuest_SuccessQuest( XXP_TELRERO_V43_0_BingoQuestEventMissionCompleteToC kcMessage )
	{
		Debug.Log("LpLobbyControl::RecvBingoQuest_SuccessQuest");


			// This handler has no errCode check. The fields are copied into locals, and the
			// popup's callback captures those locals, so the clamp applied to a_nBingoLineCount
			// below is what OnSuccessCompleteQuest receives.
			UInt32							a_nPetNo;
			int								a_nNewLineNum;
			Int32							a_nBingoLineCount;
			bool[]							a_bIsHorizontalBingo;
			bool[]							a_bIsVerticalBingo;
			bool[]							a_bIsDiagonalBingo;
			string							a_strMissionTitle;
			UInt32							a_nGoalPoint;
			int								a_nBingoMaxLine;

			a_nPetNo =			kcMessage.petNo;
			a_nNewLineNum =		kcMessage.newLineNum;
			a_nBingoLineCount = kcMessage.bingoLineCount;
			a_bIsHorizontalBingo = kcMessage.horizontal;
			a_bIsVerticalBingo = kcMessage.vertical;
			a_bIsDiagonalBingo = kcMessage.diagonal;
			a_strMissionTitle = kcMessage.missionTitle;
			a_nGoalPoint =		kcMessage.goalPoint;
			a_nBingoMaxLine = kcMessage.maxLine;


			if( null == _BingoQuest )
			{
				Debug.LogError("LpLobbyControl_Recv_BingoQuest() RecvBingoQuest_SuccessQuest()");
				return;
			}


			// When the lobby is already in the BingoQuest state, the result goes straight to
			// _BingoQuest with no popup. The line count is not passed on this path.
			if( pCurrState == LobbyState.BingoQuest )	// 이미 볼고모 상태이면
			{
				_BingoQuest.OnSuccessImmediateCompleteQuest(	a_nPetNo, 
																a_nNewLineNum, 
																a_bIsHorizontalBingo,
																a_bIsVerticalBingo,
																a_bIsDiagonalBingo,
																a_strMissionTitle , 
																a_nGoalPoint ,
																a_nBingoMaxLine );
			}	// end if

			else
			{



				GameObject			objBingoPopup;
				string				strMsg;
				string				strBingoMsgSecond;
				
				// If the popup object is missing, the reply is dropped and OnSuccessCompleteQuest
				// is never called.
				objBingoPopup = PopupSystem.GetPopupObject( ELpPopupType.BINGO_QUEST );
				if( null == objBingoPopup )
					return;
				
				strMsg = null;
				strBingoMsgSecond = null;
				
				// A newLineNum of 0 or less selects the DESC_02 text as is. Any positive value
				// selects DESC_03, formatted with the line count.
				if( a_nNewLineNum <= 0 )
				{
					strBingoMsgSecond = Bootstrap.instance.GetUIText( ELpUITextGuid.TEXT_BINGOQUEST_POPUP_DESC_02 );
				}	// end if
				
				else
				{
					string					strTextBingoLine;

					strTextBingoLine = Bootstrap.instance.GetUIText( ELpUITextGuid.TEXT_BINGOQUEST_POPUP_DESC_03 );

					// Worked example: with maxLine 12 and bingoLineCount 14, the count is clamped
					// to 12. The text is then formatted with "12", and the callback also receives
					// 12.
					if( a_nBingoMaxLine < a_nBingoLineCount )
					{
						a_nBingoLineCount = a_nBingoMaxLine;
					}	// end if
					
					strBingoMsgSecond = string.Format( strTextBingoLine, a_nBingoLineCount.ToString() );
				}	// end else

		
				LpBingoQuestPopup		kQuestPopup;

				kQuestPopup = objBingoPopup.GetComponent<LpBingoQuestPopup>();
				if( null != kQuestPopup )
				{
					// strMsg stays null, so only the second message is supplied.
					kQuestPopup.ShowPopup( 	ELpBingoQuestPopupType.NOTICE,
											strMsg, 
											strBingoMsgSecond, 
											delegate()
											{	 
												// Completion is deferred until the popup invokes
												// this callback. The callback then relays
												// BingoQuestEventMainToS carrying the user number.
												_BingoQuest.OnSuccessCompleteQuest(	a_nPetNo, 
																					a_nNewLineNum, 
																					a_nBingoLineCount, 
																					a_bIsHorizontalBingo,
																					a_bIsVerticalBingo,
																					a_bIsDiagonalBingo,
																					a_strMissionTitle , 
																					a_nGoalPoint ,
																					a_nBingoMaxLine );



												XDR.IMessage []		kMsgList;

												kMsgList = new XDR.IMessage[] 
												{ 
														CaramelBehaviour.MakeMessage( typeof(XXP_LINEPANGPANG_V43_0_BingoQuestEventMainToS ), 
														     "userNo", (long)CaramelBehaviour.caramel.user._number )
												};

												LobbyRelay(kMsgList);
											}, null );
					}	// end if
			}	// end else
		
		
	}	// end RecvBingoQuest_SuccessQuest()


	/* ===================================================================================== */


	public class StartupRequest : IReaction
	{
		/// <summary>
		/// With no hearts, this shows the refill popup and keeps this step in the sequence. If the
		/// control's object is inactive, it first relays a friend ranking request at offset 0 and
		/// switches to the lobby. With hearts, it returns early while items are enabled and rubies
		/// are short, again leaving the step in place.
		/// </summary>
		public virtual void React(LpLobbyControl control)
		{
			if (control._hearts.count <= 0)
			{
				if (!control.gameObject.activeInHierarchy)
				{
					CaramelBehaviour.LobbyRelay(
						CaramelBehaviour.MakeMessage(typeof(XXP_TELRERO_V41_0_FriendRankingToS),
							"userNo", (long)CaramelBehaviour.caramel.user._number,
							"rankingOffset", (UInt32)0,
							"isSingleMode", Settings.singleMode));
					CaramelBehaviour.SwitchToLobby();
				}
	
				control.ShowHeartRefillPopup();			
			}
			else
			{
			    if (CaramelBehaviour.controller.itemEnabled && !control.itemShop.HasEnoughRubies())
					return;

				SendMessage(control);
				// SendMessage has already appended WaitForSinglePlay, so removing this step hands
				// the sequence to the wait step.
				control.startupSequence.Remove(this);
			}
		}
		
		protected virtual void SendMessage(LpLobbyControl control)
		{
			Logger.LogWarning("send SinglePlayerStartToS");
			
				//	터치 막기
			UIManager.instance.LockInput();
			// Invoke calls UnlockInput by name after 3 seconds, whether or not a reply arrives.
			UIManager.instance.Invoke("UnlockInput", 3f);
			
			var score = Scoreboard.instance;
				// The pre-start message is relayed only if Scoreboard holds no message of that
				// type. WaitForSinglePlay is added either way.
				if(! score.HasMessage(typeof(XXP_TELRERO_V44_0_PreSinglePlayStartToS)) )
				{
					var item_shop = control.itemShop;
					List<long> _list0 = item_shop.purchasedItems;
					List<byte> _list1 = item_shop.spinItems;
			
					CaramelBehaviour.LobbyRelay( CaramelBehaviour.MakeMessage( typeof(XXP_TELRERO_V44_0_PreSinglePlayStartToS), 
					                                                 "userNo", (long)CaramelBehaviour.caramel.user._number, 
																"buyGameItemCodeList", _list0, 
																"useInventoryItemList", _list1, 
																				"equipPet",  (UInt16)instance.lobbyEquipMinimon ) );
				}	// end if
			
			control.startupSequence.Add(new WaitForSinglePlay());
		}
	}

	/// <summary>
	/// A step in startupSequence that acts on the lobby control it receives.
	/// </summary>
	public interface IReaction
	{
		void React(LpLobbyControl control);
	}
	
	/// <summary>
	/// This step records Time.time at construction, and React does nothing until more than 3
	/// seconds have passed. Example: with birth at 10.0, a React at 13.2 gives 3.2 &gt; 3, so the
	/// step is removed. If the sequence is then empty, a new InitialStatus is added and run at
	/// once.
	/// </summary>
	class WaitForResponse : IReaction
	{
		private float	birth;
		
		public WaitForResponse()
		{
			birth = Time.time;
		}
		
		public void React(LpLobbyControl control)
		{
			if( Time.time - birth > 3f )
			{
				control.startupSequence.Remove(this);
				if (control.startupSequence.Count == 0)
				{
					var initialStatus = new InitialStatus();
					control.startupSequence.Add(initialStatus);
					initialStatus.React(control);
				}
			}
		}
	}
	
	/// <summary>
	/// This class differs from WaitForResponse only in type and inherits the same 3-second timeout.
	/// </summary>
	class WaitForMainPlay : WaitForResponse
	{
	}
	
	class WaitForSinglePlay : WaitForResponse
	{
	}
	
	public class NormalItemSelection : IReaction
	{
		public void React(LpLobbyControl control)
		{
			// The step switches the lobby to the Item state and removes itself.
			control.SetState(LobbyState.Item, true);
			control.startupSequence.Remove(this);
		}
	}
	
	public class InitialStatus : IReaction
	{
		public InitialStatus()
		{
			Logger.LogWarning("initalstatus.ctor");
		}

		public void React(LpLobbyControl control)
		{
			Logger.LogWarning("send MainPlayStartToS");
			
			// If this step's WaitForMainPlay times out while it is the only step left,
			// WaitForResponse adds a fresh InitialStatus, so this start message is sent again.
			CaramelBehaviour.LobbyRelay(CaramelBehaviour.MakeMessage(typeof(XXP_TELRERO_V41_0_MainPlayStartToS),
				"userNo", (long)CaramelBehaviour.caramel.user._number, "isVsBrownPlay", false));
			control.startupSequence.Add(new WaitForMainPlay());
			
			control.startupSequence.Remove(this);
	
			// itemEnabled is cleared after the relay, and this affects the rubies check in
			// StartupRequest.React.
			CaramelBehaviour.controller.itemEnabled = false;
		}
	}
	
	public class StartImmediately : IReaction
	{
		private int _heart;

		public StartImmediately(int heart)
		{
			_heart = heart;
		}

		public void React(LpLobbyControl control)
		{
			// Payment info is saved under the PaySinglePlayCostToS type before the game starts
			// with the heart value given to the constructor.
			control.SavePaymentInfo(typeof(XXP_TELRERO_V9_7_PaySinglePlayCostToS));
			control.StartGameImmediately(_heart);
			control.startupSequence.Remove(this);
		}
	}

	public class RareItemFindout : IReaction
	{
		private XXP_TELRERO_V7_RareItemInfo _info;

		public RareItemFindout(XXP_TELRERO_V7_RareItemInfo info)
		{
			_info = info;
		}

		public void React(LpLobbyControl control)
		{
			// The step removes itself before OnRareItem runs.
			control.startupSequence.Remove(this);
			control.OnRareItem(_info);
		}
	}

	// 내림차순 정렬
	private class DescendOrder : IComparer<float>
	{
		/// <summary>
		/// The comparison is inverted so that larger values sort first. For example, sorting {1, 3,
		/// 2} gives {3, 2, 1}.
		/// </summary>
		public int Compare(float x, float y)
		{
			if(x < y)
			{
				return 1;
			}
			else if(x == y)
			{
				return 0;
			}
			else
			{
				return -1;
			}
		}
	}

	public struct PopCoinReward
	{
		public int playGame;		// 얼마나 플레이 할때마다 획득을 할 것인가
		public int inviteFriend;	// 친구 초대
		public int giveHP;			// HP 주기
		public int reqHP;			// HP 요청
		public int lvUP;			// 레벨업을 하면
		public int bestScore;		// 자신 최고박스갯수(보물상자)
		public int changeRanking;	// 랭킹 변동
	}

}
