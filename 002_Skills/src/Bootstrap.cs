using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The boot object of the first scene. It builds what the scene holds (the client framework, the UI
/// manager, the lobby, the game and the overlays), loads the UI text, downloads the update list and
/// registers its bundles, then shows the title.
/// </summary>
public class Bootstrap : MonoBehaviour
{
	public static Bootstrap instance { get; private set; }
	public static MainLoadingBrown mainLoadingBrown;
	public static int _retryDeliverCnt;

	/// <summary>
	/// The UI text table, a CSV loaded through LpAssetLoader.
	/// </summary>
	public string _uiTextTable = "UITextTable";
	/// <summary>
	/// Where the update list lies; empty skips the download.
	/// </summary>
	public string _downloadUrl = string.Empty;
	public string _downloadList = "DownloadList.unity3d";

	LpUITextTable _uiText = new LpUITextTable();
	LpPopupSystem _popupSystem;
	UDownloadWrap _download = new UDownloadWrap();
	LpAssetManager _assets = new LpAssetManager();
	bool _downloading;
	bool _escaping;

	public static bool Exists()
	{
		return null != instance;
	}

	void Awake()
	{
		instance = this;
		DontDestroyOnLoad(gameObject);

		new GameObject("UI Manager").AddComponent<LPUIManager>();
		StringValues.SetLanguage();
		_popupSystem = gameObject.AddComponent<LpPopupSystem>();

		new GameObject("Caramel").AddComponent<Caramel>();
		new GameObject("AirArmor").AddComponent<LpAirArmorController>();
		Caramel.instance.OnLogin += OnLogin;

		// The game root wakes with the scene and sleeps until the first play. The scoreboard sits
		// beside it, since its coroutines run while the game root is inactive.
		GameObject game = new GameObject("Game");
		game.AddComponent<StageControl>();
		new GameObject("Scoreboard").AddComponent<Scoreboard>();
		CaramelBehaviour.gameRoot = game;

		new GameObject("popups");
		new GameObject("loading");
		GameObject lobby = new GameObject("Lobby");
		LpLobbyControl control = lobby.AddComponent<LpLobbyControl>();
		CaramelBehaviour.lobbyRoot = lobby;
		// The lobby as the scene lays it out: a screen per LobbyState, a login indicator per
		// LoginState, the ranking list on the main board and the item shop among the popups.
		control._states = new List<GameObject>();
		foreach (LobbyState state in Enum.GetValues(typeof(LobbyState)))
		{
			control._states.Add(new GameObject(state.ToString()));
			control._states[control._states.Count - 1].transform.parent = lobby.transform;
		}
		control._login = new List<GameObject>();
		foreach (LoginState state in Enum.GetValues(typeof(LoginState)))
		{
			control._login.Add(new GameObject(state.ToString()));
			control._login[control._login.Count - 1].transform.parent = lobby.transform;
		}
		control._rankingList.transform.parent = control._mainBoard;
		new GameObject("ItemShop").AddComponent<ItemShop>().transform.parent = control._popups;

		GameObject loading = new GameObject("mainLoadingBrown");
		loading.transform.parent = transform;
		mainLoadingBrown = loading.AddComponent<MainLoadingBrown>();

		game.SetActive(false);
	}

	/// <summary>
	/// Waits one frame so the scene's own Start methods have run, downloads the update list, whose
	/// bundles LpAssetLoader then searches before Resources, loads the UI text and shows the title.
	/// </summary>
	IEnumerator Start()
	{
		yield return null;

		if (!string.IsNullOrEmpty(_downloadUrl))
		{
			mainLoadingBrown.DownloadingAsset();
			_downloading = true;
			_download.DownloadUpdate(_downloadUrl, _downloadList, OnDownloadList, OnDownloadItem);
			while (_downloading)
			{
				_download.UpdateDownload();
				mainLoadingBrown.LoadingProgressBar.Value = _download.downloadProgress;
				yield return null;
			}
		}

		mainLoadingBrown.LoadingData();
		LpAssetLoader.SetAssetManager(_assets);
		_uiText.InitializeUITextTable(_uiTextTable);

		// The overlay is left on the connecting stage, which the title's login shows again.
		mainLoadingBrown.ConnectingServer();
		mainLoadingBrown.gameObject.SetActive(false);
		GotoTitle();
	}

	/// <summary>
	/// The anti-cheat check starts once the user is known.
	/// </summary>
	void OnLogin(string ticket)
	{
		LpAirArmorController.pInstance.InitGame();
	}

	/// <summary>
	/// Gets each item's download, or null when it failed.
	/// </summary>
	void OnDownloadItem(string asset, object loaded)
	{
		WWW www = loaded as WWW;
		if (null != www && null != www.assetBundle)
		{
			_assets.AddAssetBundle(asset, www.assetBundle);
		}
	}

	void OnDownloadList(WWW www)
	{
		if (!string.IsNullOrEmpty(_download.LastError))
		{
			Debug.LogError("Bootstrap: download " + _downloadUrl + "/" + _downloadList + " " + _download.LastError);
		}
		_downloading = false;
	}

	/// <summary>
	/// Escape asks to quit on the lobby and goes to the stage while a game is on.
	/// </summary>
	void Update()
	{
		if (!Input.GetKeyDown(KeyCode.Escape))
		{
			return;
		}
		if (CaramelBehaviour.gameRoot.activeSelf)
		{
			StageControl.instance.HandleEscape();
		}
		else if (!_escaping)
		{
			_escaping = true;
			CaramelBehaviour.ShowYesNoDialog(StringValues.QuitGame, Application.Quit, () => { _escaping = false; });
		}
	}

	/// <summary>
	/// Closes the quit question when a game takes the screen.
	/// </summary>
	public void HandlesEscadeClose()
	{
		if (_escaping)
		{
			_escaping = false;
			YesNoDialog.Close();
		}
	}

	public string GetUIText(ELpUITextGuid eUITextGuid)
	{
		return _uiText.GetUIText(eUITextGuid);
	}

	public LpPopupSystem GetPopupSystem()
	{
		return _popupSystem;
	}

	public void GotoTitle()
	{
		CaramelBehaviour.SwitchToLobby(LobbyState.Title);
	}
}
