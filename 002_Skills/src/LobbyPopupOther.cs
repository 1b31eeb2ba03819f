/*
 * Lobby popups. UserRecordPopup fills a record screen from either of two server info types and
 * builds the equipped frame through IndexMyFrame. It keeps the user number, photo URL, frame
 * inventory and whether the record is the local player's. Its button callbacks pass that state on
 * to LpLobbyControl. Enabling it starts the star animation and loads a portrait; disabling it
 * cancels the download and restores the default texture. WelcomePopup closes by destroying its own
 * object, and its destruction forces a garbage collection and unloads unused assets.
 */
using UnityEngine;
using System.Collections.Generic;

public class UserRecordPopup : MonoBehaviour
{
public DynamicText _nickname;
public SpriteText _allScore;
public SpriteText _lastweekScore;
public SpriteText _allRanking;
public SpriteText _lastweekRanking;
public SpriteText _allCombo;
public SpriteText _lastweekCombo;
public Sprite _profile;
public Texture2D _defaultTexture;
public UIButton _btnGemBox;
	
string _photoUrl = string.Empty;
PackedSprite _frame = null;
public Transform _tranFormFrame = null;
public List<SpriteText> _friendScore;
public List<SpriteText> _leagueScore;
public SpriteRoot[] _stars;

//////////////////////////////////////////////////////////////////////
// saveInfo
// frame 인벤토리
private long _userNo = 0; 
private int _indexMyFrame = -1;  // 보관해둔 장착된 프레임.
private bool _myInfo = false;
//////////////////////////////////////////////////////////////////////

public List<byte> _frameInventory = null;	
	
/// <summary>
/// Setting replaces the current frame object: the old one is destroyed, and FrameManager creates a
/// new one under _tranFormFrame, placed at its origin.
/// </summary>
public int IndexMyFrame
{
	set
	{
		_indexMyFrame = value;
		if(_frame)
			Destroy(_frame.gameObject);
		_frame = FrameManager.Instance.CreateFrame(_indexMyFrame, _tranFormFrame);
		_frame.transform.localPosition = Vector3.zero;
	}
	get
	{
		return _indexMyFrame;		
	}
}	
	
void Awake()
{
	// instance holds the last UserRecordPopup to wake; a later one overwrites it.
	instance = this;
}

public static UserRecordPopup instance
{
	get; private set;
}

public static Caramel caramel
{
	get { return Caramel.instance; }
}

/// <summary>
/// Marks the frame as owned with value 1. The list is null until an InitUserInfo call, and an index
/// outside it throws.
/// </summary>
public void SetOpenFrame(int index)
{
	_frameInventory[index] =(byte)0x01;
}

public void InitUserInfo(XXP_TELRERO_V8_LeagueUserGameInfo info)
{	
	// League info has no photo URL, so clearing it makes OnEnable fall back to a texture stored by
	// user number.
	_photoUrl = string.Empty;
	
	_frameInventory = new List<byte>();
	// Each signed entry is reinterpreted as a byte, so -1 becomes 255.
	foreach(sbyte f in info.frameInventory)
	{
		_frameInventory.Add((byte)f);
	}

	// N0 gives group separators and no decimals under the current culture; for example, 1234567
	// becomes 1,234,567 with comma grouping.
	this._allScore			.Text	= info.allScore		.ToString("N0");
	this._lastweekScore		.Text	= info.lastWeekScore		.ToString("N0");
	this._allRanking		.Text	= info.allTopRank		.ToString("N0");
	this._lastweekRanking	.Text	= info.lastWeekTopRank	.ToString("N0");
	this._allCombo			.Text	= info.allMaxCombo		.ToString("N0");
	this._lastweekCombo		.Text	= info.lastWeekMaxCombo	.ToString("N0");

	_userNo =  info.userNo;
	IndexMyFrame = info.equipFrameIndex;
	
	// Only the local player's own record shows the gem box button.
	if((long)caramel.user._number == _userNo)
	{
		_myInfo = true;
		_btnGemBox.gameObject.SetActive(true);
	}
	else
	{
		_myInfo = false;
		_btnGemBox.gameObject.SetActive(false);
	}
	
	if((long)caramel.user._number == _userNo)
	{
		this._nickname          .Text   = info.nickname;
		_btnGemBox.gameObject.SetActive(true);
	}
	else
	{
		// Other players' nicknames go through LeagueRanking.MaskNickname; the local player sees
		// the name as given.
		this._nickname          .Text   = LeagueRanking.MaskNickname(info.nickname);
		_btnGemBox.gameObject.SetActive(false);
	}
	
	// Both lists and both info arrays must hold at least three entries, since indices 0 to 2 are
	// read.
	_friendScore[0].Text = info.friendRnkMedal[0].ToString();
	_friendScore[1].Text = info.friendRnkMedal[1].ToString();
	_friendScore[2].Text = info.friendRnkMedal[2].ToString();
	
	_leagueScore[0].Text = info.leagueTrophy[0].ToString();
	_leagueScore[1].Text = info.leagueTrophy[1].ToString();
	_leagueScore[2].Text = info.leagueTrophy[2].ToString();
}

/// <summary>
/// Friend info carries a photo URL and always shows the nickname unmasked.
/// </summary>
public void InitUserInfo(XXP_LINEPANGPANG_V8_FriendGameInfo info)
{
	this._nickname			.Text	= info.nickname;
	_photoUrl = info.photoURL;

	_frameInventory = new List<byte>();
	foreach(sbyte f in info.frameInventory)
	{
		_frameInventory.Add((byte)f);
	}

	this._allScore			.Text	= info.allScore		.ToString("N0");
	this._lastweekScore		.Text	= info.lastWeekScore		.ToString("N0");
	this._allRanking		.Text	= info.allTopRank		.ToString("N0");
	this._lastweekRanking	.Text	= info.lastWeekTopRank	.ToString("N0");
	this._allCombo			.Text	= info.allMaxCombo		.ToString("N0");
	this._lastweekCombo		.Text	= info.lastWeekMaxCombo	.ToString("N0");

	_userNo =  info.userNo;
	Debug.Log("UserRecordPopup::InitUserInfo, info.equipFrameIndex = " + info.equipFrameIndex.ToString());
	IndexMyFrame = info.equipFrameIndex ;
	
	if((long)caramel.user._number == _userNo)
	{
		_myInfo = true;
        _btnGemBox.gameObject.SetActive(true);
	}
	else
	{
		_myInfo = false;
        _btnGemBox.gameObject.SetActive(false);
	}
	
	_friendScore[0].Text = info.friendRnkMedal[0].ToString();
	_friendScore[1].Text = info.friendRnkMedal[1].ToString();
	_friendScore[2].Text = info.friendRnkMedal[2].ToString();
	
	_leagueScore[0].Text = info.leagueTrophy[0].ToString();
	_leagueScore[1].Text = info.leagueTrophy[1].ToString();
	_leagueScore[2].Text = info.leagueTrophy[2].ToString();
}

void OnEnable() {
	// The coroutine runs on EZAnimator, not on this object, so disabling the popup does not stop
	// it.
	EZAnimator.instance.StartCoroutine(_AnimateStar());
	
	// A photo URL takes priority. Otherwise, a nonzero user number loads a stored texture. If
	// neither applies, the profile keeps its current texture.
	if(string.IsNullOrEmpty(_photoUrl) == false)
	{
		PortraitLoader.Download(_profile, _photoUrl, _userNo);
	}
	else if(_userNo != 0)
	{
	    Texture2D texProfile = Versioning.TryLoadTexture(_userNo);
		if(null != texProfile)
		{
			_profile.renderer.material.mainTexture = texProfile;
		}
    }
}

System.Collections.IEnumerator _AnimateStar() {
	// Stars play one after another, one second apart.
	foreach(var star in _stars) {
		star.animation.Play();
		yield return new WaitForSeconds(1f);
	}
}

void OnDisable() {
	// Any pending portrait request is cancelled before the texture is reset.
	PortraitLoader.CancelDownload(_photoUrl, _userNo);
	SetDefaultTexture();
}

void SetDefaultTexture() {
    if(null != _profile) {
        Texture t = _profile.renderer.material.mainTexture;
        // Only a texture with an empty name is destroyed and swapped for _defaultTexture; a named
        // one is left on the material.
        if(t && t.name.Length == 0) {
            Destroy(t);
            if(null != _defaultTexture) {
                _profile.renderer.material.mainTexture = _defaultTexture;
            }
        }
    }
}

//////////////////////////////////////////////////////////////////////////
// callback functions
void OnCloseUserInfoButtonClicked()
{
	LpLobbyControl.instance.OnCloseCommonLobbyState();
}

void OnUserInfoButtonClicked()
{
	// Passes the stored inventory, the equipped frame, the ownership flag, the nickname as
	// displayed (masked or not), the photo URL and the user number to the lobby.
	LpLobbyControl.instance.SetLobbyStateUserFrame(_frameInventory, _indexMyFrame, _myInfo, _nickname.Text, _photoUrl, _userNo);
}

void OnGemBoxButtonClicked()
{
	Speaker.instance.Play(SoundTags.Button);
	
	LpLobbyControl.instance.RequestTreasureBox();
}

}

public class WelcomePopup : MonoBehaviour
{
	void OnDestroy()
	{
		// Runs after the popup is gone, so its assets that nothing else references can be freed.
		System.GC.Collect();
		Resources.UnloadUnusedAssets();
	}
	
	public void OnCloseButtonClicked()
	{
		Speaker.instance.Play(SoundTags.Close);
		
		Destroy(this.gameObject);
	}
	
	void OnTutorialButtonClicked()
	{
		// Loads the HelpTip prefab, places it at (320, -480) with z five less than this popup's,
		// and shows it before this popup closes.
		Object helpResource = Resources.Load("Prefabs/HelpTip");
		GameObject helpPopup = Instantiate(helpResource) as GameObject;
		helpPopup.name="HelpTip";
		helpPopup.transform.localPosition = new Vector3(320f, -480f, this.gameObject.transform.position.z-5);
		HelpTip helptip = helpPopup.GetComponent<HelpTip>();
		helptip.ShowHelpTip(true);
		
		OnCloseButtonClicked();
	}
	
	void OnStartButtonClicked()
	{
		OnCloseButtonClicked();
	}
}
