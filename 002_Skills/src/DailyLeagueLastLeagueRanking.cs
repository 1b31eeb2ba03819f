/*
 * Shows the previous league's ranking as a scroll list, paged by a ranking offset. Request sends
 * the player's user number and an offset to the lobby, and SetRankingList rebuilds the list from
 * the reply. The rebuilt list holds the player's own rank, score and date, an empty leading item,
 * an optional upward paging button, one row per entry, and a downward button when the page is
 * full. Afterwards it scrolls to the player's own row. The requested flag blocks repeated paging
 * clicks until a reply arrives or five seconds pass, and _offset/_previousOffset carry the paging
 * direction from Request into SetRankingList.
 */
using UnityEngine;

public class DailyLeagueLastLeagueRanking : MonoBehaviour
{
	/// <summary>
	/// Page size: a reply with exactly this many entries gets a downward paging button, since more
	/// rows may follow.
	/// </summary>
	private const int STEP = 50;

	public LeagueRankingItem	_item;
	public GameObject			_emptyItem;
	public UIScrollList			_list;
	public SpriteText			_loading;
	public UIListItemContainer	_downwardItem;
	public UIListItemContainer	_upwardItem;

	/// <summary>
	/// Page currently shown; SetRankingList overwrites it with the offset the server echoes back.
	/// </summary>
	int _offset;
	/// <summary>
	/// Offset before the latest Request; if it is larger than the new one, the user paged upward
	/// and the list is scrolled to its end.
	/// </summary>
	int _previousOffset;

	public SpriteText _rank;			// 내 랭킹
	public SpriteText _points;			// 내 점수
	public SpriteText _rank_Shadow;		// 내 랭킹
	public SpriteText _points_Shadow;	// 내 점수
	public SpriteText _Date;			// 랭킹 날짜
	public SpriteText _Date_Shadow;		// 랭킹 날짜

	public GlobalText _Description;			// 랭킹 반영 조건 Description
	public GlobalText _Description_Shadow;	// 랭킹 반영 조건 Description

	LpLobbyControl	_controls = null;
	public LpLobbyControl controls
	{
		get
		{
			if(!_controls)
				_controls = LpLobbyControl.instance;
			return _controls;
		}
	}

	void Start()
	{
		_Description.Text = StringValues.LastLeagueRankingDisplayCondition;
		_Description_Shadow.Text = StringValues.LastLeagueRankingDisplayCondition;
	}

	/// <summary>
	/// Keeps the first three characters and stars the rest, e.g. "abcdef" gives "abc***"; names of
	/// one to three characters only get their last character starred ("ab" gives "a*"). An empty
	/// name comes back empty, and a null name throws.
	/// </summary>
	public static string MaskNickname(string nickname)
	{
		char[] chars = nickname.ToCharArray();
		if(chars.Length > 3)
		{
			for(int i = 3; i < chars.Length; i++)
			{
				chars[i] = '*';
			}
		}
		else if(chars.Length > 0)
		{
			chars[chars.Length - 1] = '*';
		}
		string masked = new string(chars);
		return masked;
	}

	bool _requested;

	/// <summary>
	/// Setting true restarts a five-second timer that clears the flag, so a lost reply cannot block
	/// paging forever; the old timer is cancelled first so repeated sets don't stack.
	/// </summary>
	bool requested {
		get {
			return _requested;
		} set {
			_requested = value;

			if(_requested) {
				if(IsInvoking("ResetRequestedState")) {
					CancelInvoke("ResetRequestedState");
				}
				
				Invoke("ResetRequestedState", 5f);
			}
		}
	}

	void ResetRequestedState()
	{
		requested = false;
	}

	public void Request()
	{
		Debug.Log("LeagueRanking.Request");
		Request(_offset);
	}


	/// <summary>
	/// Offsets are recorded before any reply arrives; the loading label is only shown when the list
	/// is empty, so paging keeps the old rows on screen.
	/// </summary>
	void Request(int offset)
	{
		CaramelBehaviour.LobbyRelay(new XDR.IMessage[]{
			CaramelBehaviour.MakeMessage(typeof(XXP_TELRERO_V41_0_LastLeagueRankingToS),
			                             "userNo", (long)Caramel.instance.user._number, "rankingOffset", offset)
		});
		
		_previousOffset = _offset;
		_offset = offset;
		
		if(_list.Count == 0) {
			_loading.gameObject.SetActive(true);
		}
	}

	void OnUpwardItemRequested(IUIObject obj)
	{
		Debug.Log("OnUpwardItemRequested");
		if(Caramel.instance.HasFlavor("Disconnected.Lobby"))
		{
			CaramelBehaviour.ShowRetryConnectQuestion();
			return;
		}

		if(!requested) {
			// Upward asks for the previous page; a click while a request is pending is ignored.
			Request(_offset - 1);
			requested = true;
		}
	}

	void OnDownwardItemRequested(IUIObject obj)
	{
		Debug.Log("OnDownwardItemRequested");
		if(Caramel.instance.HasFlavor("Disconnected.Lobby"))
		{
			CaramelBehaviour.ShowRetryConnectQuestion();
			return;
		}

		if(!requested) {
			Request(_offset + 1);
			requested = true;
		}
	}
	
