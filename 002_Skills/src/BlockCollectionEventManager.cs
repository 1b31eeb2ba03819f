/*
 * Routes block-collection event handling to one of fifteen popup components held in serialized
 * fields, showing only the popup whose type matches the event type it is given. ActivateEvent
 * hides every popup, records the chosen type in _eventType, shows the matching popup and passes it
 * the main-event message. SetBlockCount, ResetItemEventType and SetCurIndex then forward to that
 * same popup by checking _eventType again. The two message getters instead pick text from the
 * lobby's openedBlockCollectionType, and GetCollectedBlockCount reads the count through each popup
 * class's static instance.
 */
using UnityEngine;

public class BlockCollectionEventManager : CaramelBehaviour {
	/// <summary>
	/// Every popup field must be assigned in the scene: DeactivateAllPopups touches each one of
	/// them, so a single unassigned field stops ActivateEvent before any popup is shown.
	/// </summary>
	public SallyEvent _candyBlockEvent;
	public LpBlockCollectionEvent_Halloween _halloweenEvent;
	public LpBlockCollectionEvent_Cosmos _cosmosEvent;
	public CherryBlossomEvent _cherryBlossomEvent;   // 벚꽃
	public LpBlockCollectionEvent_Harvest _harvestEvent;   // 추수감사절
	public LpBlockCollectionEvent_NewYear _newYearEvent;   // 설날
	public LpBlockCollectionEvent_LoveHeart _loveHeartEvent;   // 사랑
	public LpBlockCollectionEvent_SteamPunk _steamPunk;   // 마이페이스
	public LpBlockCollectionEvent_Travel _travel;   // 여행
	public LpBlockCollectionEvent_Earth _earth;   // 환경
	public LpBlockCollectionEvent_Concert _concert;   // 콘서트
	public LpBlockCollectionEvent_Space _space;   // 스페이스
	public LpBlockCollectionEvent_5th _5th; // 5주년
	public LpBlockCollectionEvent_SnowFight _snowFight; // 눈싸움
	public LpBlockCollectionEvent_DogYear _dogYear;   // 2018강아지

	/// <summary>
	/// Type chosen by the last ActivateEvent call; it starts at 0. The forwarding methods compare
	/// it against each BlockCollectionType value in turn, so a value that matches none of them
	/// makes those calls do nothing.
	/// </summary>
	private int _eventType = 0;

	/// <summary>
	/// Set in Awake and cleared in OnDestroy, so it is null before this component wakes and after
	/// it is destroyed; if a second manager wakes, the property points at the later one.
	/// </summary>
	static public BlockCollectionEventManager instance { get; private set; }
	void Awake() { instance = this; }
	void OnDestroy() { instance = null; }

	/// <summary>
	/// Changes only the active flag of each popup's game object, so that at most one popup is
	/// visible once ActivateEvent finishes.
	/// </summary>
	private void DeactivateAllPopups() {
		_candyBlockEvent.gameObject.SetActive(false);
		_halloweenEvent.gameObject.SetActive(false);
		_cosmosEvent.gameObject.SetActive(false);
		_cherryBlossomEvent.gameObject.SetActive(false);
		_harvestEvent.gameObject.SetActive(false);
		_newYearEvent.gameObject.SetActive(false);
		_loveHeartEvent.gameObject.SetActive(false);
		_steamPunk.gameObject.SetActive(false);
		_travel.gameObject.SetActive(false);
		_earth.gameObject.SetActive(false);
		_concert.gameObject.SetActive(false);
		_space.gameObject.SetActive(false);
		_5th.gameObject.SetActive(false);
		_snowFight.gameObject.SetActive(false);
		_dogYear.gameObject.SetActive(false);
	}

