/*
 * Builds a scrollable table of treasure-chest reward rates from a server message.
 * InitTreasureRateInfo is the entry point and must run the steps in order: it clears the old list,
 * sets the title, creates one slot per rate entry and then fills the slots. Slots are created in
 * rows through the scroll list, and the filled slots are kept in a flat array that SetItemRate
 * indexes. The last instance whose Awake ran is exposed as a static instance.
 */
using System.Collections.Generic;
using UnityEngine;

public class TreasureRateListItemContainer : UIListItemContainer
{
	public TreasureRateItem[] treasureItem;
}

public class TreasureRateInfo : CaramelBehaviour 
{
	public SpriteText _EventDay;
	public GlobalText _EventEnded;
	public GlobalText _BottomDesc;
	public UIScrollList _scrollList;
	public TreasureRateListItemContainer _rateListSet;

	private TreasureRateItem[] _rateItems;
	private TreasureRateListItemContainer[] _rateItemContainerLists;

	private bool m_bInitialize = false;

	public static TreasureRateInfo instance { get; private set;}
	public void Awake()
	{
		instance = this;
	}

    #region functhions
	/// <summary>
	/// 보물상자 접속시 캐싱에서 나온 아이템 정보에 따른 갯수를 서버받음
	/// </summary>
	/// <param name="nInventoryCount">N inventory count.</param>
	void CreateRateItemAll(int nInventoryCount)
	{
		// Needs one row for every four entries, rounded up; for example, 6 entries give 2 rows,
		// and 0 entries give no rows.
		int frameCount = nInventoryCount;
		_rateItems = new TreasureRateItem[nInventoryCount];

		int nRemainder = Mathf.CeilToInt(nInventoryCount / 4f);
		Debug.LogWarning("ServerFrameCount = " + nInventoryCount + ", frameSet Count = " + nRemainder);
		_rateItemContainerLists = new TreasureRateListItemContainer[nRemainder];

		//초과되는 아이템을 막기 위해 추가 
		int i = 0;
		int endCount = frameCount - 1;

		// i counts filled slots across all rows, so slots past the last entry are hidden; for
		// example, with 6 entries and 4 slots per row, row 2's last two slots are hidden.
		for (int j=0; j<_rateItemContainerLists.Length; ++j)
		{
			_rateItemContainerLists[j] = _scrollList.CreateItem(_rateListSet.gameObject) as TreasureRateListItemContainer;

			for (int k=0; k<_rateItemContainerLists[j].treasureItem.Length; ++k)
			{
				if (i > endCount)
				{
					_rateItemContainerLists[j].treasureItem[k].gameObject.SetActive(false);
				}
				else
				{
					if (i >= 0)
					{
						_rateItems[i] = _rateItemContainerLists[j].treasureItem[k];
						_rateItems[i].InitRateItem(i);
					}
					else
					{
						_rateItemContainerLists[j].treasureItem[k].gameObject.SetActive(false);
					}
					++i;
					if (nInventoryCount == 0)
					{
						nInventoryCount = -1;
					}
				}
			}
		}
		m_bInitialize = true;
	}

	public void OnCloseButtonClicked() 
	{
		Speaker.instance.Play(SoundTags.Close);
		LpLobbyControl.instance.OnCloseCommonLobbyState();
	}

	void SetTitle(bool isEvent, byte startMon, byte startDay, byte endMon, byte endDay)
	{
		SetGlobalText(_BottomDesc, ELpUITextGuid.TreasureChest_Rateinfo_Description);
		if (isEvent)
		{	
			//이벤트기간 
			_EventDay.gameObject.SetActive(true);
			_EventEnded.gameObject.SetActive(false);
			// Pads each number to two digits; for example, 3, 5, 4, 12 gives "03/05 ~ 04/12".
			_EventDay.Text = string.Format("{0:D2}/{1:D2} ~ {2:D2}/{3:D2}", startMon, startDay, endMon, endDay);
		}
		else
		{
			//이벤트 종료
			_EventDay.gameObject.SetActive(false);
			_EventEnded.gameObject.SetActive(true);
			SetGlobalText(_EventEnded, ELpUITextGuid.TreasureChest_Rateinfo_Subtitle);
		}
	}

	void SetGlobalText(GlobalText kcGlobalText, ELpUITextGuid eUITextGuid)
	{
		if (null == kcGlobalText)
			return;

		if (null != kcGlobalText)
		{
			int nLanguageIndex = GlobalText.GetLanguageIndex(LPUIManager.language);
			string szText = Bootstrap.instance.GetUIText(eUITextGuid);
			// Stores the text in the current language's slot only when that slot exists, and then
			// always shows it.
			if (nLanguageIndex < kcGlobalText.globalization.Length)
				kcGlobalText.globalization[nLanguageIndex] = szText;
			kcGlobalText.Text = szText; 
		}
	}

	/// <summary>
	/// 서버로 부터 받은 아이템의 갯수를 설정
	/// </summary>
	/// <param name="dicRateItem">Item rates by reward type.</param>
	void SetItemRate(Dictionary<int,int> dicRateItem)
	{
		int i=0;
		// Fills slots in the dictionary's enumeration order; the array was sized from the same
		// map's count, so there is one slot per key.
		foreach(var key in dicRateItem.Keys)
		{
			_rateItems[i].SetRateItem(key, dicRateItem[key]);
			++i;
		}
	}

	public void InitTreasureRateInfo(XXP_LINEPANGPANG_V57_0_TreasureChestRateToC info)
	{
		// Clearing first drops the previous rows and arrays, so reopening doesn't stack old slots
		// under the new ones.
		InitTreasureRateData();
		int nInventoryCount = info.rateMap.Count;		//전달받은 데이터의 개수로 체크

		SetTitle(info.isEvent, info.startMon, info.startDay, info.endMon, info.endDay);
		// Must run before SetItemRate, which writes into the _rateItems array this creates.
		CreateRateItemAll(nInventoryCount);
		SetItemRate(info.rateMap);
		_scrollList.ScrollListTo(0);
	}

	void InitTreasureRateData()
	{
		if (null != _scrollList)
		{
			_scrollList.ClearList(true);
		}
		
		if (null != _rateItemContainerLists)
		{
			_rateItemContainerLists = null;
		}
		
		if (null != _rateItems)
		{
			_rateItems = null;
		}
	}

    #endregion
}
