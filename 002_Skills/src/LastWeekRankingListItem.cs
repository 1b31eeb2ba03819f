/*
 * A row in the last-week friend ranking list. SetInfo fills nickname, score and user number, and
 * stores the photo URL. Ranks 1 to 3 get a medal animation and a treasure-key sprite, and the rank
 * label is destroyed; other ranks show the number, and the medal is destroyed. Portraits follow
 * visibility: enabling starts a download from the stored URL, and disabling cancels it and swaps a
 * runtime portrait back to the default texture.
 */
using UnityEngine;

public class LastWeekRankingListItem : UIListItemContainer
{
	public Sprite _profile = null;
	public DynamicText _nickname = null;
	public SpriteText _score = null;
	public PackedSprite _medal = null;
	public SpriteText _rank = null;
	public Texture2D _defaultTexture = null;
	public PackedSprite _treasureKeys = null;

	public long _userNo = 0;
	string _photoUrl = string.Empty;

	// Use this for initialization
	public override void Start()
	{
		base.Start();
	}

	public override void OnDestroy()
	{
		_nickname = null;
		_profile = null;
		_score = null;
		_medal = null;
		_rank = null;
	}
	
	public void SetInfo(XXP_LINEPANGPANG_FriendRankingInfo info)
	{
		_nickname.Text = info.nick;
		_photoUrl = info.photoURL;
		_score.Text = info.rankingScore.ToString("N0");
		_userNo = info.userNo;

		// Expects a single call per row: the losing widget is destroyed and nulled, so a later
		// call taking the other branch would find it gone.
		if( 0 < info.rank && info.rank <= 3 )
		{
			_medal.PlayAnim( info.rank - 1 );
			RemoveChild( _rank.gameObject );
			Destroy( _rank );
			_rank = null;

			// The field is replaced by a fresh copy of the template, parented to this row and set
			// to frame rank-1; an inactive row keeps it hidden.
			_treasureKeys = Instantiate(this._treasureKeys) as PackedSprite;
			MakeChild(_treasureKeys.gameObject);
			_treasureKeys.transform.localPosition = new Vector3(11,-38,-1.25f);
			_treasureKeys.SetFrame( 0, info.rank-1 );
			if( false == gameObject.activeSelf )
				_treasureKeys.Hide( true );
		}
		else
		{
			_rank.Text = info.rank.ToString();
			RemoveChild( _medal.gameObject );
			Destroy( _medal );
			_medal = null;
		}

	}

	// 팝업 오픈시 포트레잇 로딩
	public override void OnEnable()
	{
		base.OnEnable();

		// No URL yet (SetInfo not called) means nothing to download.
		if( string.IsNullOrEmpty(_photoUrl) )
			return;

		PortraitLoader.Download( this._profile, this._photoUrl, this._userNo );
	}

	public override void OnDisable()
	{
		base.OnDisable();
		
		if( string.IsNullOrEmpty(_photoUrl) )
			return;
		PortraitLoader.CancelDownload( this._photoUrl, this._userNo );	
		SetDefaultTexture();
	}

/// <summary>
/// Destroys the portrait texture and falls back to _defaultTexture when one is set, so a hidden row
/// doesn't keep the portrait in memory.
/// </summary>
void SetDefaultTexture()
	{
		if( null != _profile ) // 일단 null체크하고..
		{
			UnityEngine.Texture tex = _profile.renderer.material.mainTexture;
			if( null != tex && 0 == tex.name.Length ) // 텍스처 이름이 비어있을때만 default Texture으로 바꿔준다
			{
				Destroy( tex );
				if( null != _defaultTexture )
					_profile.renderer.material.mainTexture = _defaultTexture;
			}
		}
	}



}