	public void ActivateEvent(int eventType, XXP_LINEPANGPANG_V31_9_BlockCollectionEventMainToC msg) {
		// Stored before anything else so later forwarding calls reach the popup shown here; an
		// eventType that matches no branch leaves all popups hidden and makes those later calls do
		// nothing.
		this._eventType = eventType;
		DeactivateAllPopups();

		if ((int)BlockCollectionType.BCT_TP_CANDY == eventType) {
			// Each branch shows one popup and hands it the whole message unchanged.
			_candyBlockEvent.gameObject.SetActive(true);
			_candyBlockEvent.EventMainInit(msg);
		}
		else if ((int)BlockCollectionType.BCT_TP_CHERRY == eventType) {
			// 벚꽃
			_cherryBlossomEvent.gameObject.SetActive(true);
			// For CherryBlossomEvent, the SetActive call above runs Awake on first activation,
			// which sets its static instance, and OnEnable, which redraws the frames from the old
			// index and count; EventMainInit then loads the message values and redraws them again.
			_cherryBlossomEvent.EventMainInit(msg);
		}
		else if ((int)BlockCollectionType.BCT_TP_COSMOS == eventType) {
			// 우주
			_cosmosEvent.gameObject.SetActive(true);
			_cosmosEvent.EventMainInit(msg);
		}
		else if ((int)BlockCollectionType.BCT_TP_HALLOWEEN == eventType) {
			// 할로윈
			_halloweenEvent.gameObject.SetActive(true);
			_halloweenEvent.EventMainInit(msg);
		}
		else if ((int)BlockCollectionType.BCT_TP_HARVEST == eventType) {
			// 추수감사절
			_harvestEvent.gameObject.SetActive(true);
			_harvestEvent.EventMainInit(msg);
		}
		else if ((int)BlockCollectionType.BCT_TP_NEWYEAR == eventType) {
			// 설날
			_newYearEvent.gameObject.SetActive(true);
			_newYearEvent.EventMainInit(msg);
		}
		else if ((int)BlockCollectionType.BCT_TP_LOVEHEART == eventType) {
			// 사랑
			_loveHeartEvent.gameObject.SetActive(true);
			_loveHeartEvent.EventMainInit(msg);
		}
		else if ((int)BlockCollectionType.BCT_TP_STEAMPUNK == eventType) {
			// 마이페이스
			_steamPunk.gameObject.SetActive(true);
			_steamPunk.EventMainInit(msg);
		}
		else if ((int)BlockCollectionType.BCT_TP_TRAVEL == eventType) {
			// 여행
			_travel.gameObject.SetActive(true);
			_travel.EventMainInit(msg);
		}
		else if ((int)BlockCollectionType.BCT_TP_EARTH == eventType) {
			// 환경
			_earth.gameObject.SetActive(true);
			_earth.EventMainInit(msg);
		}
		else if ((int)BlockCollectionType.BCT_TP_CONCERT == eventType) {
			// 콘서트
			_concert.gameObject.SetActive(true);
			_concert.EventMainInit(msg);
		}
		else if ((int)BlockCollectionType.BCT_TP_SPACE == eventType) {
			// 스페이스
			_space.gameObject.SetActive(true);
			_space.EventMainInit(msg);
		}
		else if ((int)BlockCollectionType.BCT_TP_BIRTHDAY == eventType) {
			// 5주년
			_5th.gameObject.SetActive(true);
			_5th.EventMainInit(msg);
		}
		else if ((int)BlockCollectionType.BCT_TP_SNOWFIGHT == eventType) {
			// 눈싸움
			_snowFight.gameObject.SetActive(true);
			_snowFight.EventMainInit(msg);
		}
		else if ((int)BlockCollectionType.BCT_TP_DOGYEAR == eventType) {
			// 2018강아지
			_dogYear.gameObject.SetActive(true);
			_dogYear.EventMainInit(msg);
		}
	}

