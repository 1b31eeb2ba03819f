/*
 * Shows one player's portrait: enabling starts a download of photoUrl for userNo, and disabling
 * cancels it and restores the default texture.
 */
using UnityEngine;

public class RankPhoto : MonoBehaviour {

	public Sprite _photo;
	public PackedSprite _frame;
	public Texture2D _defaultTexture;

	private string _photoUrl = string.Empty;
	private long _userNo = 0;
	
	public string photoUrl {
		get {
			return _photoUrl;
		}
		set {
			_photoUrl = value;
		}
	}
	
	public long userNo {
		get {
			return _userNo;
		}
		set {
			_userNo = value;
		}
	}
	
	/// <summary>
	/// OnEnable runs during Instantiate, before AddRankPhoto sets photoUrl and userNo, so the
	/// download is deferred through Invoke until they are set.
	/// </summary>
	public void OnEnable()
	{
		Invoke("StartAttachedAnimation", 0f);	
	}
	
	void StartAttachedAnimation()
	{
		if (string.IsNullOrEmpty(_photoUrl)){
			return;
		}			
		
		PortraitLoader.Download(_photo, _photoUrl, _userNo);
	}

	public void OnDisable()
	{
		if (IsInvoking("StartAttachedAnimation")) {
			CancelInvoke("StartAttachedAnimation");
		}
		
		if (string.IsNullOrEmpty(_photoUrl)) {
			return;
		}
		
		PortraitLoader.CancelDownload(_photoUrl, _userNo);
		
		SetDefaultTexture();
	}
	
	void SetDefaultTexture()
	{
		if (null == _photo) {
			return;
		}
		
		Texture mainTexture = _photo.renderer.material.mainTexture;
		
		// Only a texture with an empty name is destroyed and replaced; a named texture stays on
		// the material.
		if (null != mainTexture && 0 == mainTexture.name.Length)
		{
			Destroy(mainTexture);
			
			if (null != _defaultTexture){
				_photo.renderer.material.mainTexture = (Texture)_defaultTexture;
			}
		}		
	}
}
