/*
 * Shows a scroll list of per-pet hatch rates for a silver, gold or platinum minimon gotcha. Each
 * InitMinimonGotchaRate overload first clears the previous list and its items, then records the
 * tier. It then flattens the server's rate groups into one entry per pet id, sorted by grade and
 * then pet id, both descending. Finally it creates one list item per entry, scrolls to the top and
 * shows either the event date range or the ended subtitle.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class GotchaMinimonRatelInfo : CaramelBehaviour
{
	#region instance Func
	public static GotchaMinimonRatelInfo instance { get; private set; }

	#endregion instance Func
	
    #region GotchaRateCompare

	/// <summary>
	/// Compares y against x, so the order is descending. For example, (grade 3, id 10), (grade 5,
	/// id 2) and (grade 3, id 12) sort to (5, 2), (3, 12), (3, 10).
	/// </summary>
	private class GotchaRateCompare : IComparer<MinimonRateInfo> 
	{
		public int Compare(MinimonRateInfo x, MinimonRateInfo y)
		{
			if (y.pGrade == x.pGrade)
			{
				return y.pPetId.CompareTo(x.pPetId);
			}
			else
			{
				return y.pGrade.CompareTo(x.pGrade);	
			}
			
		} 
    }
		
	#endregion GotchaRateCompare
	
	#region MinimonRateInfo
    /// <summary>
    /// One displayed row. The grade and hatch rate are copied from the group that lists this pet
    /// id.
    /// </summary>
    private class MinimonRateInfo
    {
    	#region m_nGrade
    	private byte m_nGrade;
    	
    	public byte pGrade
		{
    		get { return m_nGrade; }
			set { m_nGrade = value; }
    	}
    	#endregion m_nGrade
    	
    	#region m_nHatchRate
    	private int m_nHatchRate;
    	
    	public int pHatchRate
		{
    		get { return m_nHatchRate; }
			set { m_nHatchRate = value; }
    	}
    	#endregion m_nHatchRate
    	
    	#region m_sPetId
    	private ushort m_sPetId;
    	
    	public ushort pPetId
		{
    		get { return m_sPetId; }
			set { m_sPetId = value; }
    	}
    	#endregion m_sPetId
    }
    #endregion MinimonRateInfo
    
    public SpriteText _EventDay;
	public GlobalText _EventEnded;
	public GlobalText _BottomDesc;
	public MinimonRateInfoItem _minimonRateInfoItem;
	public UIScrollList _listScorll;
	/// <summary>
	/// Null until the first SetMinimonRateInfoLst call creates it, and reused after that.
	/// </summary>
	private List<MinimonRateInfo> m_lstMinimonRateInfo;
	private GotchaRateCompare _gotchaRateCompare = new GotchaRateCompare();
	
	public enum EMinimonRateType
	{
		NONE = 0,
		SILVER,
		GOLD,
		PLATINUM,
		MAX,
	}
	
	private EMinimonRateType m_eMinimonRateType;
	
	public void Awake()
	{
		// Each Awake overwrites the static reference, so it points at the most recently awakened
		// instance.
		instance = this;
	}
	
	public void OnCloseButtonClicked()
	{
		Speaker.instance.Play(SoundTags.Close);
		LpLobbyControl.instance.OnCloseCommonLobbyState();
	}
	
	/// <summary>
	/// Must run before each refill; otherwise new entries are added after the old ones and
	/// duplicate items appear.
	/// </summary>
	private void InitData()
	{
		if (null != m_lstMinimonRateInfo)
		{
			m_lstMinimonRateInfo.Clear();
		}
		
		if (null != _listScorll)
        {
        	_listScorll.ClearList(true);
        }
	}
	
	public void InitMinimonGotchaRate(XXP_LINEPANGPANG_V57_0_SilverMinimonGotchaRateToC msg)
	{ 
		// The order matters: the list is filled before OnSetScrollInfo reads it, and the scroll
		// refresh comes after the items exist.
		InitData();
		
		m_eMinimonRateType = EMinimonRateType.SILVER;
		
		SetMinimonRateInfoLst(msg.rateInfoList);
		OnSetScrollInfo();
		RefreshScrollList(_listScorll);
		SetTitle(msg.isEvent, msg.startMon, msg.startDay, msg.endMon, msg.endDay);
		EnableDescription();
	}
	
	public void InitMinimonGotchaRate(XXP_LINEPANGPANG_V57_0_GoldMinimonGotchaRateToC msg)
	{
		InitData();
		
		m_eMinimonRateType = EMinimonRateType.GOLD;
		
		SetMinimonRateInfoLst(msg.rateInfoList);
		OnSetScrollInfo();
		RefreshScrollList(_listScorll);
		SetTitle(msg.isEvent, msg.startMon, msg.startDay, msg.endMon, msg.endDay);
		EnableDescription();
	}
	
	public void InitMinimonGotchaRate(XXP_LINEPANGPANG_V57_0_PlatinumMinimonGotchaRateToC msg)
	{
		InitData();
		
		m_eMinimonRateType = EMinimonRateType.PLATINUM;
		
		SetMinimonRateInfoLst(msg.rateInfoList);
		OnSetScrollInfo();
		RefreshScrollList(_listScorll);
		SetTitle(msg.isEvent, msg.startMon, msg.startDay, msg.endMon, msg.endDay);
		EnableDescription();
	}
	
	/// <summary>
	/// 스크롤 리스트 정보 설정.
	/// </summary>
	private void OnSetScrollInfo()
	{
		int nMinimonCount = 0;
		int nAllCount = m_lstMinimonRateInfo.Count;
		
		nMinimonCount = 0;
		for ( ; nMinimonCount < nAllCount ; nMinimonCount++)
    	{
    		// One item is created per sorted entry, so item order matches the sort.
    		MinimonRateInfoItem prefabItem = _listScorll.CreateItem(_minimonRateInfoItem.gameObject) as MinimonRateInfoItem;
			// This local is declared inside the loop body, so each delegate captures its own entry
			// rather than the loop counter's final value.
			MinimonRateInfo kcMinimonRateInfo = m_lstMinimonRateInfo[nMinimonCount];
			prefabItem.DoActiveTask
			( () =>
				{
        			prefabItem.InitListItem(kcMinimonRateInfo.pGrade, 
                					kcMinimonRateInfo.pHatchRate,
											kcMinimonRateInfo.pPetId);
				} 
			);
        }
        
        // Repositioning runs once, after every item has been created.
        _listScorll.RepositionItems();
	}
	
	/// <summary>
	/// 스크롤에 그려질 미니몬 해치정보를 List에 정보입력.
	/// </summary>
	/// <param name='rateInfoList'>
	/// Rate info list.
	/// </param>
	private void SetMinimonRateInfoLst(List<XXP_LINEPANGPANG_V57_0_PetRateInfo> rateInfoList)
	{
		if (null == m_lstMinimonRateInfo)
		{
			m_lstMinimonRateInfo = new List<MinimonRateInfo>();
		}
		
		// Every pet id in a group gets that group's grade and hatch rate. For example, grade 4,
		// rate 150 with ids [7, 9] adds (7, 4, 150) and (9, 4, 150), while a group with an empty
		// id list adds nothing.
		foreach (XXP_LINEPANGPANG_V57_0_PetRateInfo iter in rateInfoList)
    	{
    		int nAllMinimonCount = 0;
    		byte nGradeTemp = iter.grade;
    		int nHatchRateTemp = iter.hatchRate;
    		nAllMinimonCount = 0;
    		for ( ; nAllMinimonCount < iter.petIdList.Count ; nAllMinimonCount++)
        	{
        		MinimonRateInfo kcMinimonRateInfo = new MinimonRateInfo();
	    		kcMinimonRateInfo.pPetId = iter.petIdList[nAllMinimonCount];
	    		kcMinimonRateInfo.pGrade = nGradeTemp;
	    		kcMinimonRateInfo.pHatchRate = nHatchRateTemp;
	    		
	    		m_lstMinimonRateInfo.Add(kcMinimonRateInfo);
        	}
    	}
		
		//정렬.
		m_lstMinimonRateInfo.Sort(_gotchaRateCompare);
	}
	
	/// <summary>
	/// Refresh the scroll list.
	/// </summary>
	/// <param name='inList'>
	/// In list.
	/// </param>
	private void RefreshScrollList(UIScrollList inList)
    {
        inList.UpdateCamera();
        // Scrolling to 0 shows the start of the list, which holds the highest grade.
        inList.ScrollListTo(0);
    }
    
    private void SetTitle(bool isEvent, byte startMon, byte startDay, byte endMon, byte endDay)
    {
		// The bottom description is set in both branches; only the event line differs.
		SetGlobalText(_BottomDesc, ELpUITextGuid.Minimon_Rateinfo_Description);
    	
    	if (isEvent == true)
    	{
    		_EventDay.gameObject.SetActive(true);
    		_EventEnded.gameObject.SetActive(false);
    		// D2 pads each number to two digits, so month 3, day 7 through month 4, day 15 prints
    		// "03/07 ~ 04/15".
    		_EventDay.Text = string.Format("{0:D2}/{1:D2} ~ {2:D2}/{3:D2}", startMon, startDay, endMon, endDay);
    	}
    	else
    	{
    		_EventDay.gameObject.SetActive(false);
    		_EventEnded.gameObject.SetActive(true);
    		SetGlobalText(_EventEnded, ELpUITextGuid.Minimon_Rateinfo_Subtitle);
    	}
    }
    
    private void SetGlobalText(GlobalText kcGlobalText, ELpUITextGuid eUITextGuid)
    {
    	if (null == kcGlobalText)
    	{
        	return;
    	}
    	
    	if (null != kcGlobalText)
    	{
			int langIndex = GlobalText.GetLanguageIndex(LPUIManager.language);
			
			string value = Bootstrap.instance.GetUIText(eUITextGuid);

			// The text is stored in the current language's slot only when that index fits the
			// array; the displayed Text is set either way.
			if (langIndex < kcGlobalText.globalization.Length)
				kcGlobalText.globalization[langIndex] = value;
    		kcGlobalText.Text = value;
    	}
    }
    
	private void EnableDescription()
	{
	}
	
}
