/*
 * Friend profile popup that borrows the lobby's shared input blocker while shown. On enable it
 * activates the blocker behind the popup; on disable or close it returns the blocker to the
 * lobby's popup root and deactivates it.
 */
using UnityEngine;

public class FriendInfo : MonoBehaviour 
{
	#region ver2.10.0
	public Sprite 		_profile;
	public SpriteText 	_nickname,_level,_bestScore;
	public UIButton		_inputblocker;

	//전역대신 로컬값으로 전부가지고 있자.

	#endregion
	private void OnEnable()
	{
		if(!LpLobbyControl.instance)
			return;
			
		_inputblocker = LpLobbyControl.instance._inputblocker;	
		_inputblocker.gameObject.SetActive(true);
		// Parenting here first places the blocker one unit along z from the popup's origin; moving
		// it back under the popup root keeps that world position.
		_inputblocker.transform.parent = this.transform;
		_inputblocker.transform.localPosition = new Vector3(0f, 0f, 1f);
		_inputblocker.transform.parent = LpLobbyControl.instance._popups;
	}
	private void OnDisable()
	{
		if(null != _inputblocker)
		{
			_inputblocker.transform.parent = LpLobbyControl.instance._popups;
			_inputblocker.gameObject.SetActive(false);
		}
	}

	void OnCloseButtonClicked()
	{
		this.transform.parent = null;
		this.gameObject.SetActive(false);
		//inputblocker 회수
		_inputblocker = LpLobbyControl.instance._inputblocker;	
		_inputblocker.transform.parent = LpLobbyControl.instance._popups;
		_inputblocker.gameObject.SetActive(false);
	}

}
