/*
 * Runs a popup that compares the player's ranking result with another user's. Assigning info fills
 * in the nicknames, ranks and scores and re-enables the share button. Each enable with info set
 * resets both portraits to the default texture, downloads both photos by coroutine and starts the
 * cookie animations half a second later. Closing clears info, fires and drops the closed callback,
 * and parks the popup, inactive, under _popups. Sharing asks for confirmation, relays a message
 * naming the opponent, and then disables the button until EnableShareButton runs.
 */
using System;
using System.Collections;
using XDR;
using UnityEngine;

public class RankingUp : Sprite
{
	public Sprite _me;
	public Sprite _opponent;
	public SpriteText _myRank;
	public SpriteText _opponentRank;
	public Transform _popups;
	public Transform _main;
	
	public DynamicText _myNick;
	public DynamicText _opponentNick;
	public SpriteText _myScore;
	public SpriteText _opponentScore;
	
	public GameObject _myCookie;
	public GameObject _opponentCookie;
	
	//for dependency injection purpose..
	public Texture2D _defaultTexture;
	
	public  UIButton _btnShare;
	
	/// <summary>
	/// Copied from otherUserNo in SetInfo and sent as friendUserNo when the player shares.
	/// </summary>
	private long _opponentNo;
	public GlobalText _description;
	
	private XXP_LINEPANGPANG_SinglePlayRankingResultToC _info;
	public XXP_LINEPANGPANG_SinglePlayRankingResultToC info
	{
		get { return _info; }
		set
		{
			_info = value;
			
			SetInfo(value);
			EnableShareButton();
		}
	}
	
	public Action closed { get; set; }
	
	public override void Start ()
	{
		base.Start();
		
		// Both animations stay stopped until _AnimateBrown plays them 0.5 seconds after an enable
		// with info set.
		_myCookie.animation.Stop();
		_opponentCookie.animation.Stop();
	}
	
	public void SetInfo(XXP_LINEPANGPANG_SinglePlayRankingResultToC msg)
	{	_info = msg;
		Logger.Log ("XXP_LINEPANGPANG_SinglePlayRankingResultToC");
		Logger.Log ("photoURL :" + msg.photoURL + " other = " + msg.otherUserPhotoURL);
		_myNick.Text = msg.nick;
		_myRank.Text = msg.rank.ToString();
		// N0 adds group separators and drops decimals, so 1234567 becomes 1,234,567 under an en-US
		// culture.
		_myScore.Text = msg.score.ToString("N0");
		
		_opponentNo = msg.otherUserNo;
		
		_opponentNick.Text = msg.otherUserNick;
		_opponentRank.Text = msg.otherUserRank.ToString();
		_opponentScore.Text = msg.otherUserScore.ToString("N0");
	}

	/// <summary>
	/// Yields until the request finishes, then passes it to completed, and the callers' callbacks
	/// dispose of it.
	/// </summary>
	IEnumerator _Download (string url, Action<WWW> completed)
    { 
        WWW www = new WWW(url); 
        yield return www;
		Logger.LogWarning("_Download complete!!!!!!");
		completed(www); 
    }

	
	/// <summary>
	/// Each portrait whose texture differs from _defaultTexture has that texture destroyed and
	/// replaced, which frees photos from an earlier showing. If no default is assigned, nothing
	/// changes.
	/// </summary>
	private void RestoreDefaultTexture()
	{
		if (!_defaultTexture)
			return;
		
		var tex = _me.renderer.material.mainTexture;
		
		if (tex != _defaultTexture)
		{
			if (null != tex)
			{
				Destroy(tex);							
			}
			
			_me.renderer.material.mainTexture = _defaultTexture;
		}
		
		tex = _opponent.renderer.material.mainTexture;
		
		if (tex != _defaultTexture)
		{
			if (null != tex)
			{
				Destroy(tex);							
			}
			
			_opponent.renderer.material.mainTexture = _defaultTexture;
		}
	}
	