	/// <summary>
	/// Writes the count into the active popup's BellCount; for CherryBlossomEvent that setter also
	/// reformats its label with group separators, so 1234 shows as 1,234 under an English culture.
	/// The reward frames are not redrawn here, so ResetItemEventType has to follow for the current
	/// reward's reachable state to update.
	/// </summary>
	public void SetBlockCount(int blockCount) {
		if ((int)BlockCollectionType.BCT_TP_CANDY == _eventType) {
			_candyBlockEvent.BellCount = blockCount;
		}
		else if ((int)BlockCollectionType.BCT_TP_CHERRY == _eventType) {
			// 벚꽃
			_cherryBlossomEvent.BellCount = blockCount;
		}
		else if ((int)BlockCollectionType.BCT_TP_COSMOS == _eventType) {
			// 우주
			_cosmosEvent.BellCount = blockCount;
		}
		else if ((int)BlockCollectionType.BCT_TP_HALLOWEEN == _eventType) {
			// 할로윈
			_halloweenEvent.BellCount = blockCount;
		}
		else if ((int)BlockCollectionType.BCT_TP_HARVEST == _eventType) {
			// 추수감사절
			_harvestEvent.BellCount = blockCount;
		}
		else if ((int)BlockCollectionType.BCT_TP_NEWYEAR == _eventType) {
			// 설날
			_newYearEvent.BellCount = blockCount;
		}
		else if ((int)BlockCollectionType.BCT_TP_LOVEHEART == _eventType) {
			// 사랑
			_loveHeartEvent.BellCount = blockCount;
		}
		else if ((int)BlockCollectionType.BCT_TP_STEAMPUNK == _eventType) {
			// 마이페이스
			_steamPunk.BellCount = blockCount;
		}
		else if ((int)BlockCollectionType.BCT_TP_TRAVEL == _eventType) {
			// 여행
			_travel.BellCount = blockCount;
		}
		else if ((int)BlockCollectionType.BCT_TP_EARTH == _eventType) {
			// 환경
			_earth.BellCount = blockCount;
		}
		else if ((int)BlockCollectionType.BCT_TP_CONCERT == _eventType) {
			// 콘서트
			_concert.BellCount = blockCount;
		}
		else if ((int)BlockCollectionType.BCT_TP_SPACE == _eventType) {
			// 스페이스
			_space.BellCount = blockCount;
		}
		else if ((int)BlockCollectionType.BCT_TP_BIRTHDAY == _eventType) {
			// 5주년
			_5th.BellCount = blockCount;
		}
		else if ((int)BlockCollectionType.BCT_TP_SNOWFIGHT == _eventType) {
			// 눈싸움
			_snowFight.BellCount = blockCount;
		}
		else if ((int)BlockCollectionType.BCT_TP_DOGYEAR == _eventType) {
			// 2018강아지
			_dogYear.BellCount = blockCount;
		}
	}

	/// <summary>
	/// Asks the active popup to redraw its reward frames from its stored index and count. For
	/// CherryBlossomEvent this marks frames before the current index as already received, the
	/// current one as current and the rest as not yet, and it shows the pointer animation only when
	/// the count meets the current frame's requirement.
	/// </summary>
	public void ResetItemEventType() {

		if ((int)BlockCollectionType.BCT_TP_CANDY == _eventType) {
			_candyBlockEvent.ResetItemEventType();
		}
		else if ((int)BlockCollectionType.BCT_TP_CHERRY == _eventType) {
			// 벚꽃
			_cherryBlossomEvent.ResetItemEventType();
		}
		else if ((int)BlockCollectionType.BCT_TP_COSMOS == _eventType) {
			// 우주
			_cosmosEvent.ResetItemEventType();
		}
		else if ((int)BlockCollectionType.BCT_TP_HALLOWEEN == _eventType) {
			// 할로윈
			_halloweenEvent.ResetItemEventType();
		}
		else if ((int)BlockCollectionType.BCT_TP_HARVEST == _eventType) {
			// 추수감사절
			_harvestEvent.ResetItemEventType();
		}
		else if ((int)BlockCollectionType.BCT_TP_NEWYEAR == _eventType) {
			// 설날
			_newYearEvent.ResetItemEventType();
		}
		else if ((int)BlockCollectionType.BCT_TP_LOVEHEART == _eventType) {
			// 사랑
			_loveHeartEvent.ResetItemEventType();
		}
		else if ((int)BlockCollectionType.BCT_TP_STEAMPUNK == _eventType) {
			// 마이페이스
			_steamPunk.ResetItemEventType();
		}
		else if ((int)BlockCollectionType.BCT_TP_TRAVEL == _eventType) {
			// 여행
			_travel.ResetItemEventType();
		}
		else if ((int)BlockCollectionType.BCT_TP_EARTH == _eventType) {
			// 환경
			_earth.ResetItemEventType();
		}
		else if ((int)BlockCollectionType.BCT_TP_CONCERT == _eventType) {
			// 콘서트
			_concert.ResetItemEventType();
		}
		else if ((int)BlockCollectionType.BCT_TP_SPACE == _eventType) {
			// 스페이스
			_space.ResetItemEventType();
		}
		else if ((int)BlockCollectionType.BCT_TP_BIRTHDAY == _eventType) {
			// 5주년
			_5th.ResetItemEventType();
		}
		else if ((int)BlockCollectionType.BCT_TP_SNOWFIGHT == _eventType) {
			// 눈싸움
			_snowFight.ResetItemEventType();
		}
		else if ((int)BlockCollectionType.BCT_TP_DOGYEAR == _eventType) {
			// 2018강아지
			_dogYear.ResetItemEventType();
		}
	}

