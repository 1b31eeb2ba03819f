/*
 * Holds the okay/deny callbacks given to ShowPopup; okay also stores "EnterNewDailyLeague" = 1 in
 * PlayerPrefs, and either choice destroys the popup and unloads unused assets.
 */
using UnityEngine;

public class EnterLeagueChannelPopup : MonoBehaviour 
{
	
	private System.Action _okay;
	private System.Action _deny;

	void OnDestroy()
	{				
		_okay = null;
		_deny = null;
	}
	
	void Destroy()
	{
		Destroy(gameObject);
	}
	
	public void ShowPopup(System.Action okay, System.Action deny = null) {					
		_okay = okay;
		_deny = deny;
	}
	
	void OnDeny() {
		if (_deny != null)
			_deny();
		
		Destroy();
		Resources.UnloadUnusedAssets();
	}
	
	void OnOkay() {		
		PlayerPrefs.SetInt( "EnterNewDailyLeague", 1 );

		if (_okay != null)
			_okay();
		
		Destroy();	
		Resources.UnloadUnusedAssets();
	}
}
