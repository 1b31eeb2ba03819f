/*
 * Builds one tower entry of a quest list: floor markers carrying player photos, reward markers
 * beside their floors, and either the main quest panel or a status panel chosen from the player's
 * tower. SetQuestTowerType has to run before the Init calls. Both Init calls turn absolute quest
 * numbers into floors of this tower by subtracting (tower − 1) × 100, and GetPosY turns a floor
 * into a height. InitPopQuestRank keeps a copy of the last user list and rebuilds markers only
 * when the new list differs. ResetContents destroys all markers and empties the cached lists.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class PopQuestListItem : UIListItemContainer
{	
	public PopQuestRank _popRankPrefab;
	public PopQuestReward _popRewardPrefab;
	
	public GameObject _infoButton;
	
	public GameObject _currentQuest;
	public GameObject _questImage;
	public SpriteText _questFloor;
	public GameObject _allQuestComplete;
	
	public GameObject _currentPrgBase;
	public GameObject _currentPrgBase_tutorial;
	public SpriteText _questPrg;
	public SpriteText _questPrg_tutorial;
	public SpriteText _questDesc;
	public SpriteText _questDesc_shadow;

	public SpriteText _keyPrice;
	public UIButton _immKey;
	
	public Transform mainPanel;
	public Transform _subPanel_ThisTowerIsClear;
	public Transform _subPanel_ThisLastTowerIsClear;
	public Transform _subPanel_CannotPlayThisTower;
	
	public GlobalText _subPanel_ThisTowerIsClear_Title;
	public GlobalText _subPanel_ThisTowerIsClear_Title_Shadow;
	public GlobalText _subPanel_ThisTowerIsClear_Desc;
	public GlobalText _subPanel_ThisTowerIsClear_Desc_Shadow;
	
	public GlobalText _subPanel_ThisLastTowerIsClear_Title;
	public GlobalText _subPanel_ThisLastTowerIsClear_Title_Shadow;
	public GlobalText _subPanel_ThisLastTowerIsClear_Desc;
	public GlobalText _subPanel_ThisLastTowerIsClear_Desc_Shadow;
	
	public GlobalText _subPanel_CannotPlayThisTower_Desc;
	public GlobalText _subPanel_CannotPlayThisTower_Desc_Shadow;
	
	
	private QuestHelpBtnType _helpBtnType;

	/// <summary>
	/// Key price from the last main-panel message; zero selects the tutorial progress layout and
	/// leaves the key button untouched.
	/// </summary>
	private int _immediateCommitPrice;

	public delegate void UseKeyQuestCompleteDelegate();
	public UseKeyQuestCompleteDelegate OnUseKeyQuestComplete;
	
	public delegate void InfoButtonClickedDelegate();
	public InfoButtonClickedDelegate OnInfoButtonClicked;
	
	/// <summary>
	/// Spawned markers, destroyed and refilled on each rebuild or reset.
	/// </summary>
	private List<PopQuestReward> _popRewardList = new List<PopQuestReward>();
	private List<PopQuestRank> _popRankList = new List<PopQuestRank>();
	
	/// <summary>
	/// Holds the caller's list itself, not a copy, so clearing it in ResetContents also empties the
	/// caller's list.
	/// </summary>
	private List<XXP_DALLADOR_V25_QuestRewardInfo> _popRewardInfoList = new List<XXP_DALLADOR_V25_QuestRewardInfo>();
	
	/// <summary>
	/// Snapshot of the last user list, used only to decide whether InitPopQuestRank must rebuild.
	/// </summary>
	private List<XXP_LINEPANGPANG_V25_QuestUserInfo> _popUserList  = new List<XXP_LINEPANGPANG_V25_QuestUserInfo>();
	
	
	/// <summary>
	/// Heights are local units: the tower spans 600 units, GRADE_INTERVAL is 6 per floor, and
	/// FRAME_INTERVAL is the minimum gap between markers, so at most 12 gaps fit.
	/// </summary>
	private static float TOWER_BOTTOM = -744.0f;
	private static float TOWER_TOP = -144.0f;
	private static float TOWER_FRAME_TOP = -44.0f;
	private static float TOWER_HEIGHT = PopQuestListItem.TOWER_TOP - PopQuestListItem.TOWER_BOTTOM;
	private static float GRADE_INTERVAL = PopQuestListItem.TOWER_HEIGHT / 100.0f;
	private static float FRAME_INTERVAL = 50.0f;
	/// <summary>
	/// Reward markers sit 30 units below their floor height.
	/// </summary>
	private static float FLOOR_CORRENT = -30.0f;
	
	public uint _questTowerType;

	/// <summary>
	/// These forwarders call the delegates directly, so the delegates must be assigned before
	/// either runs.
	/// </summary>
	void UseKeyQuestComplete()
	{
		OnUseKeyQuestComplete();
	}
	
	void InfoButtonClicked()
	{
		OnInfoButtonClicked();
	}
	
	public void SetHiddenMainPanel(bool isHide)
	{
		mainPanel.gameObject.SetActive(!isHide);
	}
	public void SetQuestTowerType(uint questTowerType)
	{
		_questTowerType = questTowerType;
	}
	
	/// <summary>
	/// True only when both lists have the same size and every incoming user is found by userNo with
	/// an unchanged questNo; order does not matter.
	/// </summary>
	public bool IsEqualWithSavedUserList(List<XXP_LINEPANGPANG_V25_QuestUserInfo> userList)
	{
		// Two empty lists leave the loop unrun and return false, so an empty list always takes the
		// rebuild path.
		bool isEqual = false;
		if(_popUserList.Count != userList.Count)
		{
			isEqual = false;
		}
		else
		{
			for(int i = 0; i < userList.Count; i++)
			{
				int index = -1;
				for(int j = 0; j < _popUserList.Count; j++)
				{
					// If userNo repeats in the saved list, only its first match is compared.
					if(_popUserList[j].userNo == userList[i].userNo)
					{
						index = j;
						isEqual = true;
						break;
					}
				}
				if(index != -1)
				{
					if(_popUserList[index].questNo != userList[i].questNo)
					{
						isEqual = false;
						break;
					}
				}
				else
				{
					isEqual = false;
					break;
				}
			}
		}
		return isEqual;
	}
	
	/// <summary>
	/// Floor 1 maps to TOWER_BOTTOM; floor 50 gives -744 + 6 × 49 = -450.
	/// </summary>
	public float GetPosY(uint floor)
	{
		float posY = TOWER_BOTTOM + GRADE_INTERVAL * (floor - 1);
		return posY;
	}
	
	/// <summary>
	/// Expects userList grouped by questNo; myIndex is the player's position in that list, and a
	/// value matching no index marks no one.
	/// </summary>
	public void InitPopQuestRank(List<XXP_LINEPANGPANG_V25_QuestUserInfo> userList, int myIndex)
	{
		bool isEqual = IsEqualWithSavedUserList(userList);
		
		if(!isEqual)
		{
			foreach(PopQuestRank popRank in _popRankList)
			{
				if(popRank != null)
				{
					Destroy(popRank.gameObject);
				}
			}
			_popRankList.Clear();
			
			float accumulator = 0f;
			int floorCount = 0;
			uint beforeQuestNo = 0;
			// Counts runs of consecutive equal questNo values, so equal quests form one marker
			// only when they are adjacent.
			for (int i = 0; i < userList.Count; i++)
			{
				if(beforeQuestNo != userList[i].questNo)
				{
					floorCount++;
					beforeQuestNo = userList[i].questNo;
				}
			}
			
			int maxFrameCount = (int)(PopQuestListItem.TOWER_HEIGHT / PopQuestListItem.FRAME_INTERVAL);
			int preFloorCount = floorCount;
			
			bool isSameFloorOverMax = false;
			float interval = 0f;
			// Too many floors to keep 50-unit gaps: markers are spread evenly from TOWER_BOTTOM up
			// to TOWER_FRAME_TOP instead.
			if(floorCount > maxFrameCount)
			{
				isSameFloorOverMax = true;
				interval = (TOWER_FRAME_TOP - TOWER_BOTTOM) / (floorCount - 1);
			}
			
			int rankPosX = 180;
			beforeQuestNo = 0;
			PopQuestRank preRank = null;
			// Starts one gap below the bottom so the first marker may sit at TOWER_BOTTOM itself.
			float beforePosY = TOWER_BOTTOM - PopQuestListItem.FRAME_INTERVAL;
			
			int photoCount = 0;
			for (int i = 0; i < userList.Count; i++)
			{
				// Every entry, skipped ones included, lowers z by 0.1, so each new marker gets a
				// distinct depth.
				accumulator -= 0.1f;
				// Tower-relative floor: in tower 2, quest 137 becomes floor 37.
				uint userQuestNo = userList[i].questNo - ((_questTowerType - 1) * 100);
				string photoURL = userList[i].photoURL;
				Logger.Log("photoURL = " + photoURL);
				long userSno = userList[i].userNo;
				bool isMe = i == myIndex;
				// Same floor as the previous entry: its photo joins that marker. photoCount
				// reaches 5 on the sixth entry, so each marker shows at most five photos, even
				// when a later entry is the player's.
				if(beforeQuestNo == userQuestNo)
				{
					photoCount++;
					if(photoCount >= 5)
					{
						continue;
					}
					if(null != preRank)
					{
						preRank.SetQuestTowerType(_questTowerType);
						preRank.AddRankPhoto(photoURL, isMe, userSno);
					}
				}
				else
				{
					photoCount = 0;
					Transform parent = transform;
					PopQuestRank popRank = Instantiate(_popRankPrefab) as PopQuestRank;
					popRank.name = _popRankPrefab.name;
					popRank.transform.parent = parent;
					popRank.SetQuestTowerType(_questTowerType);
					preRank = popRank;
					
					float posY = GetPosY(userQuestNo);
					
					if(isSameFloorOverMax)
					{
						// With 15 floors the interval is 700 / 14 = 50, so markers run from -744
						// up to -44.
						posY = TOWER_BOTTOM + (interval * (preFloorCount - floorCount));
					}
					else
					{
						// Pushes the marker up to keep at least FRAME_INTERVAL above the previous
						// one.
						if(beforePosY + PopQuestListItem.FRAME_INTERVAL > posY)
						{
							posY = beforePosY + PopQuestListItem.FRAME_INTERVAL;
							
						}
						
						// Stored before the top clamp, so the next gap is measured from the
						// unclamped height.
						beforePosY = posY;
						// floorCount still counts this marker and all markers after it. With 3
						// left at -150, 150 − 150 = 0 exceeds -44, so the marker drops to -194,
						// leaving 50 units per remaining marker.
						if(floorCount * PopQuestListItem.FRAME_INTERVAL + posY > TOWER_FRAME_TOP)
						{
							posY = TOWER_FRAME_TOP - PopQuestListItem.FRAME_INTERVAL * floorCount;
						}
					}
					
					Vector3 rankPos = new Vector3(rankPosX, posY, -3 + accumulator);
					if(isMe)
					{
						rankPos.z -= 10;
					}
					// SetMyRank must precede SetFloor, since it resets the photo count and creates
					// the material. localPosition must be set before SetFloor, which reads the
					// world position to size the connector.
					popRank.SetMyRank(isMe);
					popRank.transform.localPosition = rankPos;
					popRank.SetFloor(userQuestNo, _questTowerType);
					popRank.AddRankPhoto(photoURL, isMe, userSno);
					_popRankList.Add(popRank);
					floorCount--;
				}
				beforeQuestNo = userQuestNo;
			}
		}
		// The snapshot is replaced whether or not markers were rebuilt.
		_popUserList.Clear();
		// A copy of the caller's list is kept for the next comparison.
		_popUserList = new List<XXP_LINEPANGPANG_V25_QuestUserInfo>(userList);
		
	}

	/// <summary>
	/// Replaces all reward markers, one per entry in rewardList, each at its floor height on the
	/// right side.
	/// </summary>
	public void InitPopQuestReward(List<XXP_DALLADOR_V25_QuestRewardInfo> rewardList )
	{
		_popRewardInfoList = rewardList;

		foreach(PopQuestReward popReward in _popRewardList)
		{
			if(popReward != null)
			{
				Destroy(popReward.gameObject);
			}
		}
		_popRewardList.Clear();
		
		for(int i = 0; i < _popRewardInfoList.Count; i++)
		{
			PopQuestReward popReward = Instantiate(_popRewardPrefab) as PopQuestReward;
			if(null != popReward)
			{
				_popRewardList.Add(popReward);
			}
		}
		
		int index = 0;
		foreach(PopQuestReward popReward in _popRewardList)
		{
			
			if(null != popReward)
			{
				Transform parent = transform;
				popReward.name = "PopQuestReward";
				popReward.transform.parent = parent;
				
				// Tower 2, quest 137: floor 37 gives -744 + 216 = -528, then -558 after the
				// offset.
				float posY = GetPosY(_popRewardInfoList[index].questNo - ((uint)(_questTowerType - 1) * 100)) + FLOOR_CORRENT;
				popReward.transform.localPosition = new Vector3(380, posY, -10);
				// The label shows the absolute quest number, not the tower-relative floor.
				popReward._floorCount.Text = string.Format(StringValues.PopQuestFloor, _popRewardInfoList[index].questNo);
				popReward.SetRewardTypeCount(_popRewardInfoList[index].rewardType, _popRewardInfoList[index].rewardParam);
				index++;
			}
		}
		
	}

	/// <summary>
	/// Hides every panel and the info button, then shows the one panel that fits the player's tower
	/// relative to this tower.
	/// </summary>
	public void InitMainPanel( int myQuestTowerType, XXP_TELRERO_V31_1_QuestMainToC msg )
	{		
		Logger.Log(string.Format("PopQuestListItem::InitMainPanel() QuestTowerType : {0}", _questTowerType));
		_infoButton.SetActive(false);
		mainPanel.gameObject.SetActive(false);
		
		_subPanel_ThisTowerIsClear.gameObject.SetActive(false);
		_subPanel_ThisLastTowerIsClear.gameObject.SetActive(false);
		_subPanel_CannotPlayThisTower.gameObject.SetActive(false);
		
		
		// 처음 한번 1층으로 셋팅
		// 나의 쿼스트 타워가 -1이며, 쿼스트 타워의 id가 쿠키타워(1) 이라면
		if(myQuestTowerType == -1 && _questTowerType == (int)QuestTowerType.QST_TOWER_TP_COOKIE)
		{
			SetPanel_FirstLevel(msg);
			
		}
		//서버의 나의 쿼스트 타워가 아니라면
		else if(myQuestTowerType > _questTowerType)
		{
			SetPanel_ThisTowerIsClear();
		}
		//내 쿼스트 타워보다 상위 타워일 경우
		else if(myQuestTowerType < _questTowerType)
		{
			SetPanel_CannotPlayThisTower();
		}
		//CONQUEST IS OVER
		else if(msg.questNo == msg.lastQuestNo && _questTowerType == (int)QuestTowerType.QST_TOWER_TP_CANDY)
		{
			SetPanel_ThisLastTowerIsClear();
		}
		else
		{
			SetPanel_MyQuestTower(msg);
		}
	}
	
	/// <summary>
	/// Shows the active quest with its progress and, when a key price is set, the key-completion
	/// button.
	/// </summary>
	void SetPanel_MyQuestTower(XXP_TELRERO_V31_1_QuestMainToC msg)
	{	
		mainPanel.gameObject.SetActive(true);
		_currentPrgBase.gameObject.SetActive(true);
		_currentPrgBase_tutorial.gameObject.SetActive(false);
		
		_helpBtnType = (QuestHelpBtnType)msg.helpBtnType;
		if (_helpBtnType != QuestHelpBtnType.QHB_TP_NONE)
		{
			// Info 버튼
			_infoButton.SetActive(true);
		}
		
		_questImage.SetActive(true);
		_allQuestComplete.SetActive(false);
		_currentQuest.SetActive(false);

		_questDesc.gameObject.SetActive(true);
		_questDesc_shadow.gameObject.SetActive(true);
		
		// Appends to the message object itself, so later readers of msg see the extended title.
		if(msg.questNo == 39)
		{
			msg.questTitle = msg.questTitle + "\n" + StringValues.PopQuestSlotInfo;
		}
		
		string desc = msg.questTitle;
		
		_questDesc.Text = _questDesc_shadow.Text = desc;
		
		_questFloor.Text = string.Format(StringValues.PopQuestFloor, msg.questNo);
		_immediateCommitPrice = (int)msg.immediateCommitPrice;
	
		if( _immediateCommitPrice == 0 )
		{
			// 보상 버튼 비활성, 키 사용 버튼 비활성
			_currentPrgBase_tutorial.gameObject.SetActive(true);
			_currentPrgBase.gameObject.SetActive(false);
			
			// Color codes make the current count white and the goal yellow; N0 adds group
			// separators, giving 1,500 / 3,000.
			_questPrg_tutorial.Text = string.Format("[#ffffff]{0:N0} [#ffed23]/ {1:N0}", msg.curCount, msg.goalCount);
		}
		else
		{
			
			// 보상 버튼 활성화
			_currentPrgBase_tutorial.gameObject.SetActive(false);
			_currentPrgBase.gameObject.SetActive(true);
			
			// Key로 즉시완료가 가능할 경우
			_questPrg.Text = string.Format("[#ffffff]{0:N0} [#ffed23]/ {1:N0}", msg.curCount, msg.goalCount);
			_immKey.controlIsEnabled = true;
			_keyPrice.Text = _immediateCommitPrice.ToString();
		}
	}
	
	/// <summary>
	/// Initial state for a player without a tower: quest text and tutorial progress only, with no
	/// key price or info button.
	/// </summary>
	public void SetPanel_FirstLevel(XXP_TELRERO_V31_1_QuestMainToC msg)
	{
		mainPanel.gameObject.SetActive(true);
		
		_questImage.SetActive(false);
		_allQuestComplete.SetActive(false);
		_currentQuest.SetActive(true);
		
		_currentPrgBase.SetActive(false);
		_currentPrgBase_tutorial.SetActive(true);
		
		
		_questDesc.gameObject.SetActive(true);
		_questDesc_shadow.gameObject.SetActive(true);

		
		string desc = msg.questTitle;
		
		_questDesc.Text = _questDesc_shadow.Text = desc;
		
		_questPrg_tutorial.Text = string.Format("[#ffffff]{0:N0} [#ffed23]/ {1:N0}", msg.curCount, msg.goalCount);
	}
	
	/// <summary>
	/// Only the cookie and cake towers set text here; other types keep whatever text the subpanel
	/// already holds.
	/// </summary>
	public void SetPanel_ThisTowerIsClear()
	{
		_subPanel_ThisTowerIsClear.gameObject.SetActive(true);
		
		switch ((QuestTowerType)_questTowerType) {
		case QuestTowerType.QST_TOWER_TP_COOKIE:
			string title = StringValues.PopQuestAllQuestCompleteTitle;
			_subPanel_ThisTowerIsClear_Title.Text = _subPanel_ThisTowerIsClear_Title_Shadow.Text = title;
			string desc = StringValues.PopQuestAllComplete_CookieTower;
			_subPanel_ThisTowerIsClear_Desc.Text = _subPanel_ThisTowerIsClear_Desc_Shadow.Text = desc;
			break;
		case QuestTowerType.QST_TOWER_TP_CAKE:
			title = StringValues.PopQuestAllQuestCompleteTitle;
			_subPanel_ThisTowerIsClear_Title.Text = _subPanel_ThisTowerIsClear_Title_Shadow.Text = title;
			desc = Bootstrap.instance.GetUIText(ELpUITextGuid.TEXT_CANDYTOWER_DESC_COMPLETE);
			_subPanel_ThisTowerIsClear_Desc.Text = _subPanel_ThisTowerIsClear_Desc_Shadow.Text = desc;
			break;
		default:
			break;
		}
	}
	
	public void SetPanel_ThisLastTowerIsClear()
	{
		_subPanel_ThisLastTowerIsClear.gameObject.SetActive(true);
		
		string title = StringValues.PopQuestAllQuestCompleteTitle;
		_subPanel_ThisLastTowerIsClear_Title.Text = _subPanel_ThisLastTowerIsClear_Title_Shadow.Text = title;
		
		string desc = StringValues.PopQuestAllComplete;
		
		_subPanel_ThisLastTowerIsClear_Desc.Text = _subPanel_ThisLastTowerIsClear_Desc_Shadow.Text = desc;
	}
	
	/// <summary>
	/// The cookie case writes no text, so its description stays unchanged.
	/// </summary>
	public void SetPanel_CannotPlayThisTower()
	{
		_subPanel_CannotPlayThisTower.gameObject.SetActive(true);
		
		switch ((QuestTowerType)_questTowerType) {
		case QuestTowerType.QST_TOWER_TP_COOKIE:
			break;
		case QuestTowerType.QST_TOWER_TP_CAKE:
			string desc = StringValues.PopQuestLetsConquer_CakeTower;
			_subPanel_CannotPlayThisTower_Desc.Text = _subPanel_CannotPlayThisTower_Desc_Shadow.Text = desc;
			break;
		case QuestTowerType.QST_TOWER_TP_CANDY:
			desc = Bootstrap.instance.GetUIText(ELpUITextGuid.TEXT_CANDYTOWER_DESC_CHALLENGE);
			_subPanel_CannotPlayThisTower_Desc.Text = _subPanel_CannotPlayThisTower_Desc_Shadow.Text = desc;
			break;
		default:
			break;
		}
	}
	
	/// <summary>
	/// Disables the key button for 2 seconds; cancelling a pending unlock first means repeated
	/// calls restart the full window.
	/// </summary>
	public void LockKeyButton()
	{
		_immKey.controlIsEnabled = false;
		if(this.IsInvoking(UnlockKeyButton))
		{
			this.CancelInvoke(UnlockKeyButton);
		}
		this.Invoke(UnlockKeyButton, 2.0f);
	}
	
	/// <summary>
	/// Cancels any pending timed unlock so a manual unlock leaves nothing scheduled.
	/// </summary>
	public void UnlockKeyButton()
	{
		_immKey.controlIsEnabled = true;
		
		if(this.IsInvoking(UnlockKeyButton))
		{
			this.CancelInvoke(UnlockKeyButton);
		}
	}
	
	/// <summary>
	/// DestroyImmediate removes the markers within this call, so markers created right after never
	/// coexist with old ones.
	/// </summary>
	public void ResetContents()
	{
		_popUserList.Clear();
		foreach(PopQuestRank popRank in _popRankList)
		{
			if(popRank != null)
			{
				DestroyImmediate(popRank.gameObject);
			}
		}
		_popRankList.Clear();
		
		_popRewardInfoList.Clear();
		foreach(PopQuestReward popReward in _popRewardList)
		{
			if(popReward != null)
			{
				DestroyImmediate(popReward.gameObject);
			}
		}
		_popRewardList.Clear();
		
	}
}
