/*
 * Shows server-sent notices one at a time in a popup and remembers, in PlayerPrefs, which ones
 * should stay hidden. Show stores the message, and PopNotice takes the head of noticeList. If the
 * notice is already recorded, PopNotice skips it through OnCloseButtonClicked; otherwise it moves
 * the popup under a lobby state and calls PutText or PutImage to build one scroll list item.
 * Closing removes the head and either pops the next notice or falls through to
 * RequestDailyInfoPopup. Non-always notices are recorded for 30 days once shown, while always
 * notices are recorded for the current day only when the expose toggle is set. Downloaded textures
 * are kept until ClosePopup destroys them.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class NoticePopup : Sprite 
{
	[Flags]
	public enum NoticeType : int
	{
		Text	= 0x1000,
		Image	= 0x2000
	}
	
	private const string ExpiredNotice 	 = "ExpiredNotice";
	private const string OneTimeNotice 	 = "OneTimeNotice";

	public UIStateToggleBtn _exposeCheck;
	public UIScrollList _scrollList;
	public NoticeListItem _noticeItem;
	public Transform _popups;
	public UIButton _detailButton;
	public SpriteText _date;
	
	/// <summary>
	/// Textures created by downloads in PutImage and PutImageString, destroyed one by one in
	/// ClosePopup.
	/// </summary>
	public List<Texture2D> _instanceTextures = new List<Texture2D>();
	
	/// <summary>
	/// Message being shown; the head of its noticeList is the notice on screen, and every handler
	/// reads that head.
	/// </summary>
	private XXP_TELRERO_V31_9_NoticeListToC _info;
	
	public override void  Start()
	{
		base.Start();
	}
	
	public void Show(XXP_TELRERO_V31_9_NoticeListToC msg)
	{
		// Clears _info and hides the popup, so nothing from an earlier message survives before the
		// new one is stored.
		ResetPopup();
		_info = msg;
		
		Logger.Log("notice list count = " + _info.noticeList.Count);
		
		PopNotice();
	}
	
	public void ResetPopup()
	{
		_info = null;
		_scrollList.ClearList(true);
		
		transform.parent = _popups;
		
		if (gameObject.activeSelf)
		{
			gameObject.SetActive(false);
		}
	}
	
	private bool hasMoreNotices
	{
		get 
		{
			// Checks _info for null first, so it is safe to call after ResetPopup.
			return (_info != null && _info.noticeList.Count > 0);
		}
	}
	
	private void SetOneTimeNotice(long sequence, bool toggled)
	{
		Dictionary list = LoadNoticeSequences(OneTimeNotice);
		if (list.Count > 0)
		{
			DateTime now = DateTime.Now;
			// Keeps entries for 30 days: one stamped 31 days ago is dropped, one stamped 29.5 days
			// ago stays. The pruned list is saved below together with the change.
			list.RemoveIf(kv => (now - kv.Value).TotalDays > 30.0);
		}
		
		if (toggled)
		{
			list.Add(sequence, DateTime.Now);
		}
		else
		{
			list.Remove(sequence);
		}
	
		string serial = Formatter.Serialize(list);
		PlayerPrefs.SetString(OneTimeNotice, serial);
	}
	
	private void SetExpiredSequence(long sequence, bool toggled)
	{
		Dictionary list = LoadNoticeSequences(ExpiredNotice);
		if (list.Count > 0)
		{
			DateTime now = DateTime.Now;
			// Keeps only entries stamped on the same day of year as today: if today's day of year
			// is 121, an entry from day 120 is dropped.
			list.RemoveIf(kv => !(now.Date.DayOfYear == kv.Value.Date.DayOfYear));
		}
		
		if (toggled)
		{
			list.Add(sequence, DateTime.Now);
		}
		else
		{
			list.Remove(sequence);
		}

		string serial = Formatter.Serialize(list);
		PlayerPrefs.SetString(ExpiredNotice, serial);
	}
		
	private Dictionary LoadNoticeSequences(string tag)
	{
		string expiredNotice = PlayerPrefs.GetString(tag, string.Empty);
		
		Dictionary list = null;
		if (string.IsNullOrEmpty(expiredNotice))
		{
			list = new Dictionary();
		}
		else
		{
			// A stored string that deserializes to null also falls back to an empty list.
			list = Formatter.Deserialize<Dictionary>(expiredNotice);
			if (list == null)
			{
				list = new Dictionary();
			}
		}
		
		return list;	
	}
		
	public bool IsOneTimeNotice(long sequence)
	{
		Dictionary list = LoadNoticeSequences(OneTimeNotice);
		
		if (list.Count > 0)
		{
			DateTime now = DateTime.Now;
			// Pruning here affects only the lookup; the stored string is not rewritten.
			list.RemoveIf(kv => (now - kv.Value).TotalDays > 30.0);
		}

		return list.ContainsKey(sequence);
	}
	
	public bool IsExpiredNotice(long sequence)
	{
		Dictionary list = LoadNoticeSequences(ExpiredNotice);

		if (list.Count > 0)
		{
			var count = list.Count;
			DateTime now = DateTime.Now;
			list.RemoveIf(kv => !(now.Date.DayOfYear == kv.Value.Date.DayOfYear));
			// Rewrites PlayerPrefs only when pruning actually removed something.
			if (count != list.Count)
			{
				string serial = Formatter.Serialize(list);
				PlayerPrefs.SetString(ExpiredNotice, serial);
			}
		}

		return list.ContainsKey(sequence);
	}
	
	public void RequestDailyInfoPopup()
	{
		LpLobbyControl.instance.RequestDailyInfoPopup();
	}
	
	public void PopNotice()
	{
		Logger.Log("PopNotice");
        
		if (!hasMoreNotices)
        {
			Logger.Log("empty notice");
			RequestDailyInfoPopup();
            return;
        }
		
		StageControl stageControl = StageControl.instance;
		// While the stage object is active, nothing is shown and the head is not removed, so the
		// same notice is retried on the next call.
		if(stageControl && 
			stageControl.gameObject.activeInHierarchy)
			return;
		
		if (_info == null) return;
		
		XXP_TELRERO_V31_9_NoticeInfo notice = _info.noticeList.First.Value;
		
		if (!notice.isAlways)
		{
			if (IsOneTimeNotice(notice.llNoticeSeq))
			{
				// Skipping goes through the close path, which removes the head and recursively
				// pops the next notice.
				OnCloseButtonClicked();
				return;
			}
			
			_exposeCheck.gameObject.SetActive(false);
		}
		else
		{
			// 기간 만료 팝업 처리.
			if (IsExpiredNotice(notice.llNoticeSeq))
			{
				OnCloseButtonClicked();
				return;
			}
			
			_exposeCheck.gameObject.SetActive(true);
		}
		
		GameObject state = LpLobbyControl.instance._states[1];
        Transform parent = state.transform;
		
		transform.parent = parent;
		transform.localPosition = new Vector3(320, -480, -10);
		
		CaramelBehaviour.AdjustPosition(transform, 12);
		
       	_scrollList.ClearList(true);
		
		// Text is tested before Image, so a type carrying both bits (0x3000) is rendered as text.
		if (((NoticeType)notice.nNoticeType).HasFlag(NoticeType.Text))
        {
			PutText(notice);
        }
        else if (((NoticeType)notice.nNoticeType).HasFlag(NoticeType.Image))
        {
			PutImage(notice);
        }
		else
		{
			Logger.LogError("unable to determine notice category. = " + notice.nNoticeType);
		}
	}
	
	private void SetDateInfo()
	{
		if(_info == null) return;
		
		XXP_TELRERO_V31_9_NoticeInfo notice = _info.noticeList.First.Value;

		string startDate = string.Format("{0:D2}/{1:D2} {2:D2}:{3:D2}",notice.startMon, notice.startDay, notice.startHour, notice.startMinute);
		
		string endDate = string.Format("{0:D2}/{1:D2} {2:D2}:{3:D2}",notice.endMon, notice.endDay, notice.endHour, notice.endMinute);			
		
		
		_date.gameObject.SetActive(true);
		
		// Builds month/day hour:minute for both ends with two-digit padding, e.g. 03/05 09:00 ~
		// 03/12 18:30, followed by the fixed (GMT+9) suffix.
		_date.Text = startDate + " ~ " + endDate + "(GMT+9)";
	}
	
	private void CheckDetailInfo()
	{
		if(_info == null) return;
		
		XXP_TELRERO_V31_9_NoticeInfo notice = _info.noticeList.First.Value;
			
		Logger.Log("notice.strUrl = [" + notice.strUrl + "]");			
		
		
		// With a URL, the list moves up from -18 to 40 and its viewable height drops from 660 to
		// 540 while the detail button is shown.
		if(string.IsNullOrEmpty(notice.strUrl))
		{
			_scrollList.transform.localPosition = new Vector3(-5, -18, -0.1f);
			_scrollList.viewableArea = new Vector2(550, 660);
			_detailButton.gameObject.SetActive(false);
		}
		else
		{
			_scrollList.transform.localPosition = new Vector3(-5, 40, -0.1f);
			_scrollList.viewableArea = new Vector2(550, 540);
			_detailButton.gameObject.SetActive(true);
		}		
		// Every newly shown notice starts with the expose toggle unset.
		_exposeCheck.SetState(0);		
		
		_scrollList.UpdateCamera();
	}
	
	public void PutText(XXP_TELRERO_V31_9_NoticeInfo info)
    {
		string message = info.strContent;
		
		NoticeListItem noticeItem = _scrollList.CreateItem(_noticeItem.gameObject) as NoticeListItem;
        if (!noticeItem)
        {
            Logger.LogError("unable to cast noticelistitem");
			ClosePopup();
            return;
        }
		
		if (LpLobbyControl.instance.pCurrState != LobbyState.Main)
		{
			ClosePopup();
			return;
		}
		
		// A one-time notice is recorded as seen as soon as it is rendered, not when it is closed.
		if (!info.isAlways)
			SetOneTimeNotice(info.llNoticeSeq, true);
		
        if (!gameObject.activeSelf)
        {
            gameObject.SetActive(true);
        }
		
		CheckDetailInfo();
		
		SetDateInfo();
		
		// The item template holds both an image and a text child; the unused image is removed so
		// only the text remains.
		Sprite dummyIcon = noticeItem._image;
        noticeItem.RemoveChild(dummyIcon.gameObject);
		GameObject.Destroy(dummyIcon.gameObject);
        
        SpriteText textComp = noticeItem._message;
        textComp.Text = message;

        // The background takes the size of the unclipped text bounds: a top-left of (-100, 50) and
        // a bottom-right of (300, -150) give 400 x 200.
        float w = textComp.UnclippedBottomRight.x - textComp.UnclippedTopLeft.x;
        float h = textComp.UnclippedTopLeft.y - textComp.UnclippedBottomRight.y;
        noticeItem._background.SetSize(w, h);
        _scrollList.RepositionItems();
    }
	
    public void PutImage(XXP_TELRERO_V31_9_NoticeInfo info)
    {
		string url = info.strContent;
		NoticeListItem item = _scrollList.CreateItem(_noticeItem.gameObject) as NoticeListItem;
        if (!item)
        {
            Logger.LogError("unable to cast noticelistitem");
			ClosePopup();
            return;
        }
		
		if (LpLobbyControl.instance.pCurrState != LobbyState.Main)
		{
			ClosePopup();
			return;
		}
		
		SpriteText dummyText = item._message;
		item.RemoveChild(dummyText.gameObject);
		GameObject.Destroy(dummyText.gameObject);
		
		Logger.LogWarning("url : " + url);

		// The popup stays hidden until the image arrives.
		if (gameObject.activeSelf)
		{
			gameObject.SetActive(false);
		}
    
		// The coroutine runs on PortraitLoader rather than here because this object was just
		// deactivated, and a deactivated object's coroutines stop.
		PortraitLoader.instance.StartCoroutine(_Download(url, (www) => //download
		{
			// The lobby state can change during the download, so the item and the state are
			// checked again before showing anything.
			if (!item || LpLobbyControl.instance.pCurrState != LobbyState.Main)
			{
				ClosePopup();
				return;
			}
			
			gameObject.SetActive(true);
			
			// This runs only after a successful download; on failure _Download closes the popup
			// and the notice stays at the head.
			if (!info.isAlways)
				SetOneTimeNotice(info.llNoticeSeq, true);
			
			CheckDetailInfo();
			
			SetDateInfo();

			Sprite iconImage = item._image;
			Texture2D texture = www.textureNonReadable;

			iconImage.Hide(false);
			iconImage.renderer.sharedMaterial.mainTexture = texture;
			iconImage.SetColor(new Color(1f, 1f, 1f, 1f));
			// Uses the whole texture at its native pixel size: a 512x256 texture gives a 512x256
			// sprite and background.
			iconImage.SetLowerLeftPixel(0, texture.height);
			iconImage.SetPixelDimensions(texture.width, texture.height);
			iconImage.SetSize(texture.width, texture.height);

			item._background.SetSize(texture.width, texture.height);
			iconImage.SetUVs(new Rect(0, 0, 1, 1));

			_scrollList.RepositionItems();
			// Tracked so ClosePopup can destroy the texture.
			_instanceTextures.Add(texture);
			
			Logger.Log("DownloadComplete");
		}));
    }	
	
	bool rankingEventDownloading = false;
	public void PutImageString(string url)
    {
		if(rankingEventDownloading) //만약 여러개의 랭킹팝업이 왔을 때를 대비
			return;
		
		// Cleared only by ClosePopup, so later calls are ignored until the popup has been closed.
		rankingEventDownloading = true;
		
		CaramelBehaviour.AdjustPosition(transform, 13);		
		
		PortraitLoader.instance.StartCoroutine(_Download(url, (www) => //download
		{
			_scrollList.ClearList(true);
			
			NoticeListItem item = _scrollList.CreateItem(_noticeItem.gameObject) as NoticeListItem;
	        if (!item)
	        {
	            Logger.LogError("unable to cast noticelistitem");
				ClosePopup();
	            return;
	        }
		
			SpriteText dummyText = item._message;
			item.RemoveChild(dummyText.gameObject);
			GameObject.Destroy(dummyText.gameObject);
		
			Logger.LogWarning("url : " + url);

			if (gameObject.activeSelf)
			{
				gameObject.SetActive(false);
			}
    

			// True only in the Main, MinimonBingo or BingoQuest states.
			bool canShowPopup = !(LpLobbyControl.instance.pCurrState != LobbyState.Main
		                      && LpLobbyControl.instance.pCurrState != LobbyState.MinimonBingo
		                      && LpLobbyControl.instance.pCurrState != LobbyState.BingoQuest);
		
			if (!item || !canShowPopup)
			{
				ClosePopup();
				return;
			}						

			gameObject.SetActive(true);
			
			// Ranking images have no date line, detail button or expose toggle, and they use the
			// tallest list layout.
			_date.gameObject.SetActive(false);			
			
			_scrollList.transform.localPosition = new Vector3(-5, -18, -0.1f);
			_scrollList.viewableArea = new Vector2(550, 660);
			
			_scrollList.UpdateCamera();
			
			_detailButton.gameObject.SetActive(false);
			_exposeCheck.gameObject.SetActive(false);

			Sprite iconImage = item._image;
			Texture2D texture = www.textureNonReadable;

			iconImage.Hide(false);
			iconImage.renderer.sharedMaterial.mainTexture = texture;
			iconImage.SetColor(new Color(1f, 1f, 1f, 1f));
			iconImage.SetLowerLeftPixel(0, texture.height);
			iconImage.SetPixelDimensions(texture.width, texture.height);
			iconImage.SetSize(texture.width, texture.height);

			item._background.SetSize(texture.width, texture.height);
			iconImage.SetUVs(new Rect(0, 0, 1, 1));

			_scrollList.RepositionItems();
			_instanceTextures.Add(texture);
			
			Logger.Log("DownloadComplete");
		}));
    }
	
	
	/// <summary>
	/// Waits for the request to finish, then hands it to the callback. On error, the callback is
	/// never invoked and the popup is closed instead.
	/// </summary>
	private IEnumerator _Download(string url, System.Action<WWW> completed)
	{
		WWW www = new WWW(url);
		
		yield return www;
		
		if (!string.IsNullOrEmpty(www.error))
		{
			Logger.LogError("download failed : " + www.error);
			ClosePopup();
			yield break;
		}
		
		completed(www);
	}
	
	private void OnCloseButtonClicked()
	{
		Logger.Log("OnCloseButtonClicked");
		
		ClosePopup();
		
		// The hasMoreNotices check keeps RemoveFirst from running on an empty list.
		if (_info == null)
		{
			Logger.Log("if (_info == null)");			
		}
		else if (hasMoreNotices)
		{
			_info.noticeList.RemoveFirst();
		}
	
        if (hasMoreNotices)
        {
            PopNotice();
        }
		else
		{
			RequestDailyInfoPopup();
		}
		
		// Flushes any PlayerPrefs writes made by SetOneTimeNotice or SetExpiredSequence.
		PlayerPrefs.Save();
    }
	
	private void ClosePopup()
	{
		rankingEventDownloading = false;
		
		Speaker.instance.Play(SoundTags.Close);
		
		transform.parent = _popups;
		if (gameObject.activeSelf)
		{
			gameObject.SetActive(false);
		}
		
		_scrollList.ClearList(true);
		        
		// Takes items from the front until the list is empty; entries that are already null are
		// removed but not destroyed.
		while (_instanceTextures.Count > 0)
        {
			Texture2D t = _instanceTextures[0];
			_instanceTextures.RemoveAt(0);
            if (null != t)
            {
                GameObject.Destroy(t);
            }
        }
	}
	
	private void OnExposeRadioClicked()
	{
		Logger.Log("expose check - " + _exposeCheck.StateNum);
		
		if (!hasMoreNotices) return;
		if (_info == null) return;

		XXP_TELRERO_V31_9_NoticeInfo notice = _info.noticeList.First.Value;
		// StateNum 1 records the notice as hidden for today; any other state removes it.
		SetExpiredSequence(notice.llNoticeSeq, _exposeCheck.StateNum == 1);
	}
	
	private void OnDetailButtonClicked()
	{
		if(_info == null) return;
		
		XXP_TELRERO_V31_9_NoticeInfo notice = _info.noticeList.First.Value;
		
		Application.OpenURL(notice.strUrl);
	}

	/// <summary>
	/// Sequence-to-timestamp map stored in PlayerPrefs. The key ordering comes from SortedList, and
	/// Write and Read define the binary format.
	/// </summary>
	public class Dictionary : SortedList<long, DateTime>, Formatter.ISerializable
	{		
		public void Write(System.IO.BinaryWriter stream)
		{
			// The format is an int32 count, then an int64 key and an int64 DateTime.ToBinary value
			// for each entry, so two entries take 4 + 2 × 16 = 36 bytes.
			stream.Write(base.Count);
			foreach (var kv in this)
			{
				stream.Write(kv.Key);
				stream.Write(kv.Value.ToBinary());
			}
		}
	
		public void Read(System.IO.BinaryReader stream)
		{
			var count = stream.ReadInt32();
			for (int i = 0; i < count; i++)
			{
				long sequence = stream.ReadInt64(); 
				DateTime modified = DateTime.FromBinary(stream.ReadInt64());
				Add(sequence, modified);
			}
		}
	};
}
