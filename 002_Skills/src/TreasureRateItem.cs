/*
 * Shows one reward and its drop rate inside a treasure-rate list slot. SetRateItem sorts a server
 * reward id into an item, frame, bingo ticket or start bonus. It shows only the matching child
 * object and then sets that object up. Frame rewards build a frame object through FrameManager and
 * register it with the parent list container. Item rewards remember their id, so the sprite
 * animation can be replayed when the object is enabled again.
 */
using UnityEngine;

public class TreasureRateItem : MonoBehaviour 
{
	// 프레임의 시작을 보상타입을 통해 체크 시작
	public const int FRAME_START_NUM = 20010001;
	/// <summary>
	/// The frame id range includes both ends; ids are spaced by 10000 per frame.
	/// </summary>
	public const int FRAME_END_NUM = 21100001;

	PackedSprite _frame;

    // 프레임의 달린 아이템과 함께 출력하기 위해 가지고 있어야 한다
    public UIListItemContainer _parentContainer;

    public GameObject _resultFrames;
	public PackedSprite _resultItems;
	public GameObject _resultTicket;
	public GameObject _resultStartBouns;
	
	public GlobalText _rateInfo;

	private bool m_bIsRewardTypeItem = false;
	private int m_nRewardType = -1;

    private enum RewardType
    {
		REWARD_TYPE_INVALID = -1,
		REWARD_TYPE_ITEM = 0,
		REWARD_TYPE_FRAME,
		REWARD_TYPE_BINGO_TICKET,
		REWARD_TYPE_START_BONUS_ITEM
    }

	/// <summary>
	/// Replays the item animation when the slot is re-enabled, for example when the list scrolls it
	/// back into view; only item rewards set the flag.
	/// </summary>
	public void OnEnable()
	{
		if(m_bIsRewardTypeItem)
		{
			Process_Items(m_nRewardType);
		}
	}

	/// <summary>
	/// Hides every reward visual and clears the rate text, so a reused slot shows nothing until
	/// SetRateItem runs.
	/// </summary>
	public void InitRateItem(int index)
	{
		m_bIsRewardTypeItem = false;
		_resultItems.gameObject.SetActive(false);
		_resultFrames.SetActive(false);
		_resultTicket.SetActive(false);
		_resultStartBouns.gameObject.SetActive(false);
		_rateInfo.Text = string.Empty; 
	}

	/// <summary>
	/// Sets the rate text first, then switches the visible child, then fills in that child's
	/// content.
	/// </summary>
	public void SetRateItem(int rewardType, int itemRate)
	{
		m_nRewardType = rewardType;
		SetRate(itemRate);
		RewardType type = GetRewardType(rewardType);
		PerformGameObjectActivation(type);
		ProcessEachType(type, rewardType);
	}

	void ProcessEachType(RewardType rewardType ,int rewardId)
	{
		switch (rewardType)
		{
			case RewardType.REWARD_TYPE_ITEM :
				m_bIsRewardTypeItem = true;
				Process_Items(rewardId);
				break;
			case RewardType.REWARD_TYPE_FRAME :
				Process_Frame(rewardId);
				break;
			case RewardType.REWARD_TYPE_BINGO_TICKET :
				Process_BingoTicket();
				break;
			case RewardType.REWARD_TYPE_START_BONUS_ITEM :
				Process_StartBounus();
				break;
			default : break;
		}
	}

	void Process_BingoTicket()
	{
		_resultTicket.gameObject.SetActive(true);
	}

	void Process_StartBounus()
	{
		_resultStartBouns.gameObject.SetActive(true);
	}

	void Process_Items(int treasureRewardType)
	{
		switch(treasureRewardType)
		{
			// All three jewel sizes share the same Ruby animation.
			case (int)EServerTreasureReawardTypeGroup.POWERUP_JEWEL_01:
				_resultItems.PlayAnim("Ruby");
				break;
			case (int)EServerTreasureReawardTypeGroup.POWERUP_JEWEL_05:
				_resultItems.PlayAnim("Ruby");
				break;

			case (int)EServerTreasureReawardTypeGroup.POWERUP_JEWEL_10:
				_resultItems.PlayAnim("Ruby");
				break;
				
			case (int)EServerTreasureReawardTypeGroup.POWERUP_COMBO:
				_resultItems.PlayAnim("EasyCombo");
				break;
				
			case (int)EServerTreasureReawardTypeGroup.POWERUP_LASTSPURT:
				_resultItems.PlayAnim("LastSpurt");
				break;

			case (int)EServerTreasureReawardTypeGroup.POWERUP_ONEMULTI:
				_resultItems.PlayAnim("Multiplier");
				break;

			case (int)EServerTreasureReawardTypeGroup.POWERUP_SUPERCANDY:
				_resultItems.PlayAnim("SuperCandy");
				break;
		}
	}