	void AllocateUpwardItemButton()
	{
		// Built from the prefab; its click is wired through the child named "Background", which
		// must exist on the prefab.
		UIListItemContainer newItem = _list.CreateItem(_upwardItem.gameObject) as UIListItemContainer;
		
		Transform bg = newItem.transform.Find("Background");
		UIButton btn = bg.GetComponent<UIButton>();
		
		btn.SetValueChangedDelegate(OnUpwardItemRequested);
	}
	
	void AllocateDownwardItemButton()
	{
		UIListItemContainer newItem = _list.CreateItem(_downwardItem.gameObject) as UIListItemContainer;
		
		Transform bg = newItem.transform.Find("Background");
		UIButton btn = bg.GetComponent<UIButton>();
		
		btn.SetValueChangedDelegate(OnDownwardItemRequested);
	}

	public void SetRankingList(XXP_TELRERO_V41_0_LastLeagueRankingToC msg)
	{
		bool foundMyRanking = false;

		if (_loading.gameObject.activeSelf) {
			_loading.gameObject.SetActive(false);
		}

		// Cleared before the early returns so paging is unblocked even when the reply is an error.
		requested = false;
		gameObject.SetActive(true);

		// The panel is activated first; if a parent is still inactive, the reply is dropped
		// without filling the list.
		if(!gameObject.activeInHierarchy)
			return;

		if(msg.errCode != 0)
		{
			CaramelBehaviour.ShowErrorDialog(msg.errCode, null);
			return;
		}

		_rank.Text = msg.myRanking.ToString("N0");
		_rank_Shadow.Text = msg.myRanking.ToString("N0");
		_points.Text = msg.myScore.ToString("N0");
		_points_Shadow.Text = msg.myScore.ToString("N0");

		_Date.Text = string.Format ("{0:00}/{1:00}", msg.mon, msg.day);
		_Date_Shadow.Text = string.Format ("{0:00}/{1:00}", msg.mon, msg.day);

		_list.ClearList(true);
		
		_list.CreateItem(_emptyItem);
		PortraitLoader.InitLatchFalse ();

		bool alloted = false;

		if(msg.rankingOffset > 0)
		{
			AllocateUpwardItemButton();
			alloted = true;
		}
		
		float contentOffsetAbsolute = 0f;
		
		int position = 0;

		foreach(XXP_TELRERO_V41_0_LeagueRankingInfo info in msg.leagueRankingList)
		{
			LeagueRankingItem item = _list.CreateItem(_item.gameObject) as LeagueRankingItem;
			
			// This first value only decides masking: the player's own nickname is shown in full.
			item.isMine = (long)Caramel.instance.user._number == info.userNo;
			
			item._nickname.Text = item.isMine ? info.nick : MaskNickname(info.nick);
			item._score.Text = info.score.ToString("N0");
			item._photoUrl = info.photoURL;
			item._userNo = info.userNo;
			item.rank = info.rank;
			item.SetFrame(info.equipFrameIndex);
			item.CreateFrame();
			item.SetMinimon((MinimonList)info.equipPetID);

			Debug.Log("userno : " + info.userNo + ", url : " + item._photoUrl + 
			          ", frame : " + info.equipFrameIndex + ", pet : " + info.equipPetID);
			
			// Portraits are only fetched for rows that are active.
			if(item.gameObject.activeSelf)
				PortraitLoader.Download(item._profile, item._photoUrl, info.userNo);
			
			// Reassigned by rank for the highlight and scroll target, so it can differ from the
			// user-number match above.
			item.isMine = item.rank == msg.myRanking;
			item._minimonButton.SetControlState(UIButton.CONTROL_STATE.DISABLED);
			item._frameButton.SetControlState(UIButton.CONTROL_STATE.DISABLED);
			
			if(item.isMine)
			{
				MyRankingIndex = position;
				foundMyRanking = true;
			}

			position++;
		}

		if (msg.leagueRankingList.Count == STEP) {
			AllocateDownwardItemButton ();
		}


		_offset = msg.rankingOffset;

		if(foundMyRanking)
		{
			if(alloted)
			{
				// Shifts the index past the upward button when one was added above the rows.
				MyRankingIndex++;
			}
			
			contentOffsetAbsolute = Mathf.Clamp(MyRankingIndex - 2, 0, MyRankingIndex);
			
			// Position as a 0..1 fraction: e.g. extents 2000 over 20 items gives itemSize 100,
			// viewable height 500 gives max 1500, index 5 gives 100/1500*5 ≈ 0.33.
			float itemSize = _list.ContentExtents / _list.Count;
			float max = _list.ContentExtents - _list.viewableArea.y;
			float pointer = itemSize / max * contentOffsetAbsolute;
			
			_list.ScrollListTo(Mathf.Clamp (pointer, 0f, 1f));
		}
		else if(_previousOffset > _offset)
		{
			_list.ScrollListTo(1);
		}
	}
	
	/// <summary>
	/// Zero-based row of the player's entry within the received page, later adjusted for the upward
	/// button.
	/// </summary>
	float MyRankingIndex;

	public void OnCloseButtonClicked() {
		Debug.Log("DailyLeagueLastLeagueRanking OnCloseButtonClicked");
		Speaker.instance.Play(SoundTags.Close);
		
		// While the lobby is disconnected, the panel stays open and a reconnect is attempted
		// instead.
		if(Caramel.instance.HasFlavor("Disconnected.Lobby"))
		{
			CaramelBehaviour.RetryConnect();
			return;
		}
		
		_list.ClearList(true);
		gameObject.SetActive(false);
	}
}
