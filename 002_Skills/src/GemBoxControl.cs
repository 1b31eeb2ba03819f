/*
 * Runs the gem box panel in the lobby, where a key opens a chest. It shows the key and chest
 * counts, checks both before sending an open request, and locks the open and close buttons while
 * waiting. A success reply plays the chest animation, particles and sound, and stores the reply in
 * _resultMsg. When the chest animation ends, PopupResult hands that reply to GemBoxResult. The
 * static instance lets GemBoxResult call StopChestOpenEffect when its popup closes, which unlocks
 * the buttons again.
 */
using UnityEngine;

public class GemBoxControl : CaramelBehaviour
{
	public SpriteText 		_chestOwned, _keysOwned; 
	public PackedSprite 	_pspChest;
	public GemBoxResult 	_resultPopup;	
	public UIButton			_btn_open;
	public UIButton			_closeButton;
	public ParticleSystem 	_effect;
	public Sprite			_halo;
	/// <summary>
	/// Holds the server reply from OnOpenTreasureChest until PopupResult passes it on and clears
	/// it; the local prototype path sets it to null instead.
	/// </summary>
	private XXP_TELRERO_V41_0_OpenTreasureChestToC _resultMsg;
	
	/// <summary>
	/// Assigned in Awake, so it refers to the most recently awakened GemBoxControl.
	/// </summary>
	public static GemBoxControl instance
	{
		get; private set;
	}
	
	void Awake()
	{
		instance = this;
	}
	
	public void InitGemBox()	   
	{
		Logger.Log("InitGemBox");
		SetKeyCount( LpLobbyControl.instance.treasureKey );      // 보석 열쇠 갯수
		SetChestCount( LpLobbyControl.instance.treasureChest );   // 보석 상자 갯수
	}
	
	private void OnCloseGemBoxButtonClicked()
	{
		Logger.Log("OnCloseGemBoxButtonClicked");
		LpLobbyControl.instance.OnCloseCommonLobbyState();
	}

	private void OnClickedBtn_Info()
	{
		Logger.Log("OnClickedBtn_Info");
		Speaker.instance.Play(SoundTags.Button);
		controller.LaunchWeb(" ", StringValues.InfoGemBox_aos);
	}

	private void OnUseKeyButtonClicked()
	{
		Logger.Log("OnUseKeyButtonClicked");
		Speaker.instance.Play(SoundTags.Button);

		//s: QA/Prototype 일 때
		if (Bootstrap.Exists() == false
			&& !GameObject.Find("/Lobby")) {
				LockOpenButton();
				StartChestOpenEffect();
				_resultMsg = null;
			return;
		}
		//e: QA/Prototype 일 때

		if (caramel.HasFlavor("Disconnected.Lobby"))
		{
			RetryConnect();
			return;
		}

		// Chests are checked before keys, so with zero of both only the not-enough-chest popup
		// appears.
		if (LpLobbyControl.instance.treasureChest <= 0) // 상자 개수
		{
			NotEnoughChest();
		}
		else if (LpLobbyControl.instance.treasureKey <= 0) // 열쇠 개수
		{
			NotEnoughKey();
		}
		else
		{
			// The buttons stay locked until a reply unlocks them or the 5-second timer in
			// LockOpenButton runs out.
			LobbyRelay(MakeMessage(typeof(XXP_TELRERO_V41_0_OpenTreasureChestToS),
			                       "userNo", (long)caramel.user._number));

			LockOpenButton();
		}
	}

	/// <summary>
	/// Cancelling any pending unlock before scheduling a new one keeps a single 5-second timer, so
	/// the buttons cannot stay disabled if no reply arrives.
	/// </summary>
	void LockOpenButton()
	{
		_btn_open.controlIsEnabled = false;
		_closeButton.controlIsEnabled = false;
		if(IsInvoking("UnlockOpenButton")) CancelInvoke("UnlockOpenButton");
		Invoke("UnlockOpenButton", 5f);
	}

	void UnlockOpenButton()
	{
		_btn_open.controlIsEnabled = true;
		_closeButton.controlIsEnabled = true;
		if(IsInvoking("UnlockOpenButton")) CancelInvoke("UnlockOpenButton");
	}

	void NotEnoughChest()
	{
		Logger.Log("NotEnoughChest");
		Speaker.instance.Play(SoundTags.Button);

		// Loads and instantiates a new popup from Resources on every call.
		GameObject ep = Resources.Load("Prefabs/NotEnoughTreasureBox") as GameObject;
		GameObject newObject = Instantiate(ep) as GameObject;
		newObject.name = "HelpTip";
		newObject.transform.localPosition = new Vector3(320f,-480f,gameObject.transform.position.z-10f);
		newObject.GetComponent<NotEnoughTreasureBoxPopup>().Open();
	}
	
