/*
 * Handles the lobby's event-related server replies and the startup sequence of pending reactions.
 * Most event handlers first check errCode. On failure they map the code to a dialog and stop
 * before touching state. On success they load a popup prefab from Resources, clone it, and hand
 * the message to its component, sometimes first copying server totals into rubies, treasureKey,
 * popcoins or the hearts. The startup side is a list of IReaction objects in
 * control.startupSequence; each reaction acts on LobbyControl and removes itself once its step is
 * done. InitialStatus and StartupRequest send start requests and add a WaitForResponse watchdog
 * that restarts from InitialStatus after 3 seconds if nothing else is pending.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class LobbyControl : CaramelBehaviour , Scene
{
    #region CollectionEvent
    /// <summary>
    /// Chooses the popup prefab from openedQuestCollectionType, so that field must already hold the
    /// opened collection when this reply arrives; only the Christmas and ValentineDay types are
    /// mapped here.
    /// </summary>
    public void OnRewardSingleEvent_QuestCollection( XXP_LINEPANGPANG_V31_9_QuestCollectionEventRewardToC msg )
    {
        Logger.Log("XXP_LINEPANGPANG_V31_7_QuestCollectionEventRewardToC");

        UnityEngine.Object questCollectionEventResourceObject = null;

        if( openedQuestCollectionType == (int)QuestCollectionType.Christmas )
        {
            questCollectionEventResourceObject = Resources.Load("Prefabs/EtcPopup/QuestCollectionEventRewardPopup_Christmas");
        }
        else if( openedQuestCollectionType == (int)QuestCollectionType.ValentineDay )
        {
            questCollectionEventResourceObject = Resources.Load("Prefabs/EtcPopup/QuestCollectionEventRewardPopup_ValentineDay");
        }

        // The clone gets a fixed name instead of Unity's default name with the "(Clone)" suffix.
        GameObject go = Instantiate(questCollectionEventResourceObject) as GameObject;
        go.name = "questCollectionEventRewardPopup";
        
        // The prefab is expected to carry a QuestCollectionEventRewardPopup component, which does
        // all of the display work from the message.
        QuestCollectionEventRewardPopup questCollectionEventRewardPopup = go.GetComponent<QuestCollectionEventRewardPopup>();
        questCollectionEventRewardPopup.ShowPopup( msg );
    }
    #endregion

    #region Minimon Collection Event ( 21주차- 동화)
    /// <summary>
    /// Handles the fairy tale minimon reward reply. On any error it shows a dialog and returns
    /// before changing rubies, keys or hearts; on success the server totals replace the local
    /// values and only then is the event view updated.
    /// </summary>
    public void OnRewardSingleEvent_MinimonColection( XXP_TELRERO_V31_1_RewardFairyTaleMinimonEventToC msg )
    {
        Logger.Log( "XXP_TELRERO_V31_1_RewardFairyTaleMinimonEventToC" );

        if( msg.errCode != 0 )
        {
            LINEPANGPANG_ERROR_CODE errCode = (LINEPANGPANG_ERROR_CODE)msg.errCode;
            switch( errCode )
            {
                case LINEPANGPANG_ERROR_CODE.ERR_INVALID_SEQ :
                    ShowOkayDialog( "ERR_INVALID_SEQ" , null );
                    break;
                // An already-rewarded reply is dropped silently: no dialog, and the return below
                // still skips every state update.
                case LINEPANGPANG_ERROR_CODE.ERR_AREADY_REWARDED :
                    break;
                case LINEPANGPANG_ERROR_CODE.ERR_NOT_COMPLEATED_MISSION :
                    ShowOkayDialog( "ERR_NOT_COMPLEATED_MISSION" , null );
                    break;
                // Both limit errors use localized StringValues texts, while the other known codes
                // show their raw code names.
                case LINEPANGPANG_ERROR_CODE.ERR_EXCEED_MAX_TREASUERKEY_COUNT :
                    ShowOkayDialog( StringValues.ExceedTreasureKey , null );
                    break;
                case LINEPANGPANG_ERROR_CODE.ERR_EXCEED_REWARD_ITEM :
                    ShowOkayDialog( StringValues.ExceedInventory , null );
                    break;
                default:
                    ShowErrorDialog( msg.errCode );
                    break;
            }
            return;
        }

        // Server totals overwrite the local counters rather than being added to them, so a
        // repeated reply cannot double-count.
        rubies = (int)msg.cash;
        treasureKey = msg.treasureKey;

        // The heart count is narrowed to ushort before being handed to the heart display.
        _hearts.SetCount( (ushort)msg.hp , hp_timerInterval : -1 );

        // The event component only ever sees a successful reply, after the shared currency fields
        // are already current.
        _minimonCollectionEvent.OnRewardFairyTaleMinimonEvent( msg );
    }
    #endregion

    #region CrossPromotion
    /// <summary>
    /// Only failures are acted on here; a zero errCode leaves the lobby unchanged apart from the
    /// log line.
    /// </summary>
    public void OnLineGameCrossPromotionAdvertiserCookieInfo( XXP_LINEPANGPANG_V31_8_LineGameCrossPromotionAdvertiserCookieInfoToC msg )
    {
        Logger.Log( "XXP_LINEPANGPANG_V31_8_LineGameCrossPromotionAdvertiserCookieInfoToC" );

        if( msg.errCode != 0 )
        {
            LINEPANGPANG_ERROR_CODE errCode = (LINEPANGPANG_ERROR_CODE)msg.errCode;
            switch( errCode )
            {
                case LINEPANGPANG_ERROR_CODE.ERR_LINE_CROSSPROMOTION_INVALID_COOKIE :
                    ShowOkayDialog( "LINE_CROSSPROMOTION_INVALID_COOKIE" , null );
                break;
                case LINEPANGPANG_ERROR_CODE.ERR_LINE_CROSSPROMOTION_NOT_OPENED :
                    ShowOkayDialog( "LINE_CROSSPROMOTION_NOT_OPENED" , null );
                break;
                case LINEPANGPANG_ERROR_CODE.ERR_LINE_CROSSPROMOTION_STOPPED :
                    ShowOkayDialog( "LINE_CROSSPROMOTION_STOPPED" , null );
                break;
                default:
                    ShowErrorDialog( msg.errCode );
                break;
            }
        }
    }

    /// <summary>
    /// Same error mapping as the advertiser reply; a zero errCode likewise does nothing beyond
    /// logging.
    /// </summary>
    public void OnLineGameCrossPromotionPublisherCookieInfo( XXP_LINEPANGPANG_V31_8_LineGameCrossPromotionPublisherCookieInfoToC msg )
    {
        Logger.Log( "XXP_LINEPANGPANG_V31_8_LineGameCrossPromotionPublisherCookieInfoToC" );

        if( msg.errCode != 0 )
        {
            LINEPANGPANG_ERROR_CODE errCode = (LINEPANGPANG_ERROR_CODE)msg.errCode;
            switch( errCode )
            {
                case LINEPANGPANG_ERROR_CODE.ERR_LINE_CROSSPROMOTION_INVALID_COOKIE :
                    ShowOkayDialog( "LINE_CROSSPROMOTION_INVALID_COOKIE" , null );
                break;
                case LINEPANGPANG_ERROR_CODE.ERR_LINE_CROSSPROMOTION_NOT_OPENED :
                    ShowOkayDialog( "LINE_CROSSPROMOTION_NOT_OPENED" , null );
                break;
                case LINEPANGPANG_ERROR_CODE.ERR_LINE_CROSSPROMOTION_STOPPED :
                    ShowOkayDialog( "LINE_CROSSPROMOTION_STOPPED" , null );
                break;
                default:
                    ShowErrorDialog( msg.errCode );
                break;
            }
        }
    }

    /// <summary>
    /// The completion notice carries no error check, so every notice opens a reward popup.
    /// </summary>
    public void OnRewardLineGameCrossPromotion( XXP_LINEPANGPANG_V31_8_LineGameCrossPromotionCompleteNoticeToC msg )
    {
        Logger.Log( "XXP_LINEPANGPANG_V31_8_LineGameCrossPromotionCompleteNoticeToC" );

        UnityEngine.Object questCollectionEventResourceObject = Resources.Load( "Prefabs/EtcPopup/CrossPromotionRewardPopup" );
        GameObject go = Instantiate( questCollectionEventResourceObject ) as GameObject;
        // The clone receives the same name as the quest collection reward popup.
        go.name = "questCollectionEventRewardPopup";

        CrossPromotionRewardPopup questCollectionEventRewardPopup = go.GetComponent<CrossPromotionRewardPopup>();
        questCollectionEventRewardPopup.ShowPopup( msg );
    }
    #endregion

    // Valentine Christmas Event Mixed
    public void OnValentineDayEventReward( XXP_LINEPANGPANG_V30_ValentineDayEventRewardToC msg )
    {
        Logger.Log( "XXP_LINEPANGPANG_V30_ValentineDayEventRewardToC" );

        // The Valentine reward reuses the Christmas reward prefab and its
        // ChristmasEventRewardPopup component.
        UnityEngine.Object questCollectionEventResourceObject = Resources.Load( "Prefabs/EtcPopup/ChristmasEventRewardPopup" );
        GameObject go = Instantiate( questCollectionEventResourceObject ) as GameObject;
        go.name = "ChristmasEventRewardPopup";

        ChristmasEventRewardPopup questCollectionEventRewardPopup = go.GetComponent<ChristmasEventRewardPopup>();
        questCollectionEventRewardPopup.ShowPopup( msg );
    }

    #region White Event
    // White Event Minimon
    private void OnWhiteDayEventMain( XXP_LINEPANGPANG_V30_2_WhiteDayMinimonEventMainToC msg )
    {
        // Every error code goes to the generic error dialog; there is no per-code mapping for this
        // reply.
        Logger.Log( "XXP_LINEPANGPANG_V30_2_WhiteDayMinimonEventMainToC" );

        if( msg.errCode != 0)
        {
            LINEPANGPANG_ERROR_CODE errCode = (LINEPANGPANG_ERROR_CODE)msg.errCode;
            ShowErrorDialog( msg.errCode );
            return;
        }

        // 미니몬이 부화한 경우라면 renewal해준다.
        if(state == LobbyState.MinimonHatch)
        {
            // The hatch state is closed first so that the switch to the WhiteDay state below
            // starts from the common lobby state.
            OnCloseCommonLobbyState();
        }

        SetState( LobbyState.WhiteDay, true);

        // The event view is initialised only after the lobby has switched to the WhiteDay state.
        _whitedayEventMain.InitWhiteDayEventMain( msg );
    }

    private void OnRewardWhiteDay( XXP_LINEPANGPANG_V30_2_RewardWhiteDayMinimonEventToC msg )
    {
        Logger.Log( "XXP_LINEPANGPANG_V30_2_RewardWhiteDayMinimonEventToC" );

        // Uses the same error mapping as the fairy tale reward, including the silent
        // already-rewarded case.
        if( msg.errCode != 0 )
        {
            LINEPANGPANG_ERROR_CODE errCode = (LINEPANGPANG_ERROR_CODE)msg.errCode;
            switch( errCode )
            {
                case LINEPANGPANG_ERROR_CODE.ERR_INVALID_SEQ :
                    ShowOkayDialog( "ERR_INVALID_SEQ" , null );
                    break;
                case LINEPANGPANG_ERROR_CODE.ERR_AREADY_REWARDED :
                    break;
                case LINEPANGPANG_ERROR_CODE.ERR_NOT_COMPLEATED_MISSION :
                    ShowOkayDialog( "ERR_NOT_COMPLEATED_MISSION" , null );
                    break;
                case LINEPANGPANG_ERROR_CODE.ERR_EXCEED_MAX_TREASUERKEY_COUNT :
                    ShowOkayDialog( StringValues.ExceedTreasureKey , null );
                    break;
                case LINEPANGPANG_ERROR_CODE.ERR_EXCEED_REWARD_ITEM :
                    ShowOkayDialog( StringValues.ExceedInventory , null );
                    break;
                default:
                    ShowErrorDialog( msg.errCode );
                    break;
            }
            return;
        }
        // Unlike the fairy tale reward, this reply updates only rubies and keys; hearts are left
        // untouched.
        rubies = (int)msg.cash;
        treasureKey = msg.treasureKey;

        _whitedayEventMain.OnRewardWhiteDayMinimon( msg );
    }

    // White Event Candy
    private void OnWhiteDayCandyEventMain( XXP_LINEPANGPANG_V30_2_WhiteDayCandyEventMainToC msg )
    {
        Logger.Log( "XXP_LINEPANGPANG_V30_2_WhiteDayCandyEventMainToC" );

        // Any error shows the generic dialog and no candy popup is created.
        if( msg.errCode != 0 )
        {
            LINEPANGPANG_ERROR_CODE errCode = (LINEPANGPANG_ERROR_CODE)msg.errCode;
            ShowErrorDialog( msg.errCode );
            return;
        }
        
        UnityEngine.Object dropCoinEventResourceObject = Resources.Load( "Prefabs/Minimon/DeleteCandyEvent" );
        GameObject go = Instantiate( dropCoinEventResourceObject ) as GameObject;
        go.name = "DeleteCandyEvent";

        DeleteCandyEventPopup whiteDayEventCandyPopup = go.GetComponent<DeleteCandyEventPopup>();
        // The popup's transform is adjusted before CandyEventMain fills it from the message.
        AdjustPosition( whiteDayEventCandyPopup.transform , 18f );
        whiteDayEventCandyPopup.CandyEventMain( msg );
    }

    private void OnRewardWhiteDayCandy( XXP_LINEPANGPANG_V30_2_RewardWhiteDayCandyEventToC msg )
    {
        Logger.Log( "XXP_TELRERO_V29_4_RewardItemPacakgeToC" );

        // There is no errCode check here; each reward reply opens a CandyRewardPopup.
        UnityEngine.Object halloweenEventResourceObject = Resources.Load( "Prefabs/EtcPopup/CandyRewardPopup" );
        GameObject go = Instantiate( halloweenEventResourceObject ) as GameObject;
        go.name = "CandyRewardPopup";

        CandyRewardPopup halloweenEventRewardPopup = go.GetComponent<CandyRewardPopup>();
        halloweenEventRewardPopup.ShowPopup( msg );
    }
    #endregion

    #region DravaRia2 Event
    private void OnDravaRia2Coupon( XXP_LINEPANGPANG_V30_2_PopupDravaRia2CouponToC msg )
    {
        Logger.Log( "XXP_LINEPANGPANG_V30_2_PopupDravaRia2CouponToC" );
        
        // The coupon popup is created for every reply, with no error check.
        UnityEngine.Object dropCoinEventResourceObject = Resources.Load( "Prefabs/EtcPopup/Pop2CouponPopup" );
        GameObject go = Instantiate( dropCoinEventResourceObject ) as GameObject;
        go.name = "Pop2CouponPopup";

        Pop2CouponPopup furiebearEventPopup = go.GetComponent<Pop2CouponPopup>();
        furiebearEventPopup.ShowPopup( msg );
    }
    #endregion

    #region NewYear Event

    // NewYear Pork Event
    private void OnNewYearPorketReward( XXP_TELRERO_V29_8_GotchaLuckyPocketToC msg )
    {
        Logger.Log( "XXP_TELRERO_V29_8_GotchaLuckyPocketToC" );
        
        // The open button is unlocked before the error check, so it becomes usable again whether
        // the open succeeded or failed.
        _luckyPocketEvent.UnlockOpenButton();

        if( msg.errCode != 0 )
        {
            LINEPANGPANG_ERROR_CODE errCode = (LINEPANGPANG_ERROR_CODE)msg.errCode;
            switch( errCode )
            {
                // Having no pocket left shows the localized lucky bag text; an invalid pocket type
                // shows its raw code name.
                case LINEPANGPANG_ERROR_CODE.ERR_NEWYEAR_NOT_ENOUGH_POCKET :
                    ShowOkayDialog( StringValues.LuckyBagNoHave , null );
                    break;
                case LINEPANGPANG_ERROR_CODE.ERR_NEWYEAR_INVALID_POCKET_TYPE :
                    ShowOkayDialog( "ERR_NEWYEAR_INVALID_POCKET_TYPE" , null );
                    break;
                default:
                    ShowErrorDialog( msg.errCode );
                    break;
            }
            return;
        }
        
        // The reward view is opened before the currency fields are overwritten with the server
        // totals below.
        _luckyPocketEvent.OpenRewardToC( msg );

        rubies = (int)msg.cash;
        treasureKey = msg.treasureKey;
        popcoins = (int)msg.coin;
    }

    private void OnGetNewYearPocket( XXP_TELRERO_V29_8_RewardLuckyPocketToC msg )
    {
        Logger.Log( "XXP_TELRERO_V29_8_RewardLuckyPocketToC" );

        // When the result popup does not exist, or has been destroyed (Unity's object truth test),
        // the gained pocket message is dropped.
        if( _luckyPocketResultPopup ) 
        {
            // The update is wrapped in a delegate passed to DoActiveTask, and the popup is
            // activated only afterwards; the delegate captures msg.
            _luckyPocketResultPopup.DoActiveTask( delegate
            {
                _luckyPocketResultPopup.SetGainLuckyBag( msg.luckyPocketType , msg.luckyPocketCount , msg.isBetterRewardMsg );
            } );
            _luckyPocketResultPopup.gameObject.SetActive( true );
        }
    }
    #endregion

    void LineTest()
    {
    }

	public void SetStartBounus(int value)
	{
		if(itemShop != null)
		{
			// "N0" formats with group separators and no decimals, so 12345 shows as "12,345" under
			// a culture that groups with commas.
			itemShop._startBonus.Text = value.ToString("N0");
		}
        // The scoreboard value is set even when there is no item shop to display it.
        Scoreboard.instance.startBonusScore = value;
	}

    public void ProcessPlaySnowStart()
    {
        // Needs both the snow component and an open Spring or MilkyWay block collection; in every
        // other case nothing starts.
        if( _snowFalling && HasPlaySnowFalling() )
        {
            _snowFalling.PlaySnowStart( );
        }
    }

    /// <summary>
    /// True only when a block collection event is open and its type is Spring or MilkyWay; all
    /// other types and the closed case give false.
    /// </summary>
    bool HasPlaySnowFalling()
    {
        if( isOpenSingleEvent_BlockCollection )
        {
            if(openedBlockCollectionType == (int)BlockCollectionType.Spring
                || openedBlockCollectionType == (int)BlockCollectionType.MilkyWay)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Returns the particle sprite name for the open block collection. It falls back to "snow" when
    /// no event is open or for any other type, a case in which ProcessPlaySnowStart does not play.
    /// </summary>
    public string GetSnowFallingSpriteName( ) 
    {
        if( isOpenSingleEvent_BlockCollection )
        {
            if(openedBlockCollectionType == (int)BlockCollectionType.Spring )
            {
                List<string> snowlist = new List<string>();
                snowlist.Add("cherryblossom1");
                snowlist.Add("cherryblossom2");

                // Random.Range with int bounds excludes the upper bound, so the index is 0 or 1
                // and each cherry blossom sprite is picked about half the time.
                int randomIndex = UnityEngine.Random.Range(0, 2);
                return snowlist[randomIndex];
            }
            else if(openedBlockCollectionType == (int)BlockCollectionType.MilkyWay)
            {
                return "cosmos";
            }
        }

		return "snow";
    }

    public void OnOpenBlockCollectionEvent(XXP_LINEPANGPANG_V31_9_OpenBlockCollectionEventToC msg)
    {
    }

	/// <summary>
	/// Reverses the natural float order: Compare(1, 2) returns 1, so larger values sort first and
	/// [1, 3, 2] becomes [3, 2, 1].
	/// </summary>
	private class DescendOrder : IComparer<float>  
	{

		public DescendOrder() {
			;
		}

		public int Compare(float x, float y)
		{
			if (x < y) {
				return 1;
			} else if (x == y) {
				return 0;
			} else {
				return -1;
			}
		}
	}

    /// <summary>
    /// Rare item 조회  .
    /// </summary>
    public class RareItemFindout : IReaction
    {
        XXP_TELRERO_V7_RareItemInfo _info;
        /// <summary>
        /// Holds the rare item info until the reaction runs.
        /// </summary>
        public RareItemFindout( XXP_TELRERO_V7_RareItemInfo info )
        {
            _info = info;
        }

        public void React( LobbyControl control )
        {
            // The reaction leaves the sequence before OnRareItem runs.
            control.startupSequence.Remove( this );
            control.OnRareItem(_info);
        }
    }



#region startupSequence reaction

    //게임 Start
    public class StartImmediately : IReaction
    {
        /// <summary>
        /// The heart value given at construction is passed unchanged to StartGameImmediately.
        /// </summary>
        int _heart;
        public StartImmediately( int heart )
        {
            _heart = heart;

        }

        public void React( LobbyControl control )
        {
            // The payment info is recorded under the single-play cost message type before the game
            // is started.
            control.SavePaymentInfo( typeof( XXP_TELRERO_V9_7_PaySinglePlayCostToS ) );
            control.StartGameImmediately( _heart );
            control.startupSequence.Remove( this );
        }

    }

    public class NormalItemSelection : IReaction
    {
        public NormalItemSelection( )
        {
        }

        /// <summary>
        /// Moves the lobby to the item selection state and leaves the sequence in the same call.
        /// </summary>
        public void React( LobbyControl control )
        {
            control.SetState( LobbyState.Item , true );
            control.startupSequence.Remove( this );
        }
    }

    public class InitialStatus : IReaction
    {
        public InitialStatus() {
            Logger.LogWarning("initalstatus.ctor");
        }

        /// <summary>
        /// Sends the main play start request and immediately puts a WaitForMainPlay watchdog in its
        /// place. Item use is switched off on the shared controller, which StartupRequest later
        /// checks before demanding rubies.
        /// </summary>
        public void React( LobbyControl control )
        {
            Logger.LogWarning("send MainPlayStartToS");

            CaramelBehaviour.LobbyRelay
            (
                CaramelBehaviour.MakeMessage
                (
                    typeof( XXP_LINEPANGPANG_V30_2_MainPlayStartToS ),
                    "userNo" , (long)CaramelBehaviour.caramel.user._number ,
                    "isVsBrownPlay" , false
                )
            );
           
            // The watchdog is added before this reaction removes itself, so the sequence is never
            // empty in between.
            control.startupSequence.Add( new WaitForMainPlay() );
            control.startupSequence.Remove( this );
            CaramelBehaviour.controller.itemEnabled = false;
        }
            
    }

    /// <summary>
    /// Times out a pending server reply. birth records Time.time at construction, and every React
    /// call compares against it.
    /// </summary>
    class WaitForResponse : IReaction
    {
        protected float birth;

        public WaitForResponse() {
            birth = Time.time;
        }

        public void React( LobbyControl control )
        {
            // 3초간 응답이 없으면 초기상태로 초기화한다.
            if (Time.time - birth > 3f) {

                control.startupSequence.Remove( this );
                // A fresh start happens only when no other reaction is pending; otherwise the
                // remaining reactions carry on.
                if (control.startupSequence.Count == 0)
                {
                    var reaction = new LobbyControl.InitialStatus();
                    control.startupSequence.Add(reaction);
                    // The reaction must be in the list before React runs, because
                    // InitialStatus.React removes itself. It then adds a new WaitForMainPlay, so
                    // the retry repeats every 3 seconds while no other reaction is added.
                    reaction.React(control);
                }
            }
        }
    }

    /// <summary>
    /// Adds no behaviour; the subclass only marks which reply is being awaited.
    /// </summary>
    class WaitForMainPlay : WaitForResponse {
    }

    class WaitForSinglePlay : WaitForResponse {}

    public class StartupRequest : IReaction
    {
        public StartupRequest( ) {}

        /// <summary>
        /// Returns early and stays in the sequence when the player has no hearts or, with items
        /// enabled, lacks rubies. Such a request is retried on a later React call; only a sent
        /// request removes itself.
        /// </summary>
        public virtual void React( LobbyControl control )
        {
            if( control._hearts.count <= 0 )
            {
                // When the lobby object is inactive, a friend ranking request is sent from offset
                // 0 and the view switches back to the lobby before the refill popup is shown.
                if( !control.gameObject.activeInHierarchy ) 
                {
                    CaramelBehaviour.LobbyRelay(
                        CaramelBehaviour.MakeMessage(
                            typeof( CYLERIX_TELRERO_V30_9_FriendRankingToS ),
                            "userNo" , (long)CaramelBehaviour.caramel.user._number ,
                            "rankingOffset" , 0u ,
                            "isSingleMode" , Settings.singleMode
                            ) );

                    CaramelBehaviour.SwitchToLobby();
                }

                control.ShowHeartRefillPopup();
                return;
            }

            // The ruby check applies only while items are enabled, so InitialStatus, which
            // disables them, bypasses it.
            if( CaramelBehaviour.controller.itemEnabled && !control.itemShop.HasEnoughRubies( ) ) 
            {
                return;
            }
         
            SendMessage(control);
            control.startupSequence.Remove( this );
        }

        /// <summary>
        /// Locks UI input and schedules UnlockInput by name 3 seconds later through
        /// MonoBehaviour.Invoke, which matches the WaitForResponse timeout.
        /// </summary>
        protected virtual void SendMessage( LobbyControl control) 
        {
            Logger.LogWarning( "send SinglePlayerStartToS" );

            UIManager.instance.LockInput();
            UIManager.instance.Invoke("UnlockInput", 3f);
            Scoreboard scoreboard = Scoreboard.instance;

            // The request is not sent again while the scoreboard reports it already holds one of
            // this message type.
            if( !scoreboard.HasMessage(typeof(XXP_TELRERO_V31_6_PreSinglePlayStartToS)))
            {
                ItemShop shop = control.itemShop;
                var purchase = shop.purchasedItems;
                var spins = shop.spinItems;

                CaramelBehaviour.LobbyRelay(
                    CaramelBehaviour.MakeMessage(
                        typeof( XXP_TELRERO_V31_6_PreSinglePlayStartToS ) , 
                        "userNo" , (long)CaramelBehaviour.caramel.user._number ,
                        "buyGameItemCodeList" , purchase ,
                        "useInventoryItemList" , spins, 
                        "equipPet" , (byte)LobbyControl.instance.lobbyEquipMinimon
                        ) );

            }
            // The watchdog is added even when the send was skipped above, so the 3-second fallback
            // still applies.
            control.startupSequence.Add( new WaitForSinglePlay() );
        }
    }

#endregion

    /// <summary>
    /// Each implementation decides for itself when to remove itself from control.startupSequence; a
    /// reaction that stays is simply reacted to again.
    /// </summary>
    public interface IReaction
    {
        void React( LobbyControl control );
    }

    public struct PopCoinReward
    {
        public int playGame;
        public int inviteFriend;
        public int giveHP;
        public int reqHP;
        public int lvUP;
        public int bestScore;
        public int changeRanking;
    }
}
