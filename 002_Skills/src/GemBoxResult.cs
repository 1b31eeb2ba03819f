/*
 * Shows the reward from a chest-open reply. SetResult sorts the reply's result code into one of
 * four reward kinds and activates only that kind's display object. It then sets the guide text and
 * fills in the item name and visuals for that kind. Frame rewards come as a numeric code range
 * that is converted to a frame index. Pressing OK hides the popup, moves it back under "/popups",
 * and asks GemBoxControl to stop the chest animation and unlock its buttons.
 */
using UnityEngine;

public class GemBoxResult : MonoBehaviour
{
	/// <summary>
	/// REWARD_TYPE_INVALID covers codes that match no check; none of the switches below handle it,
	/// so the popup keeps whatever it showed before.
	/// </summary>
	enum RewardType
	{
		REWARD_TYPE_INVALID = -1,
		REWARD_TYPE_ITEM = 0,
		REWARD_TYPE_FRAME = 1,
		REWARD_TYPE_BINGO_TICKET = 2,
		REWARD_TYPE_START_BONUS_ITEM = 3
	}

	/// <summary>
	/// Inclusive range of result codes treated as frames; each step of 10000 moves to the next
	/// frame index.
	/// </summary>
	public const int FRAME_START_NUM	= 20010001;
	public const int FRAME_END_NUM		= 21100001;

	public 	PackedSprite		_resultItems;
	public 	GameObject			_resultFrames;
	public 	GameObject			_resultTicket;
	public 	StartBonusController  _resultStartBouns;
	public 	Transform			_psp_you_have_earned;
	
	private PackedSprite		_frame;
	public	GlobalText			_itemName;
	public	GlobalText			_resultGuideDesc;
	// Use this for initialization
	void Start ()
	{
		// Japanese swaps the vertical places of the "earned" label and the item name, so the name
		// sits at -180 and the label at -230; other languages use the reverse.
		if (LPUIManager.language == SystemLanguage.Japanese)
		{
			_psp_you_have_earned.localPosition = new Vector3( 320f, -230f, -1f );	
			_itemName.transform.localPosition = new Vector3( 320f, -180f, -1f );	
		}	
		else
		{
			_psp_you_have_earned.localPosition = new Vector3( 320f, -180f, -1f );
			_itemName.transform.localPosition = new Vector3( 320f, -230f, -1f );
		}		
	}

	/// <summary>
	/// [LPCU-4648][LP CU] 보상 획득창 터치 시 보물상자 팝업 대신 본 화면이 나타나야 합니다.
	/// => 기존 화면이 돌아와 보상 내용이 바뀌지 않아야 한다.
	/// </summary>
	void OnOkayButtonClicked() {
		Logger.Log("GemBoxResult.OnOkayButtonClicked");
		Speaker.instance.Play(SoundTags.Close);     // 보석상자 보상팝업 닫기 버튼 사운드 추가 - 2013-09-17
		gameObject.SetActive( false );
		// PopupResult parents this popup under GemBoxControl, so on close it moves back under
		// "/popups" when that object exists.
		GameObject popupParent = GameObject.Find("/popups");
		if (null != popupParent) {
			transform.parent = popupParent.transform;
		}

		GemBoxControl.instance.StopChestOpenEffect();
		LpLobbyControl.instance.CheckQuestCompletePopup();
	}

	RewardType GetRewardType(int result)
	{
		// The frame range is tested first, so any code inside it counts as a frame before the enum
		// comparisons run.
		if (IsFrameTreasureRewardType(result)) return RewardType.REWARD_TYPE_FRAME;
		if (result == (int)TreasureRewardType.TREASURE_RUBY_10 ||
			result == (int)TreasureRewardType.TREASURE_RUBY_50 ||
			result == (int)TreasureRewardType.TREASURE_RUBY_100 ||
			result == (int)TreasureRewardType.TREASURE_EASYCOMBO_1 ||
			result == (int)TreasureRewardType.TREASURE_LASTSPURT_1 ||
			result == (int)TreasureRewardType.TREASURE_MULTIPLIER_1 ||
			result == (int)TreasureRewardType.TREASURE_SUPERCANDY_1) return RewardType.REWARD_TYPE_ITEM;
		if (result == (int)TreasureRewardType.TREASURE_TICKET_1) return RewardType.REWARD_TYPE_BINGO_TICKET;
		if (result == (int)TreasureRewardType.TREASURE_STARTBONUS_ITEM) return RewardType.REWARD_TYPE_START_BONUS_ITEM;

		return RewardType.REWARD_TYPE_INVALID;
	}

	/// <summary>
	/// Exactly one of the four display objects is left active for a valid type.
	/// </summary>
	void PerformGameObjectActivation(RewardType rewardType)
	{
		switch (rewardType)
		{
		case RewardType.REWARD_TYPE_ITEM:
			_resultItems.gameObject.SetActive( true );
			_resultFrames.SetActive( false );
			_resultTicket.SetActive( false );
			_resultStartBouns.gameObject.SetActive( false );
			break;
		case RewardType.REWARD_TYPE_FRAME:
			_resultItems.gameObject.SetActive( false );
			_resultFrames.SetActive( true );
			_resultTicket.SetActive( false );
			_resultStartBouns.gameObject.SetActive( false );
			break;
		case RewardType.REWARD_TYPE_BINGO_TICKET:
			_resultItems.gameObject.SetActive( false );
			_resultFrames.SetActive( false );
			_resultTicket.SetActive( true );
			_resultStartBouns.gameObject.SetActive( false );
			break;
		case RewardType.REWARD_TYPE_START_BONUS_ITEM:
			_resultItems.gameObject.SetActive( false );
			_resultFrames.SetActive( false );
			_resultTicket.SetActive( false );
			_resultStartBouns.gameObject.SetActive( true );
			break;
		}
	}