	/// <summary>
	/// Passes the new reward sequence to the active popup. CherryBlossomEvent only stores it, so
	/// its frames change only on the next ResetItemEventType call or when it is enabled again.
	/// </summary>
	public void SetCurIndex(int curSeq) {
		if ((int)BlockCollectionType.BCT_TP_CANDY == _eventType) {
			_candyBlockEvent.SetCurIndex(curSeq);
		}
		else if ((int)BlockCollectionType.BCT_TP_CHERRY == _eventType) {
			// 벚꽃
			_cherryBlossomEvent.SetCurIndex(curSeq);
		}
		else if ((int)BlockCollectionType.BCT_TP_COSMOS == _eventType) {
			// 우주
			_cosmosEvent.SetCurIndex(curSeq);
		}
		else if ((int)BlockCollectionType.BCT_TP_HALLOWEEN == _eventType) {
			// 할로윈
			_halloweenEvent.SetCurIndex(curSeq);
		}
		else if ((int)BlockCollectionType.BCT_TP_HARVEST == _eventType) {
			// 추수감사절
			_harvestEvent.SetCurIndex(curSeq);
		}
		else if ((int)BlockCollectionType.BCT_TP_NEWYEAR == _eventType) {
			// 설날
			_newYearEvent.SetCurIndex(curSeq);
		}
		else if ((int)BlockCollectionType.BCT_TP_LOVEHEART == _eventType) {
			// 사랑
			_loveHeartEvent.SetCurIndex(curSeq);
		}
		else if ((int)BlockCollectionType.BCT_TP_STEAMPUNK == _eventType) {
			// 마이페이스
			_steamPunk.SetCurIndex(curSeq);
		}
		else if ((int)BlockCollectionType.BCT_TP_TRAVEL == _eventType) {
			// 여행
			_travel.SetCurIndex(curSeq);
		}
		else if ((int)BlockCollectionType.BCT_TP_EARTH == _eventType) {
			// 환경
			_earth.SetCurIndex(curSeq);
		}
		else if ((int)BlockCollectionType.BCT_TP_CONCERT == _eventType) {
			// 콘서트
			_concert.SetCurIndex(curSeq);
		}
		else if ((int)BlockCollectionType.BCT_TP_SPACE == _eventType) {
			// 스페이스
			_space.SetCurIndex(curSeq);
		}
		else if ((int)BlockCollectionType.BCT_TP_BIRTHDAY == _eventType) {
			// 5주년
			_5th.SetCurIndex(curSeq);
		}
		else if ((int)BlockCollectionType.BCT_TP_SNOWFIGHT == _eventType) {
			// 눈싸움
			_snowFight.SetCurIndex(curSeq);
		}
		else if ((int)BlockCollectionType.BCT_TP_DOGYEAR == _eventType) {
			// 2018강아지
			_dogYear.SetCurIndex(curSeq);
		}
	}

