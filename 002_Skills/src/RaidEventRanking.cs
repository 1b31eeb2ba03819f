/*
 * Shows one page of the raid-event ranking. The tab handlers clear the list, show the loading
 * marker and call OnRankRequest with -1 for the my-rank tab or 0 for the top-rank tab.
 * UpdateRanking then fills the list from the reply in order. It builds the header text, an up-page
 * button when the offset is above 0, one row per entry, and a down-page button when the page is
 * full. It then scrolls. The _scrollToMyRank flag is set by the my-rank tab and used by only one
 * update.
 */
using System;

using UnityEngine;

public class RaidEventRanking : MonoBehaviour {
	public const int RANKING_COUNT = 50;
	
	[SerializeField] GameObject _tabMyRank;
	[SerializeField] GameObject _tabTopRank;
	[SerializeField] SpriteTextDecoration _myRankText;
	[SerializeField] SpriteTextDecoration _myBlockCountText;
	[SerializeField] UIScrollList _rankingList;
    [SerializeField] GameObject _rankingItemPrefab;
	[SerializeField] GameObject _loading;
	
    [SerializeField] UIListItemContainer _downwardItem;
    [SerializeField] UIListItemContainer _upwardItem;
	
	public Action<int> OnRankRequest;
	private bool _scrollToMyRank;
	
	public void OnMyRankTabSelected() {
		_tabMyRank.SetActive(true);
		_tabTopRank.SetActive(false);
		_loading.SetActive(true);
		
		_scrollToMyRank = true;
		_rankingList.ClearList(true);
		if(OnRankRequest != null)
			OnRankRequest(-1);
	}
	
	public void OnTopRankTabSelected() {
		_tabMyRank.SetActive(false);
		_tabTopRank.SetActive(true);
		
		_scrollToMyRank = false;
		_loading.SetActive(true);
		_rankingList.ClearList(true);
		if(OnRankRequest != null)
			OnRankRequest(0);
	}
	
	public void UpdateRanking(XXP_TELRERO_V42_0_RedWhiteRankingToC msg, long userNo) {
		// A score of 0 or less shows "-" for both the rank and the block count.
		if(msg.myScore > 0) {
			if(msg.isRankPercent) {
				_myRankText.Text = string.Format("{0}%", msg.myRankPercent);
			}
			else {
				// The N0 format adds group separators for the current culture, so 12345 shows as
				// "12,345".
				_myRankText.Text = string.Format("{0:N0}", msg.myRanking);
			}
			_myBlockCountText.Text = msg.myScore.ToString("N0");
		}
		else {
			_myRankText.Text = 	"-";
			_myBlockCountText.Text = "-";
		}
		_loading.SetActive(false);
		_rankingList.ClearList(true);
		
		bool top = false;
		// A page offset above 0 means earlier pages exist. The up button becomes the first row, so
		// top later shifts the own row's index by one.
		if(msg.rankingOffset > 0) {
			top = true;
            UIButton button = _createUpwardButton();
            button.SetValueChangedDelegate(delegate(IUIObject obj) { OnRankRequest(msg.rankingOffset - 1); });
		}
		
		int myIndex = -1;
		for(int i=0; i < msg.redWhiteRankingList.Count; i++) {
			var item = msg.redWhiteRankingList[i];
	        RaidEventRankingItem newItem = _rankingList.CreateItem(_rankingItemPrefab) as RaidEventRankingItem;
			
			bool isMine = (userNo == item.userNo);
			
			newItem.Rank = item.rank;
			// A nickname is shown plainly for the player's own row or when profileID is 0 or more.
			// Otherwise it is masked, and a missing nick gives an empty name.
			if(isMine || (item.profileID >= 0))
			{
				newItem.Nickname = item.nick;
			}
			else if( false == string.IsNullOrEmpty( item.nick ) )
			{
				newItem.Nickname = DailyLeagueLastLeagueRanking.MaskNickname(item.nick);
			}
			else
			{
				newItem.Nickname = string.Empty;
			}
			
			newItem.UserNo = item.userNo;
			newItem.Score = item.score;
			newItem.FrameIndex = item.equipFrameIndex;
			newItem.MinimonIndex = (MinimonList)item.equipPetID;
			newItem.Team = (RaidEventMain.RaidEventTeam)(item.teamID);
			newItem.IsMine = isMine;
			newItem.ProfileImageURL = item.photoURL;
			Debug.Log(string.Format("RaidEventRanking::UpdateRanking() ProfileID : {0}, ProfileType : {1}", item.profileID, (RedWhiteProfileType)item.profileID));
			newItem.AnonymousProfileType = (RedWhiteProfileType)item.profileID;
			// The profile image is refreshed only for rows that are already active.
			if(newItem.gameObject.activeSelf) {
				newItem.UpdateProfileImage();
			}
			
			if(item.rank == 1) {
				newItem.SetFirstItem();
			}
			
			if(isMine)
				myIndex = i;
		}
		
		// Only a page of exactly RANKING_COUNT rows gets a button for the next offset. A shorter
		// page is treated as the last one.
		if(msg.redWhiteRankingList.Count == RANKING_COUNT) {
			UIButton button = _createDownwardButton();
			button.SetValueChangedDelegate(delegate(IUIObject obj) { OnRankRequest(msg.rankingOffset + 1); });
		}
		
		float scrollTo = 0.0f;
		if(_scrollToMyRank) {
			_scrollToMyRank = false;
			if(myIndex >= 0 && myIndex < msg.redWhiteRankingList.Count) {
				if(top) {
					myIndex++;
				}
				// The scroll aims two rows above the player, and r2 is one row's share of the
				// scrollable length. Example: myIndex 5 shifted to 6 gives r1 = 4. With
				// ContentExtents 1000, Count 20 and a viewable height of 400, r2 = 50 / 600 ≈
				// 0.083, so scrollTo ≈ 0.33. Count includes the button rows.
				float r1 = Mathf.Clamp(((float)myIndex) - 2, 0, myIndex);
				float r2 = (_rankingList.ContentExtents / _rankingList.Count) / (_rankingList.ContentExtents - _rankingList.viewableArea.y);
				scrollTo = Mathf.Clamp(r2 * r1, 0.0f, 1.0f);
			}
		}
		// scrollTo stays 0, the top of the list, unless the my-rank tab asked for the scroll and
		// the player's row is on this page.
		_rankingList.ScrollListTo(scrollTo);
	}
	
    private UIButton _createDownwardButton() {
        UIListItemContainer container = _rankingList.CreateItem(_downwardItem.gameObject) as UIListItemContainer;
        // The first UIButton found is returned, and the search includes inactive children.
        UIButton[] button = container.transform.GetComponentsInChildren<UIButton>(true);
        return button[0];
    }

    private UIButton _createUpwardButton() {
        UIListItemContainer container = _rankingList.CreateItem(_upwardItem.gameObject) as UIListItemContainer;
        UIButton[] button = container.transform.GetComponentsInChildren<UIButton>(true);
        return button[0];
    }

    public void OnCloseButtonClicked() {
		Debug.Log("RaidEventRanking OnCloseButtonClicked");
        Speaker.instance.Play(SoundTags.Close);
		
		// While the "Disconnected.Lobby" flavor is set, this method reconnects and leaves the
		// panel open.
		if(Caramel.instance.HasFlavor("Disconnected.Lobby")) {
			CaramelBehaviour.RetryConnect();
			return;
		}
		
		// The handler is cleared, so the owner must assign OnRankRequest again before the next tab
		// request.
		OnRankRequest = null;
        _rankingList.ClearList(true);
        gameObject.SetActive(false);
    }
}
