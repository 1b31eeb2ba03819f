/*
 * Drives a scroll list of quest tower items, one per tower type, with types numbered from 1 by
 * position. Start hooks the drag, release and auto-scroll callbacks. A pointer release or the
 * next/previous methods snap the list to a neighbouring index. When an auto-scroll settles, the
 * normalized position becomes a tower type, and a change sends a new request while the quest popup
 * is open. InitQuestMain applies the reply and jumps to the player's tower only on its first call
 * after a reset.
 */
using UnityEngine;

public class PopQuestScrollList : UIScrollList
{
    public static Caramel caramel
    {
        get
        {
            return Caramel.instance;
        }
    }

    /// <summary>
    /// Set in Awake, so the last list to wake owns it.
    /// </summary>
    public static PopQuestScrollList instance { get; private set; }
    
    private int _myIndex = -1;
    private int m_nCurrQuestTowerType = -1;

    private PopQuestListItem _currentTowerItem;

    private const int MIN_TOWER_COUNT = 1;
    /// <summary>
    /// Index clamps use MAX_TOWER_COUNT - 1, which keeps view indices within 0..2 whatever
    /// items.Count is.
    /// </summary>
    private const int MAX_TOWER_COUNT = 3;
    private float _curQuestTowerScrollPosition;
    public int _myQuestTowerType = -1;

    /// <summary>
    /// Cleared after the first jump in InitQuestMain and set again by
    /// RefreshNeedToScrollToMyQuestTower.
    /// </summary>
    private bool bNeedToScrollToMyQuestTower = true;

    /// <summary>
    /// True from the first drag event until pointer release, so later drag events cannot overwrite
    /// the start-of-drag position and index.
    /// </summary>
    private bool _isCaptureScrollPosition = false;
    private float _capturedScrollPosition = 0.0f;

    private int m_nCurrViewTowerIndex = -1;
    private int m_nCapturedQuestTowerIndex = 0;
    
    protected void Awake ()
    {
        base.Awake();

        instance = this;
    }

    private void Start()
    {
        base.Start();

        // Types are 1-based: item 0 gets type 1, item 2 gets type 3.
        for(int i = 0; i < items.Count; ++i)
        {
            (items[i] as PopQuestListItem).SetQuestTowerType((uint)(i + 1));
        }

        // These assignments are the only link from list events to the handlers below.
        OnAutoScrollingFinished = AutoScrollFinished;
        OnPointerReleased = PointerReleased;
        OnListDragged = ListDragged;
    }

    public void ScrollToNextItem()
    {
        // For example, from index 2 the increment gives 3, which clamps back to 2, so stepping
        // past the last tower re-targets it.
        m_nCurrViewTowerIndex++;

        if(MAX_TOWER_COUNT - 1 < m_nCurrViewTowerIndex)
            m_nCurrViewTowerIndex = MAX_TOWER_COUNT - 1;

        Logger.Log(string.Format("PopQuestScrollList::ScrollToNextItem() CurIndex : {0}", m_nCurrViewTowerIndex));
        
        base.ScrollToItem(m_nCurrViewTowerIndex, 0.3f);
    }

    public void ScrollToPreviousItem()
    {
        m_nCurrViewTowerIndex--;

        if(m_nCurrViewTowerIndex < 0)
            m_nCurrViewTowerIndex = 0;

        Logger.Log(string.Format("PopQuestScrollList::ScrollToNextItem() CurIndex : {0}", m_nCurrViewTowerIndex));

        base.ScrollToItem(m_nCurrViewTowerIndex, 0.3f);
    }

    public void SetUseKeyQuestCompleteDelegate(PopQuestListItem.UseKeyQuestCompleteDelegate OnUseKeyQuestComplete)
    {
        for(int i = 0; i < items.Count; ++i)
        {
            ((PopQuestListItem)items[i]).OnUseKeyQuestComplete = OnUseKeyQuestComplete;
        }
    }

    public void SetInfoButtonClickedDelegate(PopQuestListItem.InfoButtonClickedDelegate OnInfoButtonClicked)
    {
        for(int i = 0; i < items.Count; ++i)
        {
            ((PopQuestListItem)items[i]).OnInfoButtonClicked = OnInfoButtonClicked;
        }
    }