	public string GetNotEnoughBlockMessage() {
		// Reads the lobby's opened type, not _eventType, so the text follows the lobby's value
		// even when the two differ.
		int collectionType = LpLobbyControl.instance.openedBlockCollectionType;

		switch ((BlockCollectionType)collectionType) {
		// Candy and cherry texts come from StringValues; every other known type looks its text up
		// through Bootstrap by a UI text id, with the Earth type using the environment id and the
		// birthday type the 5th-birthday id.
		case BlockCollectionType.BCT_TP_CANDY:
			return StringValues.CandyBlockNotEnough;
		case BlockCollectionType.BCT_TP_CHERRY:
			return StringValues.CherryBlossomNotEnough;
		case BlockCollectionType.BCT_TP_COSMOS:
			string notEnoughMessageCosMos = Bootstrap.instance.GetUIText(ELpUITextGuid.TEXT_COSMOS_POPUP_05);
			return notEnoughMessageCosMos;
		case BlockCollectionType.BCT_TP_HALLOWEEN:
			string notEnoughMessageHalloween = Bootstrap.instance.GetUIText(ELpUITextGuid.TEXT_HALLOWEEN_POPUP_01);
			return notEnoughMessageHalloween;
		case BlockCollectionType.BCT_TP_HARVEST:
			string notEnoughMessageHarvest = Bootstrap.instance.GetUIText(ELpUITextGuid.TEXT_HARVEST_POPUP_01);
			return notEnoughMessageHarvest;
		case BlockCollectionType.BCT_TP_NEWYEAR:
			string notEnoughMessageNewYear = Bootstrap.instance.GetUIText(ELpUITextGuid.TEXT_NEWYEAR_POPUP_01);
			return notEnoughMessageNewYear;
		case BlockCollectionType.BCT_TP_LOVEHEART:
			string notEnoughMessageLoveheart = Bootstrap.instance.GetUIText(ELpUITextGuid.TEXT_LOVEHEART_POPUP_01);
			return notEnoughMessageLoveheart;
		case BlockCollectionType.BCT_TP_STEAMPUNK:
			string notEnoughMessageSteamPunk = Bootstrap.instance.GetUIText(ELpUITextGuid.TEXT_STEAMPUNK_POPUP_01);
			return notEnoughMessageSteamPunk;
		case BlockCollectionType.BCT_TP_TRAVEL:
			string notEnoughMessageTravel = Bootstrap.instance.GetUIText(ELpUITextGuid.TEXT_TRAVEL_POPUP_01);
			return notEnoughMessageTravel;
		case BlockCollectionType.BCT_TP_EARTH:
			string notEnoughMessageEarth = Bootstrap.instance.GetUIText(ELpUITextGuid.TEXT_ENVIRONMENT_POPUP_01);
			return notEnoughMessageEarth;
		case BlockCollectionType.BCT_TP_CONCERT:
			string notEnoughMessageConcert = Bootstrap.instance.GetUIText(ELpUITextGuid.TEXT_CONCERT_POPUP_01);
			return notEnoughMessageConcert;
		case BlockCollectionType.BCT_TP_SPACE:
			string notEnoughMessageSpace = Bootstrap.instance.GetUIText(ELpUITextGuid.TEXT_SPACE_POPUP_01);
			return notEnoughMessageSpace;
		case BlockCollectionType.BCT_TP_BIRTHDAY:
			string notEnoughMessageBirthday = Bootstrap.instance.GetUIText(ELpUITextGuid.TEXT_5BIRTHDAY_POPUP_01);
			return notEnoughMessageBirthday;
		case BlockCollectionType.BCT_TP_SNOWFIGHT:
			string notEnoughMessageSnowFight = Bootstrap.instance.GetUIText(ELpUITextGuid.TEXT_SNOWFIGHT_POPUP_01);
			return notEnoughMessageSnowFight;
		case BlockCollectionType.BCT_TP_DOGYEAR:
			string notEnoughMessage2018Dog = Bootstrap.instance.GetUIText(ELpUITextGuid.TEXT_2018DOG_POPUP_01);
			return notEnoughMessage2018Dog;
				
		// A type outside the listed cases gives an empty string, not null.
		default:
			return string.Empty;
		}
	}

