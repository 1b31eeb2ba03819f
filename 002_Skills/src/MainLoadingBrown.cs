/*
 * Drives a four-step loading screen. Each step method records its step in _now and activates only
 * its own panel among verifying, connectingServer, downloadAsset and loadingData. Start shows the
 * verify step, and InitTextState re-applies whichever step is current. SetLoadingText writes a UI
 * string into the current language's slot of the text for a given step.
 */
using UnityEngine;

public class MainLoadingBrown : MonoBehaviour
{
	public enum LoadingState
	{
		/// <summary>
		/// NONE has no case in InitTextState, so it changes nothing there. The other values double
		/// as indexes into _LoadingText.
		/// </summary>
		NONE = (-1),
		Verify = 0,
		ConnectServer = 1,
		DownloadAsset = 2,
		LoadData = 3
	}


	public Transform verifying;
	public Transform connectingServer;
	public Transform downloadAsset;
	public Transform loadingData;
	public MainLoadingGlobalText[] _LoadingText;
	public UIProgressBar LoadingProgressBar;
	public SpriteText LoadingPercentText;
	private MainLoadingBrown.LoadingState _now = MainLoadingBrown.LoadingState.Verify;
	
	private void Start()
	{
		Verifying();
	}
	public void InitTextState()
	{
		// Re-running the current step's method toggles the panels again. For DownloadAsset this
		// also resets the progress bar to zero.
		switch(this._now)
		{
				case LoadingState.Verify:
				{
					this.Verifying();
					break;
				}
				case LoadingState.ConnectServer:
				{
					this.ConnectingServer();
					break;
				}
				case LoadingState.DownloadAsset:
				{
					this.DownloadingAsset();
					break;
				}
				case LoadingState.LoadData:
				{
					this.LoadingData();
					break;
				}
		}
	}
	public void Verifying()
	{
		this._now = MainLoadingBrown.LoadingState.Verify;
		this.verifying.gameObject.SetActive(true);
		this.connectingServer.gameObject.SetActive(false);
		this.downloadAsset.gameObject.SetActive(false);
		this.loadingData.gameObject.SetActive(false);
	}
	public void ConnectingServer()
	{
		this._now = MainLoadingBrown.LoadingState.ConnectServer;
		this.verifying.gameObject.SetActive(false);
		this.connectingServer.gameObject.SetActive(true);
		this.downloadAsset.gameObject.SetActive(false);
		this.loadingData.gameObject.SetActive(false);
	}
	public void DownloadingAsset()
	{
		this._now = MainLoadingBrown.LoadingState.DownloadAsset;
		this.verifying.gameObject.SetActive(false);
		this.connectingServer.gameObject.SetActive(false);
		this.downloadAsset.gameObject.SetActive(true);
		this.loadingData.gameObject.SetActive(false);
		// Progress restarts at zero each time this step is entered, and only when a bar is
		// assigned.
		if (null != LoadingProgressBar)
		{
			LoadingProgressBar.Value = 0f;
		}
	}
	public void LoadingData()
	{
		this._now = MainLoadingBrown.LoadingState.LoadData;
		this.verifying.gameObject.SetActive(false);
		this.connectingServer.gameObject.SetActive(false);
		this.downloadAsset.gameObject.SetActive(false);
		this.loadingData.gameObject.SetActive(true);
	}
	
	private void SetLoadingText(MainLoadingBrown.LoadingState eState, ELpUITextGuid eUITextGuid)
	{
		// The enum value is used as the array index. For example, LoadData (3) needs at least four
		// entries, or the call returns with no change.
		if (_LoadingText == null || _LoadingText.Length == 0 || (int)eState >= _LoadingText.Length)
			return;

		if (null != _LoadingText[(int)eState])
		{
			int nIndex = GlobalText.GetLanguageIndex(LPUIManager.language);
			string sText = Bootstrap.instance.GetUIText(eUITextGuid);
			Debug.Log ("MainLoadingBrown::SetLoadingText() Text : " + sText);
			// Only the current language's entry is overwritten. If that index is past the end of
			// the globalization array, the text is left as it was.
			if (nIndex < _LoadingText[(int)eState].globalization.Length)
				_LoadingText[(int)eState].globalization[nIndex] = sText;
		}
	}
}