    public void InitQuestMain(XXP_TELRERO_V31_1_QuestMainToC msg)
    {
        _myIndex = msg.myIndex;
        m_nCurrQuestTowerType = msg.questTowerType;

        // Tower type is 1-based while positions and indices are 0-based; type 2 gives index 1.
        _curQuestTowerScrollPosition = m_nCurrQuestTowerType - 1;
        m_nCurrViewTowerIndex = m_nCurrQuestTowerType - 1;

        // When _myIndex is -1, _myQuestTowerType keeps its previous value.
        if (_myIndex != -1)
            _myQuestTowerType = m_nCurrQuestTowerType;

        if (bNeedToScrollToMyQuestTower)
        {
            bNeedToScrollToMyQuestTower = false;
            
            // Turns the index into a 0..1 position: type 3 of three items gives 2/2 = 1.0. With a
            // single item the divisor is 0, and the float division gives NaN.
            float lastItemIndex = items.Count - 1;
            base.ScrollListTo(_curQuestTowerScrollPosition / lastItemIndex);
            
            for(int i = 0; i < items.Count; ++i)
            {
                ((PopQuestListItem)items[i]).InitMainPanel(_myQuestTowerType, msg);
            }
        }

        // Rank and reward data go only to the item for the current type, on every call. Main-panel
        // setup for all items runs only on the first call.
        _currentTowerItem = (PopQuestListItem)GetItem(m_nCurrQuestTowerType - 1);
        _currentTowerItem.InitPopQuestRank(msg.questUserList, _myIndex);
        _currentTowerItem.InitPopQuestReward(msg.questRewardList);
    }

    public void RefreshNeedToScrollToMyQuestTower()
    {
        bNeedToScrollToMyQuestTower = true;
    }

    private int GetPendingQuestTowerType(float fScrollPosition)
    {
        if (fScrollPosition < 0.0f)
            fScrollPosition = 0.0f;
        else if (fScrollPosition > 1.0f)
            fScrollPosition = 1.0f;

        // Truncation maps position to type. With three items, 0.49 gives (int)0.98 + 1 = 1, 0.5
        // gives 2 and 1.0 gives 3.
        int nPendingQuestTowerType = (int)(fScrollPosition * (items.Count - 1)) + 1;

        return nPendingQuestTowerType;
    }

	public void AutoScrollFinished()
    {
        Logger.Log(string.Format("PopQuestScrollList::AutoScrollFinished() ScrollPosition : {0}", ScrollPosition));

        int nPendingQuestTowerType = GetPendingQuestTowerType(ScrollPosition);

        Logger.Log(string.Format("PopQuestScrollList::AutoScrollFinished() PendingQuestTowerType : {0}", nPendingQuestTowerType));

        // Recording the settled position gives the next PointerReleased a baseline even if no drag
        // event precedes it.
        _capturedScrollPosition = ScrollPosition;

        if (nPendingQuestTowerType != m_nCurrQuestTowerType)
        {
            m_nCurrQuestTowerType = nPendingQuestTowerType;
            
            // The type is updated either way; the request goes out only while the popup is open.
            if (PopQuestControl.instance.IsOpen())
                LpLobbyControl.instance.RequestPopQuest(m_nCurrQuestTowerType);
        }
    }

    public void ListDragged(int nTowerIndex)
    {
        // Only the first drag event after a release is recorded.
        if(false == _isCaptureScrollPosition)
        {
            _isCaptureScrollPosition = true;
            _capturedScrollPosition = ScrollPosition;

            m_nCurrViewTowerIndex = nTowerIndex;

            Logger.Log(string.Format("PopQuestScrollList::ListDragged() CurrViewTowerIndex : {0}", m_nCurrViewTowerIndex));
        }
    }

    public void PointerReleased()
    {
        _isCaptureScrollPosition = false;

        // Direction comes from comparing the start-of-drag position with the current one. A
        // smaller position steps back one item, and equal positions trigger no snap.
        if(_capturedScrollPosition > ScrollPosition)
        {
            m_nCurrViewTowerIndex--;

            if(m_nCurrViewTowerIndex < 0)
                m_nCurrViewTowerIndex = 0;

            base.ScrollToItem(m_nCurrViewTowerIndex, 0.3f);
        }
        else if(_capturedScrollPosition < ScrollPosition)
        {
            // Forward drags re-snap to the index recorded at drag start, clamped to the last
            // tower.
            if(MAX_TOWER_COUNT - 1 < m_nCurrViewTowerIndex)
                m_nCurrViewTowerIndex = MAX_TOWER_COUNT - 1;

            base.ScrollToItem(m_nCurrViewTowerIndex, 0.3f);
        }
    }

    public void ResetContents()
    {
        // Re-arms the one-time jump, so the next InitQuestMain scrolls to the player's tower
        // again.
        RefreshNeedToScrollToMyQuestTower();

        for (int i = 0; i < items.Count; ++i)
        {
            ((PopQuestListItem)items[i]).ResetContents();
        }
    }
}