	void PerformGameObjectActivation(RewardType rewardType)
	{
		
		switch (rewardType)
		{
			case RewardType.REWARD_TYPE_ITEM :
				_resultItems.gameObject.SetActive(true);
				_resultFrames.SetActive(false);
				_resultTicket.SetActive(false);
				_resultStartBouns.gameObject.SetActive(false);
				break;
			case RewardType.REWARD_TYPE_FRAME :
				_resultItems.gameObject.SetActive(false);
				_resultFrames.SetActive(true);
				_resultTicket.SetActive(false);
				_resultStartBouns.gameObject.SetActive(false);
				break;
			case RewardType.REWARD_TYPE_BINGO_TICKET :
				_resultItems.gameObject.SetActive(false);
				_resultFrames.SetActive(false);
				_resultTicket.SetActive(true);
				_resultStartBouns.gameObject.SetActive(false);
				break;
			case RewardType.REWARD_TYPE_START_BONUS_ITEM :
				_resultItems.gameObject.SetActive(false);
				_resultFrames.SetActive(false);
				_resultTicket.SetActive(false);
				_resultStartBouns.gameObject.SetActive(true);
				break;
			default : break;
		}
	}

	void Process_Frame(int treasureRewardType)
	{
		// Before building a new frame, it removes any previous frame and its direct children from
		// the container and destroys it, so repeated calls leave only one frame.
		int frame_index = GetFrameIndexByframeTreasureRewardType(treasureRewardType);

		if (null != _frame)
		{ 
			if (null != _parentContainer)
			{
				for (int i=0; i<_frame.transform.childCount; ++i)
				{
					_parentContainer.RemoveChild(_frame.transform.GetChild(i).gameObject);
				}
				_parentContainer.RemoveChild(_frame.gameObject);
			}
			Object.Destroy(_frame.gameObject);
		}

		_frame = FrameManager.Instance.CreateFrame(frame_index,_resultFrames.transform);
		if (null == _frame)
			return;
		
		_frame.transform.localPosition = Vector3.zero;
		_frame.transform.localScale = Vector3.one;

		if (null != _parentContainer)
		{
			_parentContainer.AddChild(_frame.gameObject);
			// Registers the frame and each of its direct children with the container, so the list
			// treats them as part of this item.
			for (int i=0; i<_frame.transform.childCount; ++i)
			{
				_parentContainer.AddChild(_frame.transform.GetChild(i).gameObject);
			}
		}
	}

	RewardType GetRewardType(int result)
	{
		// The frame range is checked first, so any id inside it counts as a frame, whatever else
		// it equals.
		if (IsFrameTreasureRewardType(result))
		{
			return RewardType.REWARD_TYPE_FRAME;
		}

		if ((result == (int)EServerTreasureReawardTypeGroup.POWERUP_LASTSPURT) || (result == (int)EServerTreasureReawardTypeGroup.POWERUP_ONEMULTI)
			|| (result == (int)EServerTreasureReawardTypeGroup.POWERUP_COMBO) || (result == (int)EServerTreasureReawardTypeGroup.POWERUP_SUPERCANDY) 
			|| (result == (int)EServerTreasureReawardTypeGroup.POWERUP_JEWEL_01) || (result == (int)EServerTreasureReawardTypeGroup.POWERUP_JEWEL_05) || (result == (int)EServerTreasureReawardTypeGroup.POWERUP_JEWEL_10))
		{
			return RewardType.REWARD_TYPE_ITEM;
		}

		if(result == (int)EServerTreasureReawardTypeGroup.REWARD_BINGO_TICKET)
		{
			return RewardType.REWARD_TYPE_BINGO_TICKET;
		}

		if(result == (int)EServerTreasureReawardTypeGroup.REWARD_STARTBONUS_ITEM)
		{
			return RewardType.REWARD_TYPE_START_BONUS_ITEM;
		}

		return RewardType.REWARD_TYPE_INVALID;
	}

	public static int GetFrameIndexByframeTreasureRewardType(int frameTreasureRewardType)
	{
		// Uses integer division: 20010001 gives 1, 20020001 gives 2, and 21100001 gives 110.
		return ((frameTreasureRewardType - FRAME_START_NUM) / 10000) + 1;
	}

	public static bool IsFrameTreasureRewardType(int frameTreasureRewardType)
	{
		if(FRAME_START_NUM <= frameTreasureRewardType && FRAME_END_NUM >= frameTreasureRewardType)
		{
			return true;
		}
		return false;
	}

	public void SetRate(int rate)
	{
		// A rate of zero shows no text at all, rather than "0.00 %".
		if (rate == 0)
		{
			_rateInfo.Text = string.Empty; 
		}
		else
		{
			// The rate is in hundredths of a percent; for example, 1234 shows as "12.34 %".
			float _rate = (float)(rate/100f);
			string str = string.Format("{0:f2} %", _rate);
			_rateInfo.Text = str; 
		}
	}
}