	/// <summary>
	/// All four valid types share one guide text.
	/// </summary>
	void SetResultGuideDesc(RewardType rewardType)
	{
		switch (rewardType)
		{
		case RewardType.REWARD_TYPE_ITEM:
		case RewardType.REWARD_TYPE_FRAME:
		case RewardType.REWARD_TYPE_BINGO_TICKET:
		case RewardType.REWARD_TYPE_START_BONUS_ITEM:
			_resultGuideDesc.Text = StringValues.GemBoxResultGuideDesc;
			break;
		}
	}



	void ProcessEachType(RewardType rewardType, XXP_TELRERO_V41_0_OpenTreasureChestToC resultMsg)
	{
		switch (rewardType)
		{
		case RewardType.REWARD_TYPE_ITEM:
			Process_Items( resultMsg.result );
			break;
		case RewardType.REWARD_TYPE_FRAME:
			Process_Frame( resultMsg.result );
			break;
		case RewardType.REWARD_TYPE_BINGO_TICKET:
			Process_BingoTicket();
			break;
		case RewardType.REWARD_TYPE_START_BONUS_ITEM:
			Process_StartBounus( resultMsg );
			break;
		}
	}

	/// <summary>
	/// Ruby amounts are inserted into the format string as text. Codes not listed here leave the
	/// previous animation and name in place.
	/// </summary>
	void Process_Items( int treasureRewardType )
	{
		switch( treasureRewardType )
		{
		case (int)TreasureRewardType.TREASURE_RUBY_10:
			_resultItems.PlayAnim( "Ruby" );
			_itemName.Text = string.Format( StringValues.GemBoxItemRuby, "10" );
			break;
		case (int)TreasureRewardType.TREASURE_RUBY_50:
			_resultItems.PlayAnim( "Ruby" );
			_itemName.Text = string.Format( StringValues.GemBoxItemRuby, "50" );
			break;
		case (int)TreasureRewardType.TREASURE_RUBY_100:
			_resultItems.PlayAnim( "Ruby" );
			_itemName.Text = string.Format( StringValues.GemBoxItemRuby, "100" );
			break;
		case (int)TreasureRewardType.TREASURE_EASYCOMBO_1:
			_resultItems.PlayAnim( "EasyCombo" );
			_itemName.Text = StringValues.EasyCombo;
			break;
		case (int)TreasureRewardType.TREASURE_LASTSPURT_1:
			_resultItems.PlayAnim( "LastSpurt" );
			_itemName.Text = StringValues.LastSpurt;
			break;
		case (int)TreasureRewardType.TREASURE_MULTIPLIER_1:
			_resultItems.PlayAnim( "Multiplier" );
			_itemName.Text = StringValues.Multiplier;
			break;
		case (int)TreasureRewardType.TREASURE_SUPERCANDY_1:
			_resultItems.PlayAnim( "SuperCandy" );
			_itemName.Text = StringValues.SuperCandy;
			break;
		}
	}

	void Process_Frame( int treasureRewardType )
	{
		// Destroying the old frame immediately, before creating the new one, keeps only one frame
		// under _resultFrames. The new frame is placed at zero position with unit scale.
		int frameIndex = GetFrameIndexByframeTreasureRewardType( treasureRewardType );
		if( _frame != null ) DestroyImmediate(_frame.gameObject);
		_frame = FrameManager.Instance.CreateFrame( frameIndex, _resultFrames.transform );
		_frame.transform.localPosition = Vector3.zero;
		_frame.transform.localScale = Vector3.one;
		_itemName.Text = string.Format( StringValues.GemBoxItemFrame, frameIndex );

		// Also marks the won frame as open in UserRecordPopup.
		UserRecordPopup.instance.SetOpenFrame( frameIndex );
	}

	void Process_BingoTicket()
	{
		_itemName.Text = StringValues.TicketName;
	}	

	void Process_StartBounus( XXP_TELRERO_V41_0_OpenTreasureChestToC resultMsg )
	{
		_itemName.Text = StringValues.StartBonusItemName;
		_resultStartBouns.Process( resultMsg );
	}

	/// <summary>
	/// Reads resultMsg.result first, so it needs a non-null reply. The steps run in order: activate
	/// the display, set the guide text, fill in the per-type content. The NormalSpin sound plays
	/// for every result.
	/// </summary>
	public void SetResult(XXP_TELRERO_V41_0_OpenTreasureChestToC resultMsg)
	{
		SoundTags sound = SoundTags.NormalSpin;
		RewardType rewardType = GetRewardType( resultMsg.result );

		PerformGameObjectActivation( rewardType );
		SetResultGuideDesc( rewardType );
		ProcessEachType( rewardType, resultMsg );

		Speaker.instance.Play(sound);			
	}

	public static int GetFrameIndexByframeTreasureRewardType( int frameTreasureRewardType )
	{
		// Integer division maps codes to frames: 20010001 gives 1, 20020001 gives 2, 20019999
		// still gives 1, and 21100001 gives (1090000 / 10000) + 1 = 110.
		return ((frameTreasureRewardType-FRAME_START_NUM) / 10000)+1;
	}

	public static bool IsFrameTreasureRewardType(int frameTreasureRewardType)
	{
		// Both ends of the range are included.
		if (FRAME_START_NUM <= frameTreasureRewardType && frameTreasureRewardType <= FRAME_END_NUM ) return true;
		return false;
	}


}