	protected override void OnEnable ()
	{
		base.OnEnable ();
		
		// Without info there are no photo URLs, so nothing is downloaded or animated.
		if (null == _info)
			return;
		
		RestoreDefaultTexture();
		
		StartCoroutine(_Download(_info.photoURL, www =>
		{
			if(gameObject == null || www == null)
			{
				return;		
			}
			if (null != www.error)
			{
				Logger.LogWarning(www.error);
				return;
			}
			if(www.progress == 1f)
			{
				Texture2D texture = www.textureNonReadable;
				// A texture of exactly 8 by 8 pixels is destroyed, and the portrait keeps its
				// current texture.
				if(texture.width == 8 && texture.height == 8)
				{
					Destroy(texture);
				}
				else
				{
					_me.renderer.material.mainTexture = texture;
					_me.SetUVs(new Rect(0, 0, 1, 1));
				}
			}
			www.Dispose();	
			www=null;
		}));
		
		StartCoroutine(_Download(_info.otherUserPhotoURL, www =>
		{
			if(gameObject == null || www == null)
			{
				return;		
			}
			if (null != www.error)
			{
				Logger.LogWarning(www.error);
				return;
			}
			
			if(www.progress == 1f)
			{
				Texture2D texture = www.textureNonReadable;
				if(texture.width == 8 && texture.height == 8)
				{
					Destroy(texture);
				}
				else
				{
					_opponent.renderer.material.mainTexture = texture;
					_opponent.SetUVs(new Rect(0, 0, 1, 1));
				}
			}
			www.Dispose();	
			www=null;
		}));
		
		
		StartCoroutine(_AnimateBrown());
	}

	private IEnumerator _AnimateBrown()
	{
				yield return new WaitForSeconds(0.5f);
				Logger.LogWarning("XXP_LINEPANGPANG_SinglePlayRankingResultToC ===== AnimateBrown");
					_myCookie.animation.Play();
					_opponentCookie.animation.Play();
	}
	
	private void OnCloseButtonClicked()
	{
		Speaker.instance.Play(SoundTags.Close);
		
		// Clearing info stops a later enable from reloading this result, and closed is cleared
		// after the call so it fires only once.
		_info = null;
		
		if(closed != null)
		{
			closed();
		}
		closed = null;
		
		transform.parent = _popups;
		gameObject.SetActive(false);
	}
	
	private void OnShareButtonClicked()
	{
		CaramelBehaviour.ShowOkayDialog(StringValues.ShareRankingUp, OnShareMyRankingClicked, null);
	}
	
	private void OnShareMyRankingClicked()
	{
		CaramelBehaviour.LobbyRelay(
			CaramelBehaviour.MakeMessage(
				typeof(XXP_LINEPANGPANG_V9_ShareChangedRankingToS),
				"userNo", (long) Caramel.instance.user._number,
				"friendUserNo", _opponentNo));
		
		_btnShare.SetControlState(UIButton.CONTROL_STATE.DISABLED);
	}
	
	
	/// <summary>
	/// Applies a photo supplied from outside and unhides the portrait. Nothing happens while the
	/// popup is inactive in the hierarchy or when the photo is null.
	/// </summary>
	public void OnDownloadCompleteMe(Texture2D photo)
	{
		Logger.LogWarning("OnDownloadCompleteMe");
		if(!gameObject.activeInHierarchy)
			return;
		
			if(photo != null)
			{
				_me.renderer.material.mainTexture = photo;
				this._me.gameObject.GetComponent<SpriteRoot>().SetUVs(new Rect(0, 0, 1, 1));
				this._me.GetComponent<SpriteRoot>().Hide(false);
			}
		
	}
	
	
	public void OnDownloadCompleteOther(Texture2D photo)
	{	Logger.LogWarning("OnDownloadCompleteOther");
	
		if(!gameObject.activeSelf)
			return;
		
			if(photo != null)
			{
				_opponent.renderer.material.mainTexture = photo;
				this._opponent.gameObject.GetComponent<SpriteRoot>().SetUVs(new Rect(0, 0, 1, 1));
				this._opponent.GetComponent<SpriteRoot>().Hide(false);
			}
	}
	
	
	public void EnableShareButton()
	{
		_btnShare.SetControlState(UIButton.CONTROL_STATE.NORMAL);
	}
	
	public void SetTextDescription(string description)
	{
		_description.Text = description;
	}
}