	void NotEnoughKey()
	{
		Logger.Log("NotEnoughKey");
		// The dialog's OK action opens the shop page for buying keys.
		ShowOkayDialog(StringValues.GemBoxNoKey, LpLobbyControl.instance.OpenShopBuyKey, null);
	}
	
	private void SetKeyCount(int count_) {
		Logger.Log("SetKeyCount");
		// "{0:000}" pads to three digits, so 7 shows as "007/200"; values above 999 print every
		// digit.
		_keysOwned.Text = string.Format("{0:000}/200", count_);
	}
	
	private void SetChestCount(int count_) {
		Logger.Log("SetChestCount");
		_chestOwned.Text = string.Format("{0:000}/100", count_);
	}

	public void StopChestOpenEffect() {
		Logger.Log("StopChestOpenEffect");
		_pspChest.StopAnim();
		UnlockOpenButton();
	}

	/// <summary>
	/// The open sequence: halo animation, chest sprite animation 0, a particle clone parented here,
	/// and a sound 0.4 s later. When the chest animation completes, the particles are destroyed and
	/// the result popup opens, each after 1.5 s.
	/// </summary>
	void StartChestOpenEffect()
	{
		Logger.Log("StartChestOpenEffect");
		_halo.animation.Play();
		_pspChest.PlayAnim(0);
		GameObject newObject = (Instantiate(_effect) as ParticleSystem).gameObject;
		ParticleSystem emitter = newObject.GetComponent<ParticleSystem>();
		emitter.transform.parent = transform;
		emitter.transform.localPosition = new Vector3(320f,-440f, -100f );
		emitter.enableEmission = true;
		emitter.loop = false;
		emitter.playbackSpeed = 2f;

		Invoke("PlayChestOpeningSound", 0.4f);

		// This delegate is set anew on each call to StartChestOpenEffect.
		_pspChest.SetAnimCompleteDelegate((sprite) => {
			Destroy( emitter.gameObject, 1.5f );
			Invoke("PopupResult", 1.5f);
		});
	}

	void PlayChestOpeningSound()
	{
		Speaker.instance.Play(SoundTags.TreasureOpen);      // [BALANCING] 2013-11-11
	}

	// 함수 호출 시점은 서버의 응답 수신 시점
	public void OnOpenTreasureChest( XXP_TELRERO_V41_0_OpenTreasureChestToC msg ) {
		// Error codes other than the three handled here change nothing, and the buttons then stay
		// locked until the 5-second timer re-enables them.
		Logger.Log("OnOpenTreasureChest");
		if (msg.errCode == (int)LpeErrorCode.SUCCESS) {
			StartChestOpenEffect();
			_resultMsg = msg;				

			// s: frame 보상의 경우 즉시 장착 표시 보상을 받은 프레임을 변경하자
			UserRecordPopup.instance._frameInventory = msg.frameInventory;
			// Re-reads the counts from LpLobbyControl, so the labels show whatever values it holds
			// at this moment.
			InitGemBox();
			// e: frame 보상의 경우 즉시 장착 표시 보상을 받은 프레임을 변경하자
            
		    _resultMsg = msg;
		} else if (msg.errCode == (int)LpeErrorCode.ERR_NO_LACK_TREASURE) {
			NotEnoughChest();
			UnlockOpenButton();
		} else if (msg.errCode == (int)LpeErrorCode.ERR_NO_LACK_TREASURE_KEY) {
			NotEnoughKey();
			UnlockOpenButton();
		}
	}

	private void OnInfoButtonClicked()
	{
		Speaker.instance.Play(SoundTags.Button);
		if (caramel.HasFlavor("Disconnected.Lobby")) {
			RetryConnect();
			return;
		}
		
		// Sends the chest rate request for the current user; the reply is not handled in this
		// class.
		LobbyRelay(MakeMessage(typeof(XXP_LINEPANGPANG_V57_0_TreasureChestRateToS),
		                       "userNo", (long)caramel.user._number));
	}

	void PopupResult()
	{
		Logger.Log("PopupResult");
		Speaker.instance.Play(SoundTags.TreasureResult);
		if (null != _resultPopup) {
			_resultPopup.gameObject.SetActive(true);
			// Reparenting under this control at z -10 puts the popup in front of the chest.
			// Clearing _resultMsg afterwards stops a stale reply from being shown again.
			_resultPopup.transform.parent = transform;
			_resultPopup.transform.localPosition = new Vector3(0f,0f,-10f);
			_resultPopup.SetResult(_resultMsg);
			_resultMsg = null;
		}
	}



}