	/// <summary>
	/// Uses the lobby's opened type, as GetNotEnoughBlockMessage does; only candy and cherry have
	/// their own frame text.
	/// </summary>
	public string GetRewardFrameMessage() {
		int collectionType = LpLobbyControl.instance.openedBlockCollectionType;

		switch ((BlockCollectionType)collectionType) {
		case BlockCollectionType.BCT_TP_CANDY:
			return StringValues.GiveEventFrame_Candy;
		case BlockCollectionType.BCT_TP_CHERRY:
			return StringValues.GiveEventFrame_Cherry;
		// Every other value, including types that have their own popup here, falls back to the
		// WhiteDay frame reward text.
		default:
			return StringValues.WhiteDayEventFrameReward;
		}
	}

	/// <summary>
	/// Returns the count held by the active popup, read through each popup class's static instance
	/// rather than the serialized fields. For CherryBlossomEvent that instance exists only once the
	/// popup has awoken, which the SetActive call in ActivateEvent brings about.
	/// </summary>
	public int GetCollectedBlockCount() {
		int totBlockCount = 0;

		switch ((BlockCollectionType)_eventType) {
		// No event, or a type outside the listed cases, yields 0.
		case BlockCollectionType.BCT_TP_NONE:
		default:
			break;

		case BlockCollectionType.BCT_TP_CANDY:
			totBlockCount = SallyEvent.instance.BellCount;
			break;

		case BlockCollectionType.BCT_TP_CHERRY:
			totBlockCount = CherryBlossomEvent.instance.BellCount;
			break;

		case BlockCollectionType.BCT_TP_COSMOS:
			totBlockCount = LpBlockCollectionEvent_Cosmos.pInstance.BellCount;
			break;

		case BlockCollectionType.BCT_TP_HALLOWEEN:
			totBlockCount = LpBlockCollectionEvent_Halloween.pInstance.BellCount;
			break;

		case BlockCollectionType.BCT_TP_HARVEST:
			totBlockCount = LpBlockCollectionEvent_Harvest.pInstance.BellCount;
			break;

		case BlockCollectionType.BCT_TP_NEWYEAR:
			totBlockCount = LpBlockCollectionEvent_NewYear.pInstance.BellCount;
			break;

		case BlockCollectionType.BCT_TP_LOVEHEART:
			totBlockCount = LpBlockCollectionEvent_LoveHeart.pInstance.BellCount;
			break;

		case BlockCollectionType.BCT_TP_STEAMPUNK:
			totBlockCount = LpBlockCollectionEvent_SteamPunk.pInstance.BellCount;
			break;

		case BlockCollectionType.BCT_TP_TRAVEL:
			totBlockCount = LpBlockCollectionEvent_Travel.pInstance.BellCount;
			break;

		case BlockCollectionType.BCT_TP_EARTH:
			totBlockCount = LpBlockCollectionEvent_Earth.pInstance.BellCount;
			break;

		case BlockCollectionType.BCT_TP_CONCERT:
			totBlockCount = LpBlockCollectionEvent_Concert.pInstance.BellCount;
			break;

		case BlockCollectionType.BCT_TP_SPACE:
			totBlockCount = LpBlockCollectionEvent_Space.pInstance.BellCount;
			break;

		case BlockCollectionType.BCT_TP_BIRTHDAY:
			totBlockCount = LpBlockCollectionEvent_5th.pInstance.BellCount;
			break;

		case BlockCollectionType.BCT_TP_SNOWFIGHT:
			totBlockCount = LpBlockCollectionEvent_SnowFight.pInstance.BellCount;
			break;
		case BlockCollectionType.BCT_TP_DOGYEAR:
			totBlockCount = LpBlockCollectionEvent_DogYear.pInstance.BellCount;
			break;
		}

		return totBlockCount;
	}
}
