/*
 * Shows a pet ("minimon") collection screen as a scroll list: a header item, an equip item with
 * lead and help slots, and frame sets of four slots each, for either the player or another user.
 * Server messages set `_petInventory` and start `CreateMinimonFrameListItemProcess`, which adds
 * frame sets one per frame: five at first, then more as `OnListDragged` raises the target count.
 * `InitFrameSet()` fills the sets that already exist, and `InitMinimonEquip` fills the equip item.
 * Button handlers send lobby relay requests, or call `RetryConnect` when no lobby is joined.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MinimonMain : CaramelBehaviour {
	public GameObject[]			_myMinimonMainInfoObject;
	
	// for myMinimonMain	
	public PackedSprite			_friendsName;
	
	// for friend
	public DynamicText			_nickname;
	
	// for all
	public SpriteText			_cash;
	public SpriteText			_popcoin;

	public PackedSprite			_hatchButtonSale;
	public GlobalSprite			_hatchButtonDouble;
	
	public GameObject			_hatchChanceUp;
	
	public PackedSprite			_FusionButtonSale;
	public GlobalSprite			_FusionButtonLimited;
	public PackedSprite			_EvolutionButtonSale;
	public GameObject[]			_star;
	
	/// <summary>
	/// Singleton handle, assigned in `Awake`, so other code can reach the screen.
	/// </summary>
	static public MinimonMain	instance			{get; private set;}
	
	/// <summary>
	/// Set by `SetActiveMinimon` when it cannot find a frame for a pet id; the next `OnEnable` then
	/// asks the server to rebuild the screen.
	/// </summary>
	private bool				_refreshInitListFrame;
	public UIScrollList			_list           = default(UIScrollList);
	
	/// <summary>
	/// Maps a pet id to its slot. Only `InitFrameSet(List)` fills it, and `SetActiveMinimon` and
	/// `GetMinimonFrame` read it.
	/// </summary>
	private MinimonFrame[]			_frame                          = null;
	
	/// <summary>
	/// Frame sets in list order; an entry stays null until the coroutine or `InitFrameSet(List)`
	/// creates it.
	/// </summary>
	private MinimonFrameListItem[]	_minimonFrames                  = null;
	public MinimonFrameListItem		_minimonFrameListItem           = default(MinimonFrameListItem);
	public MinimonEquipListItem		_minimonEquipListItem           = default(MinimonEquipListItem);
	public MinimonEquipListItem		_minimonEquip                   = default(MinimonEquipListItem);

	// minimon Select Window
	private MinimonSelect		_minimonSelectPopup_            = null;

	// minimon equip
	public MinimonList			_equipMinimon					= MinimonList.None;
	public MinimonList			_equipHelpMinimon				= MinimonList.None;
	
	private bool				_myMinimonMain                  = false;
	
	// references
	private LpLobbyControl		_controls;
	
	void Awake() 
	{
		instance = this;
		
		if (null != _list)
		{
			// Drags raise the number of frame sets the creation coroutine is allowed to build.
			_list.OnListDragged = OnListDragged;
		}
	}
	
	public void OnEnable()
	{
		// 메인화면에서 진화한 펫의 아바타 이미지를 갱신해주기 위한 처리
		if (_refreshInitListFrame)
		{
			_refreshInitListFrame = false;
			
			// Clears the flag first, so the screen rebuilds once per enable.
			LpLobbyControl.instance.RequestPetMain();
		}
	}
	
	public MinimonSelect	_minimonSelectPopup
	{
		get
		{
			if (null == _minimonSelectPopup_)
			{
				// Loaded lazily on first access and cached; `PopupSelect` later reparents it under
				// this screen.
				Object original = Resources.Load ("Prefabs/Minimon/MinimonSelect");
				GameObject minimonSelect = Instantiate(original) as GameObject;
				minimonSelect.name = "MinimonSelect";
				_minimonSelectPopup_ = minimonSelect.GetComponent< MinimonSelect >();
				_minimonSelectPopup_.transform.parent = LpLobbyControl.instance._popups;
			}
			
			return _minimonSelectPopup_;
		}
	}
	
	public LpLobbyControl  controls
	{
		get
		{
			// Reads the lobby singleton again whenever the cached reference tests false.
			if (!_controls)
			{
				_controls = LpLobbyControl.instance;
			}
			return _controls;
		}
	}
	
	/// <summary>
	/// Keeps a second creation coroutine from starting. It is cleared when the object is disabled,
	/// since deactivation stops its coroutines, so a later init can restart it.
	/// </summary>
	private bool				bIsCoroutineStarted = false;
	
	
	//한 번에 미니몬 Frame 생성
	private int WishCreatedMinimonFrameCount = 0;	// 생성 되어야 할 각 미니몬 Frame
	/// <summary>
	/// Sets created so far. Since this is nonzero after the first run, later runs resume instead of
	/// rebuilding.
	/// </summary>
	private int CreatedMinimonFrameCount = 0;		// 생성 된 각 미니몬 frame
	
	void OnDisable()
	{
		bIsCoroutineStarted = false;
	}
	
	private IEnumerator CreateMinimonFrameListItemProcess()
	{
		bIsCoroutineStarted = true;
		
		// Setup happens only when nothing has been created yet. `StartCoroutine` runs up to the
		// first `yield`, so the array and the first set exist before `InitFrameSet()` runs in the
		// init methods.
		if (CreatedMinimonFrameCount == 0)
		{
			_list.ClearList(true);
			_list.CreateItem(_list.prefabItems[0].item);
			
			int minimonCount = MinimonManager.Instance.GetMinimonCount();
			// The int is divided by a float, so the result rounds up; for example, 10 pets give
			// ceil(9 / 4.0) = 3 sets.
			int frameSetCount = Mathf.CeilToInt((minimonCount - 1) / 4.0f);			// dummy에 해당되는 한 프레임은 생성하지 않음
			_minimonFrames = new MinimonFrameListItem[frameSetCount];
			WishCreatedMinimonFrameCount = 5;	// 최초 1회 5세트만 생성
		}
		
		// When all wished-for sets exist, the inner loop does nothing and the outer loop yields
		// each frame until a drag raises the target or every set is built.
		while (CreatedMinimonFrameCount < _minimonFrames.Length)
		{
			for (int i = CreatedMinimonFrameCount; i < Mathf.Min(WishCreatedMinimonFrameCount, _minimonFrames.Length); ++i)
			{
				// Frame Set instantiate
				_minimonFrames[i] = _list.CreateItem(_minimonFrameListItem.gameObject) as MinimonFrameListItem;
				// Starts in the limited state; `OnMinimonFrameCreated` clears it if the set holds
				// at least one pet.
				_minimonFrames[i].limitedActive = true;
				
				// created MinimonFrameListItem, set active MinimonFrame
				OnMinimonFrameCreated(CreatedMinimonFrameCount);
				
				++CreatedMinimonFrameCount;
				
				// update ScrollList position
				_list.UpdateCamera();
				
				// Creating one set per frame spreads the instantiation cost over several frames.
				yield return null;
			}
			
			yield return null;
		}

		bIsCoroutineStarted = false;
	}
	
	// callback
	public void OnMinimonFrameCreated(int CreatedMinimonFrameCount)
	{
		// The set's first inventory index; set 2 covers inventory entries 8 to 11.
		int thisFrameStartCount = CreatedMinimonFrameCount * 4;
		
		if (thisFrameStartCount < _petInventory.Count && _minimonFrames[CreatedMinimonFrameCount] != null)
		{
			_minimonFrames[CreatedMinimonFrameCount].limitedActive = false;
		}
		
		if (_minimonFrames[CreatedMinimonFrameCount] != null)
		{
			for (int i = 0; i < _minimonFrames[CreatedMinimonFrameCount].frames.Length; ++i)
			{
				// Slots past the end of the inventory are hidden, so the last set may be partly
				// empty.
				if (_petInventory.Count > thisFrameStartCount + i)
				{
					_minimonFrames[CreatedMinimonFrameCount].frames[i].DoActiveTask(()=>{
						_minimonFrames[CreatedMinimonFrameCount].frames[i].InitMinimonFrame(_petInventory[thisFrameStartCount + i]);
					});
				}
				else
				{
					//dummy에 해당되는 beginner tag의 frame은 생성되도 active 되지 않도록 하며
					_minimonFrames[CreatedMinimonFrameCount].frames[i].gameObject.SetActive(false);
				}
			}
		}
	}
	
	public void InitFrameSet()
	{
		// A running inventory index across sets, advanced once per slot. Sets are created in
		// order, so null entries can only trail and never shift this index.
		int count = 0;
		// 생성 완료된 Frame 먼저 초기화
		for (int i = 0; i < _minimonFrames.Length; ++i)
		{
			if (_minimonFrames[i] != null)
			{
				bool isAccess = false;
				
				// The set is reset to limited, then cleared only if at least one of its slots
				// received a pet.
				_minimonFrames[i].limitedActive = true;
				
				for (int j = 0; j < _minimonFrames[i].frames.Length; ++j)
				{
					if (_petInventory.Count > count)
					{
						_minimonFrames[i].frames[j].DoActiveTask(()=>{
							_minimonFrames[i].frames[j].InitMinimonFrame(_petInventory[count]);
						});
							
						// Slots are reactivated explicitly, because a previous, shorter inventory
						// may have hidden them.
						_minimonFrames[i].frames[j].gameObject.SetActive(true);
						isAccess = true;
					}
					else
					{
						//dummy에 해당되는 beginner tag의 frame은 생성되도 active 되지 않도록 하며
						_minimonFrames[i].frames[j].gameObject.SetActive(false);
					}
					++count;
				}
				
				if (isAccess)
				{
					_minimonFrames[i].limitedActive = false;
				}
			}
		}
	}

	/// <summary>
	/// Builds every set at once, without the coroutine, and records each slot under its pet id in
	/// `_frame`.
	/// </summary>
	public void InitFrameSet(List<XXP_TELRERO_V41_0_PetSlot>	petInventory)
	{
		_list.ClearList(true);
		// Item 0 is the list's first prefab, created before the equip item and the frame sets.
		_list.CreateItem(_list.prefabItems[0].item);
			
		_minimonEquip = _list.CreateItem(_minimonEquipListItem.gameObject) as MinimonEquipListItem;
		
		int myMinimonCount = MinimonManager.Instance.GetMinimonCount();

		_frame = new MinimonFrame[myMinimonCount];

		// For example, 6 pets give 2 sets, or 8 slots; the last 2 slots are hidden.
		int frameSetCount = Mathf.CeilToInt(petInventory.Count / 4.0f);

		Logger.LogWarning("minimon count = " + petInventory.Count + ", frameSet Count = " + frameSetCount);

		_minimonFrames = new MinimonFrameListItem[frameSetCount];

		int count = 0;
		for (int i = 0; i < _minimonFrames.Length; i++)
		{
			_minimonFrames[i] = _list.CreateItem(_minimonFrameListItem.gameObject) as MinimonFrameListItem;

			for (int j = 0; j < _minimonFrames[i].frames.Length; j++)
			{
				// A slot whose pet id is not below the manager's minimon count is hidden and gets
				// no `_frame` entry.
				if (count < petInventory.Count && petInventory[count].id < _frame.Length)
				{
					_frame[petInventory[count].id] = _minimonFrames[i].frames[j];
				}
				else
				{
					// dummy에 해당되는 beginner tag의 frame은 생성되도 active 되지 않도록 하며
					_minimonFrames[i].frames[j].gameObject.SetActive(false);
				}

				count++;
			}
		}
	}


	public void OnMinimonMainCloseButtonClicked()
	{
		controls.OnCloseCommonLobbyState();
		
		// Allows the next init to start a new creation coroutine.
		bIsCoroutineStarted = false;
	}
	
	public void OnClickedBtn_Info()
	{
		// 미니몬 정보
		Speaker.instance.Play(SoundTags.Button);
		
		CaramelBehaviour.controller.LaunchWeb(" ", StringValues.MinimonMainInfoUrl_aos);
	}
	
	public void OnHatchButtonClicked()
	{
		Logger.Log("OnHatchButtonClicked");
		// 미니몬 부화
		Speaker.instance.Play(SoundTags.Button);
		
		RequestHatcheryInfo();
	}
	
	public void RequestHatcheryInfo()
	{
		if (caramel.joinedLobby == null)
		{
			// Without a joined lobby, no request is sent and only `RetryConnect` runs; the fusion
			// and evolution handlers do the same.
			RetryConnect();
			return;
		}
		
		// Runs before the hatchery request is relayed.
		LpLobbyControl.instance.OnHatchWhiteDay(false);
		
		LobbyRelay(MakeMessage(typeof(XXP_TELRERO_V30_8_HatcheryInfoToS),
			"userNo", 			(long)caramel.user._number));
	}
	
	public void OnFusionMainButtonClicked()
	{
		Logger.Log("OnFusionMainButtonClicked");
		// 미니몬 합성
		Speaker.instance.Play(SoundTags.Button);
		
		if (caramel.joinedLobby == null)
		{
			RetryConnect();
			return;
		}
		
		LobbyRelay(MakeMessage(typeof(XXP_TELRERO_V41_0_SynthesizePetMainToS),
			"userNo", 			(long)caramel.user._number));
	}
	
	public void OnEvolutionButtonClicked()
	{
		Logger.Log("OnEvolutionButtonClicked");
		// 미니몬 진화
		Speaker.instance.Play(SoundTags.Button);

		if (caramel.joinedLobby == null)
		{
			RetryConnect();
			return;
		}

		LobbyRelay(MakeMessage(typeof(XXP_TELRERO_V41_0_EvolvePetMainToS),
			"userNo", 			(long)caramel.user._number));
	}
			
	void PopupSelect(MinimonList minimon, bool hasMinimon, int starLevel, bool onSale)
	{
		Logger.Log("PopupSelect");
		// minimon select popup
		if (null != _minimonSelectPopup)
		{
			_minimonSelectPopup.gameObject.SetActive(true);
			// The popup is moved from the lobby popups node under this screen and placed in front
			// of it with a negative z.
			_minimonSelectPopup.transform.parent = transform;
			_minimonSelectPopup.transform.localPosition = new Vector3(320.0f, -480.0f, -10.0f);
			_minimonSelectPopup.InitMinimon(minimon, hasMinimon, starLevel, onSale);
		}
	}
	
	public void ListUpdateScroll()
	{
		_list.UpdateCamera();
	}
	#region Popups	
	public void OnRubyPlusButtonClicked()
	{
		controls.OnRubyPlusButtonClicked();
	}
	
	public void OnPopCoinButtonClicked()
	{
		Speaker.instance.Play(SoundTags.Button);
		controls.OnPopCoinInfoWeb();
	}
	#endregion Popups

	public void InitCashNCoin()
	{
		// Copies the current balances from the lobby control into the labels.
		_cash.Text = controls.rubies.ToString();
		_popcoin.Text = controls.popcoins.ToString();
	}
	
	public void InitEventButton(XXP_TELRERO_V41_0_PetMainToC msg)
	{
		// All hatch event widgets are hidden first, so that only the flags set in this message
		// show.
		_hatchButtonSale.gameObject.SetActive(false);
		_hatchButtonDouble.gameObject.SetActive(false);
		_hatchChanceUp.SetActive(false);
		
		// `petEvtType` is a bit field; each tested bit switches one widget.
		if( 0 != (msg.petEvtType & 2) )
		{
			_hatchButtonSale.gameObject.SetActive(true);
		}
		
		// Bit 16 takes precedence over bit 8. With `petEvtType` 26 (2 + 8 + 16), the sale and
		// double widgets show, and the chance-up object stays hidden.
		if( 0 != (msg.petEvtType & 16) )
		{
			_hatchButtonDouble.gameObject.SetActive(true);
		}
		else if( 0 != (msg.petEvtType & 8) )
		{
			_hatchChanceUp.SetActive(true);
		}
		
		_EvolutionButtonSale.gameObject.SetActive(msg.onSaleEvolvePet);
		_FusionButtonSale.gameObject.SetActive(msg.onSaleSynthesizePet);
		_FusionButtonLimited.gameObject.SetActive(msg.onFusionEvent);
	}

	/// <summary>
	///  Create & Init All Frames
	/// </summary>
	public void InitMinimonMain(XXP_TELRERO_V41_0_PetMainToC msg)
	{
		Logger.Log("InitMinimonMain");
		InitMyPetMain(true);

		// The inventory must be set before the coroutine starts, because its first step reads
		// `_petInventory` through `OnMinimonFrameCreated`.
		_petInventory = msg.petInventory;
		
		if (!bIsCoroutineStarted)
		{
			StartCoroutine("CreateMinimonFrameListItemProcess");
		}

		InitFrameSet();

		// The equip item is filled only when there is at least one sub slot, because entry 0 is
		// read. Otherwise the previous equip state stays.
		if (msg.equipSubPetSlot.Count > 0)
		{
			// Lead information
			InitMinimonEquip(true, msg.equipPetSlot.petId,
							 msg.equipSubPetSlot.Count, msg.equipSubPetSlot[0].petId, 
							 msg.equipSubPetSlot[0].isOpen, msg.equipSubPetSlot[0].isCompleatedMission, msg.equipSubPetSlot[0].openPrice);
		}

		_list.UpdateCamera();
		// Scrolls back to the top after the layout is refreshed.
		_list.ScrollListTo(0.0f);
		
		// control & shop
		InitCashNCoin();
		InitEventButton(msg);
	}
		
	public void OnClickedMinimon(int index, bool hasMinimon, int starLevel, bool onSale)
	{
		// Clicks are ignored while another user's pets are shown.
		if (!_myMinimonMain)
			return;
		
		Logger.Log("OnClickedMinimon index = " + index);
		
		// 슬롯 클린
		if (index == 0)
		{
			Speaker.instance.Play(SoundTags.Button);
			
			if (caramel.joinedLobby == null)
			{
				RetryConnect();
				return;
			}
			
			// Index 0 means the empty slot, so equipping pet id 0 asks the server to clear the
			// lead slot.
			LobbyRelay(MakeMessage(typeof(XXP_TELRERO_V41_0_EquipPetToS),
				"userNo", 			(long)caramel.user._number,
				"petID", 			(ushort)0));
		}
		else
		{
			// Any other index is treated as a pet id and opens the select popup.
			PopupSelect((MinimonList)index, hasMinimon, starLevel, onSale);
		}
	}
	
	public void UnEquipPet()
	{
		_minimonEquip._leadMinimon.DeleteEquipMinimon();
		
		// The lobby's equipped state and the lead slot are both cleared, then the list layout is
		// refreshed.
		controls.lobbyEquipMinimon = MinimonList.None;
		
		_minimonSelectPopup.ClosePopup();
		
		_list.UpdateCamera();
	}
	
	public void EquipPet(XXP_TELRERO_V41_0_EquipPetSlot equipPetSlot)
	{
		_minimonSelectPopup.EquipPet();
		// The lobby control keeps the equipped id and grade as well as the slot widget.
		controls.lobbyEquipMinimon = (MinimonList)equipPetSlot.petId;
		controls.lobbyEquipMinimonGrade = equipPetSlot.petGrade;
		
		_minimonEquip._leadMinimon.SetEquipMinimon(equipPetSlot.petId, equipPetSlot.petGrade);
		
		_list.UpdateCamera();
	}
	
	public void UnEquipSubPet()
	{
		// for server
		controls.lobbyEquipHelpMinimon = MinimonList.None;
		
		_minimonEquip._helpMinimon.DeleteEquipMinimon();
		
		_list.UpdateCamera();
		
		_minimonSelectPopup.ClosePopup();
	}
	
	public void EquipSubPet(List<XXP_TELRERO_V41_0_EquipSubPetSlot> equipSubPetSlot)
	{
		_minimonSelectPopup.EquipPet();
		// Only the first sub slot is used, so the list must not be empty.
		controls.lobbyEquipHelpMinimon = (MinimonList)equipSubPetSlot[0].petId;
		controls.lobbyEquipHelpMinimonGrade = equipSubPetSlot[0].petGrade;
		
		_minimonEquip._helpMinimon.SetEquipMinimon(equipSubPetSlot[0].petId, equipSubPetSlot[0].petGrade);
		
		_list.UpdateCamera();
	}
	
	public void SetActiveMinimon(int minimon)
	{
		// Marks the slot as owned only if `InitFrameSet(List)` mapped a frame for this id.
		if( null != _frame && _frame.Length > minimon && null != _frame[minimon] )
		{
			_frame[minimon].DoActiveTask(()=>{
				_frame[minimon].SetHasMinimon(true);
			});
		}
		else
		{
			// 미니몬 진화 후 장착한 미니몬이 지급된 이후 몇 번째 Frame에 놓이게 될지 아직까지 알 방법이 없어
			// 무조건 다시 갱신
			_refreshInitListFrame = true;
		}
	}

	/// <summary>
	/// Inits my minimon main.
	/// </summary>
	/// <param name='myMinimonMain'>If set to <c>true</c> my minimon main.</param>
	#region MY MINIMON MAIN
	private void InitMyPetMain(bool myMinimonMain)
	{
		// Own view: the info objects show and the friend name hides; other view: the reverse.
		_myMinimonMain = myMinimonMain;

		for (int i = 0; i < _myMinimonMainInfoObject.Length; i++)
		{
			_myMinimonMainInfoObject[i].SetActive(myMinimonMain);
		}
		
		_friendsName.gameObject.SetActive(!myMinimonMain);
	}
	#endregion MY MINIMON MAIN

	private void InitMinimonEquip(	bool isMyMinimon, 
									ushort equipPetSlotPetId,
									int equipSubPetSlotCount,
									ushort equipSubPetSlotPetId,
									bool isEquipSubPetSlotOpen = true,
									bool isEquipSubPetSlotCompleatedMission = true,
									byte equipSubPetSlotOpenPrice = 0)
	{
		// lead Minimon
		if (_minimonEquip == null)
		{
			// frame에 이어 equip 생성
			_minimonEquip = _list.CreateItem(_minimonEquipListItem.gameObject, 1) as MinimonEquipListItem;
		}
		
		if (_minimonEquip != null)
		{
			_minimonEquip.limitedActive = false;
		
			_equipMinimon = (MinimonList)equipPetSlotPetId;
			
			// The help pet and its slot state are updated only when there are sub slots. Own slots
			// get the open, mission and price state; others get the friend state.
			if (equipSubPetSlotCount != 0)
			{
				_equipHelpMinimon = (MinimonList)equipSubPetSlotPetId;
				
				if (_minimonEquip && _minimonEquip._helpMinimon)
				{
					if (isMyMinimon)
					{
						_minimonEquip._helpMinimon.InitSlotState(isEquipSubPetSlotOpen, isEquipSubPetSlotCompleatedMission, equipSubPetSlotOpenPrice);
					}
					else
					{
						_minimonEquip._helpMinimon.InitFriendSubSlotState();
					}
				}
			}
				
			// An empty lead or help selection clears that slot's widget before the inventory scan.
			if (_equipMinimon == MinimonList.None)
			{
				_minimonEquip._leadMinimon.DeleteEquipMinimon();
			}
				
			if (_equipHelpMinimon == MinimonList.None)
			{
				_minimonEquip._helpMinimon.DeleteEquipMinimon();
			}

			// Scans the inventory for the equipped ids to learn their grades. Because of the `else
			// if`, an entry matching the lead id is not also checked against the help id.
			for (int i = 0; i < _petInventory.Count; i++)
			{
				if ( _petInventory[i].id == (int)_equipMinimon )
				{
					_minimonEquip._leadMinimon.DoActiveTask(()=>{
						_minimonEquip._leadMinimon.SetEquipMinimon(_petInventory[i].id, _petInventory[i].grade);
					});
				}
				else if ( _petInventory[i].id == (int)_equipHelpMinimon )
				{
					_minimonEquip._helpMinimon.DoActiveTask(()=>{
						_minimonEquip._helpMinimon.SetEquipMinimon(_petInventory[i].id, _petInventory[i].grade);
					});
				}
			}
		}
	}
	
	/// <summary>
	/// Inits the friend minimon main.
	/// </summary>
	/// <param name='msg'>
	/// Message.
	/// </param>
	#region FRIEND MINIMON MAIN
	public void InitFriendMinimonMain(XXP_TELRERO_V41_0_FriendPetInfoToC msg)
	{
		InitMyPetMain(false);

		_nickname.Text = msg.friendUserNick;
		
		_petInventory = msg.petInventory;
		
		if (!bIsCoroutineStarted)
		{
			StartCoroutine("CreateMinimonFrameListItemProcess");
		}
		
		InitFrameSet();

		if (msg.equipSubPetSlot.Count > 0)
		{
			// Other users' views use the default slot arguments: open, mission done, price 0.
			InitMinimonEquip(false, msg.equipPetSlot.petId, msg.equipSubPetSlot.Count, msg.equipSubPetSlot[0].petId);
		}
		
		_list.UpdateCamera();
		_list.ScrollListTo(0.0f);
	}

	public void InitFriendMinimonMain(XXP_TELRERO_V41_0_LeagueUserPetInfoToC msg)
	{
		InitMyPetMain(false);

		// Shows the nickname in full only when the league entry is the current user; otherwise it
		// is masked.
		if (caramel.user._number == msg.leagueUserNo)
		{
			_nickname.Text = msg.leagueUserNick;
		}
		else
		{
			_nickname.Text = LeagueRanking.MaskNickname(msg.leagueUserNick);
		}

		_petInventory = msg.petInventory;
		
		if (!bIsCoroutineStarted)
		{
			StartCoroutine("CreateMinimonFrameListItemProcess");
		}
		
		InitFrameSet();

		if (msg.equipSubPetSlot.Count > 0)
		{
			InitMinimonEquip(false, msg.equipPetSlot.petId, msg.equipSubPetSlot.Count, msg.equipSubPetSlot[0].petId);
		}
		
		_list.UpdateCamera();
		_list.ScrollListTo(0.0f);
	}
	
	#endregion FRIEND MINIMON MAIN

	#region SubPet
	public void OpenSubPetSlot(XXP_TELRERO_V41_0_OpenSubPetSlotToC msg)
	{
		Logger.Log("OpenSubPetSlot");
		// slot clean
		// 진화 전 미니몬으로 보유 한 경우 지원이 들어간 슬롯 클린
		
		if (msg.equipSubPetSlot.Count != 0)
		{
			// Stores the help pet from the first sub slot and resets the slot widget from the
			// message; `SettingSubPetSlot` does the same for its message type.
			_equipHelpMinimon = (MinimonList)msg.equipSubPetSlot[0].petId;
			
			if (null != _minimonEquip && null != _minimonEquip._helpMinimon)
			{
				_minimonEquip._helpMinimon.InitSlotState(msg.equipSubPetSlot[0]);
			}
		}
	}
	
	public void SettingSubPetSlot(XXP_TELRERO_V41_0_SubPetSlotInfoToC msg)
	{
		if (msg.equipSubPetSlot.Count != 0)
		{
			_equipHelpMinimon = (MinimonList)msg.equipSubPetSlot[0].petId;
			
			if (null != _minimonEquip && null != _minimonEquip._helpMinimon)
			{
				_minimonEquip._helpMinimon.InitSlotState(msg.equipSubPetSlot[0]);
			}
		}
	}
	#endregion SubPet
	
	/// <summary>
	/// The inventory from the latest pet message. The frame, equip and lookup methods all read it,
	/// so it must be set before they run.
	/// </summary>
	List<XXP_TELRERO_V41_0_PetSlot>	_petInventory = null;
	
	public MinimonFrame GetMinimonFrame(int minimon)
	{
		MinimonFrame minimonFrame = null;
		// Returns null when no frame is mapped for this id.
		if( null != _frame && _frame.Length > minimon && null != _frame[minimon] )
		{
			minimonFrame = _frame[minimon];
		}
		
		return minimonFrame;
	}

	/// <summary>
	/// 진화 가능한 미니몬의 주인인지 체크 (임시용)
	/// </summary>
	public bool IsNotEvolvablePet(int minimon)
	{
		// Returns the flag of the first entry with this id, or false when the id is not in the
		// inventory.
		for (int i = 0; i < _petInventory.Count; i++)
		{
			if ( _petInventory[i].id == minimon )
			{
				return _petInventory[i].showNotEvolvable;
			}
		}

		return false;
	}

	/// <summary>
	/// 진화 가능한 petId 찾기
	/// </summary>
	/// <param name="minimon"></param>
	/// <returns></returns>
	public int GetMinimoneEolvePetId(int minimon)
	{
		for (int i = 0; i < _petInventory.Count; i++)
		{
			if ( _petInventory[i].id == minimon )
			{
				// A value of 0 means there is no evolve target, so the id itself is returned. The
				// id is also returned when it is not found.
				if (_petInventory[i].evolvePetId == 0)
					return minimon;

				return _petInventory[i].evolvePetId;
			}
		}

		return minimon;
	}

	private void OnListDragged(int index)
	{
		//스크롤 바가 끝에 다다르면 아래 모든 Frame 생성
		WishCreatedMinimonFrameCount = index + 5;
		if (WishCreatedMinimonFrameCount > _minimonFrames.Length)
			WishCreatedMinimonFrameCount = _minimonFrames.Length;
	}
  
}
