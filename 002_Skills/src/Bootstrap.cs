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
		CaramelBehaviour.AddHandler<string>(ref Caramel.instance.OnLogin, OnLogin);

		// The game root wakes with the scene and sleeps until the first play. The scoreboard sits
		// beside it, since its coroutines run while the game root is inactive.
		GameObject game = new GameObject("Game");
		StageControl stage = game.AddComponent<StageControl>();
		new GameObject("Scoreboard").AddComponent<Scoreboard>();
		CaramelBehaviour.gameRoot = game;
		// The stage's three pools: the jewels with their sprites and the hint arrow, the effects,
		// and the minimon flights.
		GameObject[] jewels = new GameObject[7];
		GameObject[] effects = new GameObject[12];
		for (int i = 1; i < 6; i++) jewels[i] = Template("sprite" + i, typeof(PackedSprite));
		for (int i = 6; i < 12; i++) effects[i] = Template("effect" + i, typeof(Animation));
		effects[1] = Template("effect1", typeof(Animation));
		jewels[0] = Template("Jewel", typeof(PackedSprite), typeof(Jewel));
		jewels[6] = Template("Arrow", typeof(Animation));
		effects[0] = Template("hyper", typeof(PackedSprite));
		effects[4] = Template("score", typeof(SpriteText));
		effects[5] = Template("ring", typeof(PackedSprite));
		effects[2] = Template("rainbowball", typeof(RainbowBall));
		effects[3] = Template("hyper2", typeof(Hyper2Eff));
		Hyper2Eff lines = effects[3].GetComponent<Hyper2Eff>();
		lines.particles = new ParticleEmitter[12];
		lines.lineEffects = new GameObject[12];
		for (int i = 0; i < 12; i++) lines.lineEffects[i] = Child("line" + i, effects[3]);
		Pool(stage._stage, "_flyweights", jewels);
		Pool(stage._stage, "_hyperEffects", effects);
		Pool(stage._stage, "_minimonfly", Template("percent", typeof(SpriteText)), Template("fly", typeof(MinimonFly), typeof(Animation)));
		// Ready and Go, the two time-up sprites, the fever gauge's three light balls and its combo
		// animation.
		stage._readyGo = new List<GameObject> { Child("Ready", game, typeof(Animation)), Child("Go", game, typeof(Animation)) };
		stage._timeup = new PackedSprite[] { Child("timeup0", game, typeof(PackedSprite)).GetComponent<PackedSprite>(), Child("timeup1", game, typeof(PackedSprite)).GetComponent<PackedSprite>() };
		GameObject fever = stage.feverTime.gameObject;
		stage.feverTime._lightballs = new Sprite[] { Child("lightball0", fever, typeof(Sprite)).GetComponent<Sprite>(), Child("lightball1", fever, typeof(Sprite)).GetComponent<Sprite>(), Child("lightball2", fever, typeof(Sprite)).GetComponent<Sprite>() };
		stage.feverTime._comboAnimations = new Animation[] { Child("combo", fever, typeof(Animation)).animation };

		new GameObject("FrameManager").AddComponent<FrameManager>();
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
		// The screens that are lobby states: the state's object is the screen's.
		Screen(control, LobbyState.Shop, control._shop);
		Screen(control, LobbyState.Messages, control._messages);
		Screen(control, LobbyState.MinimonMain, control._minimonMain);
		Screen(control, LobbyState.MinimonHatch, control._minimonHatch);
		Screen(control, LobbyState.HyperBlockLevelInfo, control._hyperBlockLevelInfo);
		// The scene's dialog (it hides itself at its Start).
		YesNoDialog.instance.name = "YesNoDialog";
		// The hatchery's five buy buttons, a grade and a payment each, and its particle effect.
		MinimonHatch hatch = control._minimonHatch;
		hatch._silverPopCoinButtonCtrl = Child("_silverPopCoinButtonCtrl", hatch.gameObject, typeof(HatchButtonController)).GetComponent<HatchButtonController>();
		hatch._goldCashButtonCtrl = Child("_goldCashButtonCtrl", hatch.gameObject, typeof(HatchButtonController)).GetComponent<HatchButtonController>();
		hatch._goldPopCoinButtonCtrl = Child("_goldPopCoinButtonCtrl", hatch.gameObject, typeof(HatchButtonController)).GetComponent<HatchButtonController>();
		hatch._platinumCashButtonCtrl = Child("_platinumCashButtonCtrl", hatch.gameObject, typeof(HatchButtonController)).GetComponent<HatchButtonController>();
		HatchButtonController[] hatchButtons = { hatch._silverCashButtonCtrl, hatch._silverPopCoinButtonCtrl, hatch._goldCashButtonCtrl, hatch._goldPopCoinButtonCtrl, hatch._platinumCashButtonCtrl };
		for (int i = 0; i < hatchButtons.Length; i++)
		{
			hatchButtons[i]._gachaGradeType = (HatchButtonController.EGachaGradeType)(i / 2);
			hatchButtons[i]._gatchaPaymentType = i % 2 == 0 ? HatchButtonController.EGatchaPaymentType.GPT_RUBY : HatchButtonController.EGatchaPaymentType.GPT_POPCOIN;
		}
		hatch._effect.AddComponent<ParticleSystem>();
		// The hatch result's star prefabs (1 to 5), the pet's name and its skills.
		MinimonHatchResult hatched = hatch._resultPopup;
		hatched._starArray = new GameObject[5];
		for (int i = 0; i < 5; i++) hatched._starArray[i] = Template("star" + (i + 1));
		hatched._minimonName = new GlobalText[] { Child("_minimonName", hatched.gameObject, typeof(GlobalText)).GetComponent<GlobalText>() };
		hatched._minimonSkillsText = new GlobalText[] { Child("_minimonSkillsText", hatched.gameObject, typeof(GlobalText)).GetComponent<GlobalText>() };
		// The shop's tab prefabs, one per language (ShopControl.Start).
		control._shop._listTab = new PackedSprite[4];
		for (int i = 0; i < 4; i++) control._shop._listTab[i] = Template("tab" + i, typeof(PackedSprite)).GetComponent<PackedSprite>();
		control._login = new List<GameObject>();
		foreach (LoginState state in Enum.GetValues(typeof(LoginState)))
		{
			control._login.Add(new GameObject(state.ToString()));
			control._login[control._login.Count - 1].transform.parent = lobby.transform;
		}
		control._rankingList.transform.parent = control._mainBoard;
		control._noticePopup._popups = control._popups;
		ItemShop shop = new GameObject("ItemShop").AddComponent<ItemShop>();
		shop.transform.parent = control._popups;
		// The shop's three items, its seven inventory (spin) items with their free marks, its five
		// buy slots (the three items, the spin item and the gem box) and the spin and gem box's
		// change marks.
		GameObject items = shop._itemsPanel;
		shop._purchaseItem = new UIStateToggleBtn[3];
		shop._prices = new SpriteText[3];
		shop._level = new SpriteText[3];
		shop._sales = new PackedSprite[3];
		for (int i = 0; i < 3; i++)
		{
			shop._purchaseItem[i] = Child("item" + i, items, typeof(UIStateToggleBtn)).GetComponent<UIStateToggleBtn>();
			shop._prices[i] = Child("price" + i, items, typeof(SpriteText)).GetComponent<SpriteText>();
			shop._level[i] = Child("level" + i, items, typeof(SpriteText)).GetComponent<SpriteText>();
			shop._sales[i] = Child("sale" + i, items, typeof(PackedSprite)).GetComponent<PackedSprite>();
		}
		shop._spinItem = new UIStateToggleBtn[7];
		shop._spinItemCount = new SpriteText[7];
		shop._spinLevel = new SpriteText[7];
		shop._freeSpinItem = new GameObject[7];
		for (int i = 0; i < 7; i++)
		{
			shop._spinItem[i] = Child("spinItem" + i, items, typeof(UIStateToggleBtn)).GetComponent<UIStateToggleBtn>();
			shop._spinItemCount[i] = Child("spinItemCount" + i, items, typeof(SpriteText)).GetComponent<SpriteText>();
			shop._spinLevel[i] = Child("spinLevel" + i, items, typeof(SpriteText)).GetComponent<SpriteText>();
			shop._freeSpinItem[i] = Child("freeSpinItem" + i, items);
		}
		shop._buySlots = new UIButton[5];
		for (int i = 0; i < 5; i++) shop._buySlots[i] = Child("buySlot" + i, items, typeof(UIButton)).GetComponent<UIButton>();
		shop._changeIcons = new GameObject[] { Child("changeIcon0", items), Child("changeIcon1", items) };
		shop._changeEffs = new Animator[] { Child("changeEff0", items, typeof(Animator)).GetComponent<Animator>(), Child("changeEff1", items, typeof(Animator)).GetComponent<Animator>() };

		// The bingo board: five rows of five units, the bingo lines of its five rows, five columns and
		// two diagonals, and its two buttons.
		LpBingoQuest bingo = control._BingoQuest;
		bingo._BingoRowArray = new LpBingoRow[5];
		for (int r = 0; r < 5; r++)
		{
			LpBingoQuestUnit[] units = new LpBingoQuestUnit[5];
			for (int c = 0; c < 5; c++) units[c] = Child("unit" + (r * 5 + c), bingo.gameObject, typeof(LpBingoQuestUnit)).GetComponent<LpBingoQuestUnit>();
			bingo._BingoRowArray[r] = new LpBingoRow();
			typeof(LpBingoRow).GetField("_BingoRow", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(bingo._BingoRowArray[r], units);
		}
		bingo._HorizontalBingoLine = Row<GameObject>(bingo, "horizontal", 5);
		bingo._VerticalBingoLine = Row<GameObject>(bingo, "vertical", 5);
		bingo._DiagonalBingoLine = Row<GameObject>(bingo, "diagonal", 2);
		bingo._ButtonArray = Row<UIButton>(bingo, "button", 2);
		// The minimon bingo's five rows of five pans.
		MinimonBigo minimonBingo = control._minimonBingoMain;
		BingoPan[][] pans = new BingoPan[5][];
		for (int r = 0; r < 5; r++)
		{
			pans[r] = new BingoPan[5];
			for (int c = 0; c < 5; c++) pans[r][c] = Child("pan" + (r * 5 + c), minimonBingo.gameObject, typeof(BingoPan)).GetComponent<BingoPan>();
		}
		minimonBingo._bingo_0 = pans[0];
		minimonBingo._bingo_1 = pans[1];
		minimonBingo._bingo_2 = pans[2];
		minimonBingo._bingo_3 = pans[3];
		minimonBingo._bingo_4 = pans[4];
		// The cosmos block collection panel's three reward frames.
		LpBlockCollectionEvent_Cosmos cosmos = control._blockCollectionEventManager._cosmosEvent;
		cosmos._frameList = new EventBallFrame[3];
		for (int i = 0; i < 3; i++) cosmos._frameList[i] = Child("frame" + i, cosmos.gameObject, typeof(EventBallFrame)).GetComponent<EventBallFrame>();
		// The texts that their screens write per language have a slot per language
		// (GlobalText.GetLanguageIndex: 0-5).
		List<GlobalText> texts = new List<GlobalText> { bingo.transform.Find("_QuestDescription").GetComponent<GlobalText>() };
		texts.AddRange(control._blockCollectionEventManager.GetComponentsInChildren<GlobalText>(true));
		texts.AddRange(new GlobalText[] { control._treasureRateInfo._BottomDesc, control._treasureRateInfo._EventEnded, control._gotchaMinimonRateInfo._BottomDesc, control._gotchaMinimonRateInfo._EventEnded,
			control._minimonHatch.transform.Find("_BottomLabel").GetComponent<GlobalText>(), control._minimonFusion.transform.Find("_BottomLabel").GetComponent<GlobalText>() });
		foreach (GlobalText text in texts) text.globalization = new string[6];

		// The daily bonus slot's three reels of three faces, its three fragments, a light ball and
		// the reels' blur material; the chest rates' row of four; the profile's three medal and
		// three trophy counts; and the screens of the slot, the chest, the rates, the friend lists
		// and the profile.
		SlotMachine slotMachine = control._slotmachine;
		for (int r = 0; r < 3; r++)
		{
			GameObject reel = Child("reel" + r, slotMachine.gameObject);
			slotMachine._slots.Add(new Spinner.Slot { _items = new List<PackedSprite>(), _busyItems = new List<PackedSprite>() });
			for (int i = 0; i < 3; i++) slotMachine._slots[r]._items.Add(Child("face" + i, reel, typeof(PackedSprite)).GetComponent<PackedSprite>());
		}
		slotMachine._fragments = new PackedSprite[3];
		for (int i = 0; i < 3; i++) slotMachine._fragments[i] = Child("fragment" + i, slotMachine.gameObject, typeof(PackedSprite)).GetComponent<PackedSprite>();
		slotMachine._lightballs = new Sprite[] { Child("lightball", slotMachine.gameObject, typeof(Sprite)).GetComponent<Sprite>() };
		slotMachine._blurMaterial = new Material((Shader)null);
		TreasureRateListItemContainer rates = control._treasureRateInfo._rateListSet;
		rates.treasureItem = new TreasureRateItem[4];
		for (int i = 0; i < 4; i++) rates.treasureItem[i] = Child("treasureItem" + i, rates.gameObject, typeof(TreasureRateItem)).GetComponent<TreasureRateItem>();
		UserRecordPopup profile = control._userInfoPopup;
		for (int i = 0; i < 3; i++)
		{
			profile._friendScore.Add(Child("friendScore" + i, profile.gameObject, typeof(SpriteText)).GetComponent<SpriteText>());
			profile._leagueScore.Add(Child("leagueScore" + i, profile.gameObject, typeof(SpriteText)).GetComponent<SpriteText>());
		}
		Screen(control, LobbyState.DailyBonus, slotMachine);
		Screen(control, LobbyState.TreasureChest, control._gemBox);
		Screen(control, LobbyState.TreasureChestRateInfo, control._treasureRateInfo);
		Screen(control, LobbyState.Friends, control._friendList);
		Screen(control, LobbyState.RequestHeart, control._friendList);
		Screen(control, LobbyState.UserInfo, profile);
		// Each mail row has the buttons of its kind only: a heart received no send button, a request and
		// a heart with rubies no accept button.
		DestroyImmediate(control._messages._acceptItem._sendButton.gameObject);
		DestroyImmediate(control._messages._sendItem._acceptButton.gameObject);
		DestroyImmediate(control._messages._acceptRubyAndHeart._acceptButton.gameObject);
		// The minimon screens and the frames: their lobby states; the hatch result's star prefabs shared by
		// the pet grid and the fusion; four pet frames to a grid row; the lead and helper slots with five
		// stars each, in the equip row; the fusion's five decks and its effect; the evolution's four material
		// slots; five stars to a rate row; the frames up to the highest FrameIndex; four frames to a
		// profile row.
		Screen(control, LobbyState.MiniMonFusion, control._minimonFusion);
		Screen(control, LobbyState.MiniMonEvolution, control._minimonEvolution);
		Screen(control, LobbyState.HatchMinimonInfo, control._hatchMinimonInfo);
		Screen(control, LobbyState.GotchaMinimonRate, control._gotchaMinimonRateInfo);
		Screen(control, LobbyState.UserFrame, control._userFrame);
		MinimonMain minimonMain = control._minimonMain;
		MinimonFusion fusion = control._minimonFusion;
		MinimonEvolution evolution = control._minimonEvolution;
		minimonMain._star = fusion._starArray = hatched._starArray;
		foreach (MinimonFrameListItem row in new[] { minimonMain._minimonFrameListItem, fusion._minimonFrameListItem, evolution._minimonFrameListItem, control._hatchMinimonInfo._minimonFrameListItem })
			row.frames = Row<MinimonFrame>(row, "frame", 4);
		MinimonEquipListItem equipRow = minimonMain._minimonEquip;
		equipRow._leadMinimon = Child("_leadMinimon", equipRow.gameObject, typeof(MinimonEquip)).GetComponent<MinimonEquip>();
		equipRow._helpMinimon = Child("_helpMinimon", equipRow.gameObject, typeof(MinimonEquip)).GetComponent<MinimonEquip>();
		equipRow._leadMinimon._stars = Row<GameObject>(equipRow._leadMinimon, "star", 5);
		equipRow._helpMinimon._stars = Row<GameObject>(equipRow._helpMinimon, "star", 5);
		fusion._fusionDeck = Row<MinimonFusionDeck>(fusion, "deck", 5);
		fusion._effect.AddComponent<ParticleSystem>();
		evolution._materialCount = Row<SpriteText>(evolution, "materialCount", 4);
		evolution._materialCountShadow = Row<SpriteText>(evolution, "materialCountShadow", 4);
		evolution._materialBG = Row<PackedSprite>(evolution, "materialBG", 4);
		evolution._materialIcon = Row<PackedSprite>(evolution, "materialIcon", 4);
		evolution._materialAni = Row<GameObject>(evolution, "materialAni", 4);
		evolution._ballAni = Row<GameObject>(evolution, "ballAni", 4);
		evolution._starAni = Row<ParticleEmitter>(evolution, "starAni", 4);
		MinimonRateInfoItem rateItem = control._gotchaMinimonRateInfo._minimonRateInfoItem;
		rateItem._stars = Row<GameObject>(rateItem, "star", 5);
		List<PackedSprite> frameSprites = (List<PackedSprite>)typeof(FrameManager).GetField("_frames", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(FrameManager.Instance);
		for (int i = 0; i <= (int)FrameIndex.FRAME_QUEST_LEGEND; i++)
		{
			frameSprites.Add(Template("frame" + i, typeof(PackedSprite)).GetComponent<PackedSprite>());
			frameSprites[i].transform.parent = FrameManager.Instance.transform;
		}
		control._userFrame._frameListSet.frames = Row<FrameItems>(control._userFrame._frameListSet, "frame", 4);
		// The settings screen as the Settings state, with its language page's six buttons and six
		// highlights in the order of OnSettingLanguage (JPN, ENG, TWN, TAI, ESP, KOR).
		Settings settings = control._settings;
		Screen(control, LobbyState.Settings, settings);
		string[] languages = { "JPN", "ENG", "TWN", "TAI", "ESP", "KOR" };
		settings._languageButtons = new UIRadioBtn[6];
		settings._languageSelRound = new PackedSprite[6];
		for (int i = 0; i < 6; i++)
		{
			settings._languageButtons[i] = Child(languages[i], settings._languageSetting, typeof(UIRadioBtn)).GetComponent<UIRadioBtn>();
			settings._languageSelRound[i] = Child(languages[i] + "SelRound", settings._languageSetting, typeof(PackedSprite)).GetComponent<PackedSprite>();
		}
		// The coupon popup's code in three boxes of four characters, on its input page.
		CouponInOutPutPopup coupon = control._couponRewardPopup;
		coupon._couponNumbers = new SpriteText[3];
		for (int i = 0; i < 3; i++) coupon._couponNumbers[i] = Child("number" + i, coupon._couponInput, typeof(SpriteText)).GetComponent<SpriteText>();
		// The play's panels: the item shop's panel sits on the main board, so the Item state is the
		// main screen's object; the result panel and its three reports rest among the popups (hidden
		// at the lobby's start), as do the heart refill and rare item popups, and the reports (named
		// as the result's sounds know them) open on the main screen; the item shop's toggles call
		// its handlers; the rare item popup's materials, one per item; the bonus chance popup,
		// hidden until offered; the league ticket count on the league play button.
		Transform main = control._states[(int)LobbyState.Main].transform;
		Screen(control, LobbyState.Item, main);
		Result result = control._result;
		result.transform.parent = result._popups = control._popups;
		result._main = main;
		result._newRecord.transform.parent = result._newRecord._popups = control._popups;
		result._levelup.transform.parent = result._levelup._popups = control._popups;
		result._rankingup.transform.parent = result._rankingup._popups = control._popups;
		result._newRecord.name = "NewRecord";
		result._levelup.name = "Levelup";
		result._rankingup.name = "RankingUp";
		control._heartRefill._popups = control._rareItemPopup._popups = control._popups;
		string[] toggled = { "OnNewHyperItemClicked", "OnPlusTimeItemClicked", "OnBonusScoreItemClicked", "OnLastSpurtItemClicked", "OnMultipleScoreItemClicked",
			"OnEasyComboItemClicked", "OnColorSplashItemClicked", "OnTimePlusItemClicked", "OnCombinationItemClicked", "OnSpecialCandyItemClicked" };
		UIStateToggleBtn[] toggles = new UIStateToggleBtn[10];
		shop._purchaseItem.CopyTo(toggles, 0);
		shop._spinItem.CopyTo(toggles, 3);
		for (int i = 0; i < toggles.Length; i++)
		{
			toggles[i].scriptWithMethodToInvoke = shop;
			toggles[i].methodToInvoke = toggled[i];
		}
		control._rareItemPopup._background = new Material((Shader)null);
		control._rareItemPopup._materials = new Material[6];
		for (int i = 0; i < 6; i++) control._rareItemPopup._materials[i] = new Material((Shader)null);
		stage._bonusChance.gameObject.SetActive(false);
		GameObject tickets = control._leaguePlayButton.gameObject;
		control._leagueTicketNum = new List<SpriteText> { Child("_leagueTicketNum", tickets, typeof(SpriteText)).GetComponent<SpriteText>() };
		control._leagueTicketNumMax = new List<SpriteText> { Child("_leagueTicketNumMax", tickets, typeof(SpriteText)).GetComponent<SpriteText>() };
		// The second half's event screens, each its lobby state: the weekly mission's day tabs (7 days
		// and the bonus) with their stars, its three goals and rewards, six stars, two counts and
		// three bonus cards; the pop quest's three towers; the lucky pocket's five open buttons; the
		// five slots of the white day and fairy tale minimon events; the SallyEvent screen's three frames;
		// and the cashback spin on its state's object, five reels of three digits.
		Screen(control, LobbyState.DailyMission, control._dailyMission);
		Screen(control, LobbyState.PopQuest, control._popQuestMain);
		Screen(control, LobbyState.LuckyPocketEvent, control._luckyPocketEvent);
		Screen(control, LobbyState.WhiteDay, control._whitedayEventMain);
		Screen(control, LobbyState.MinimonCollectionEvent, control._minimonCollectionEvent);
		Screen(control, LobbyState.SallyEvent, control._sallyEventMain);
		DailyMissionControl mission = control._dailyMission;
		mission._dayofmissions = Row<DayOfMission>(mission, "day", 8);
		foreach (DayOfMission day in mission._dayofmissions) day._stars = Row<PackedSprite>(day, "star", 3);
		mission._missionGoals = Row<SpriteText>(mission, "goal", 3);
		mission._missionRewardIcons = Row<PackedSprite>(mission, "rewardIcon", 3);
		mission._missionRewardCounts = Row<SpriteText>(mission, "rewardCount", 3);
		mission._curStars = Row<PackedSprite>(mission, "curStar", 6);
		mission._curPoint = Row<SpriteText>(mission, "curPoint", 2);
		mission._bonusMissionCards = Row<PackedSprite>(mission, "bonusCard", 3);
		mission._arrows = Row<PackedSprite>(mission, "arrow", 3);
		foreach (PopQuestListItem tower in Row<PopQuestListItem>(control._popQuestMain._scrollList, "tower", 3))
		{
			control._popQuestMain._scrollList.AddItem(tower);
			tower._popRankPrefab._fonts = new Material[2];
		}
		control._luckyPocketEvent._openButtons = Row<UIButton>(control._luckyPocketEvent, "open", 5);
		control._luckyPocketEvent._twinkleStars = new Animation[0];
		WhiteDayEvent whiteDay = control._whitedayEventMain;
		whiteDay._receivedButton = Row<UIButton>(whiteDay, "receive", 5);
		whiteDay._receivedBack = Row<PackedSprite>(whiteDay, "back", 5);
		whiteDay._getReceived = Row<PackedSprite>(whiteDay, "received", 5);
		whiteDay._receivedCover = Row<GameObject>(whiteDay, "cover", 5);
		whiteDay._receivedEffect = Row<GameObject>(whiteDay, "effect", 5);
		FairyTaleMinimonEvent fairyTale = control._minimonCollectionEvent;
		fairyTale._receivedButton = Row<UIButton>(fairyTale, "receive", 5);
		fairyTale._rewardIcon = Row<PackedSprite>(fairyTale, "rewardIcon", 5);
		fairyTale._minimon = Row<Transform>(fairyTale, "minimon", 5);
		fairyTale._minimon_Shadow = Row<Transform>(fairyTale, "shadow", 5);
		fairyTale._button = Row<UIButton>(fairyTale, "button", 5);
		fairyTale._buttonDeco_Selection = Row<Transform>(fairyTale, "selection", 5);
		fairyTale._buttonDeco_Received = Row<Transform>(fairyTale, "receivedDeco", 5);
		control._sallyEventMain._frameList = Row<EventBallFrame>(control._sallyEventMain, "frame", 3);
		control._sallyEventMain._rewardIconList = new List<RewardIcon>();
		control._sallyEventMain._curRewardAni.AddComponent<Animation>();
		GameObject spinState = control._states[(int)LobbyState.CashBackSpin];
		spinState.SetActive(false);
		CashBackSpin spin = spinState.AddComponent<CashBackSpin>();
		spin._slots = new List<Spinner.Slot>();
		spin._fragments = new List<PackedSprite>();
		for (int i = 0; i < 5; i++)
		{
			spin._slots.Add(new Spinner.Slot { _items = new List<PackedSprite>(Row<PackedSprite>(spin._slotRoot, "reel" + i + "_", 3)), _busyItems = new List<PackedSprite>() });
		}
		// The events' screens: the minimon bingo with its lines, its two buttons and its result's two
		// texts, the quest collection's eight outfits, rewards and six blinking stars, the raid with its
		// own reward icon, its cheer button inside the finger button and its ranking's row with the eight
		// anonymous faces; the two bingos' new-cell effects are animations.
		Screen(control, LobbyState.MinimonBingo, control._minimonBingoMain);
		Screen(control, LobbyState.QuestCollectionEvent, control._questCollectionEventManager);
		System.Reflection.BindingFlags hidden = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
		RaidEventMain raid = (RaidEventMain)typeof(LpLobbyControl).GetField("_raidEventMain", hidden).GetValue(control);
		Screen(control, LobbyState.RaidEventMain, raid);
		typeof(RaidEventMain).GetField("_rewardIcon", hidden).SetValue(raid, Child("_rewardIcon", raid.gameObject, typeof(RewardIcon)).GetComponent<RewardIcon>());
		((GameObject)typeof(RaidEventMain).GetField("_cheerUpButton", hidden).GetValue(raid)).transform.parent = Child("fingerButton", raid.gameObject).transform;
		minimonBingo.horizontalBingo = Row<GameObject>(minimonBingo, "horizontal", 5);
		minimonBingo.verticalBingo = Row<GameObject>(minimonBingo, "vertical", 5);
		minimonBingo.diagonalBingo = Row<GameObject>(minimonBingo, "diagonal", 2);
		minimonBingo._buttons = Row<UIButton>(minimonBingo, "button", 2);
		minimonBingo._resultPopup._bingoDesc = Row<SpriteText>(minimonBingo._resultPopup, "desc", 2);
		minimonBingo._newOneEffect.gameObject.AddComponent<Animation>();
		bingo.pNewOneEffect.gameObject.AddComponent<Animation>();
		LpQuestCollectionEvent_SambaCarnival samba = control._questCollectionEventManager._sambaCarnival;
		GameObject[] clothes = new GameObject[8], stars = new GameObject[6];
		QuestCollectionEventReward[] rewards = new QuestCollectionEventReward[8];
		for (int i = 0; i < 8; i++) clothes[i] = Child("clothes" + i, samba.gameObject);
		for (int i = 0; i < 8; i++) rewards[i] = Child("reward" + i, samba.gameObject, typeof(QuestCollectionEventReward)).GetComponent<QuestCollectionEventReward>();
		for (int i = 0; i < 6; i++) stars[i] = Child("star" + i, samba.gameObject, typeof(Animation));
		typeof(LpQuestCollectionEvent_SambaCarnival).GetField("_ClothesArray", hidden).SetValue(samba, clothes);
		typeof(LpQuestCollectionEvent_SambaCarnival).GetField("_BlinkStar", hidden).SetValue(samba, stars);
		typeof(QuestCollectionEvent2).GetField("_rewards", hidden).SetValue(samba, rewards);
		GameObject rankingItem = Template("_rankingItemPrefab", typeof(RaidEventRankingItem));
		Texture2D[] faces = new Texture2D[8];
		for (int i = 0; i < 8; i++) faces[i] = new Texture2D();
		typeof(RaidEventRankingItem).GetField("_anonymousTextures", hidden).SetValue(rankingItem.GetComponent<RaidEventRankingItem>(), faces);
		typeof(RaidEventRanking).GetField("_rankingItemPrefab", hidden).SetValue(typeof(LpLobbyControl).GetField("_raidEventRanking", hidden).GetValue(control), rankingItem);
		// The raid's notice, its lobby state.
		Screen(control, LobbyState.RaidEventNotice, (RaidEventNotice)typeof(LpLobbyControl).GetField("_raidEventNotice", hidden).GetValue(control));

		GameObject loading = new GameObject("mainLoadingBrown");
		loading.transform.parent = transform;
		mainLoadingBrown = loading.AddComponent<MainLoadingBrown>();

		game.SetActive(false);
		// The lobby's screens, and the sound player that they wake, start once what they read at
		// their Start is loaded (see Start).
		lobby.SetActive(false);
		Speaker.instance.gameObject.SetActive(false);
	}

	/// <summary>
	/// Downloads the update list, whose bundles LpAssetLoader then searches before Resources, and
	/// loads the UI text; then the lobby's screens start, and a frame later the title shows.
	/// </summary>
	IEnumerator Start()
	{
		if (!string.IsNullOrEmpty(_downloadUrl))
		{
			// A frame first, so that the loading overlay's own Start has run.
			yield return null;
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
		CaramelBehaviour.lobbyRoot.SetActive(true);
		Speaker.instance.gameObject.SetActive(true);
		yield return null;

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

	/// <summary>
	/// A lobby state whose object is its screen's, in place of the blank one.
	/// </summary>
	static void Screen(LpLobbyControl control, LobbyState state, Component screen)
	{
		Destroy(control._states[(int)state]);
		control._states[(int)state] = screen.gameObject;
	}

	/// <summary>
	/// A row of placeholders name0, name1, ... under parent, each holding a T (a GameObject or a
	/// Transform: a bare object).
	/// </summary>
	static T[] Row<T>(Component parent, string name, int count) where T : UnityEngine.Object
	{
		bool bare = typeof(T) == typeof(GameObject) || typeof(T) == typeof(Transform);
		T[] row = new T[count];
		for (int i = 0; i < count; i++)
		{
			GameObject go = bare ? Child(name + i, parent.gameObject) : Child(name + i, parent.gameObject, typeof(T));
			row[i] = typeof(T) == typeof(GameObject) ? go as T : go.GetComponent(typeof(T)) as T;
		}
		return row;
	}

	static GameObject Child(string name, GameObject parent, params Type[] components)
	{
		GameObject go = new GameObject(name, components);
		go.transform.parent = parent.transform;
		return go;
	}

	/// <summary>
	/// A pool's template: an inactive object, the pool instantiates it.
	/// </summary>
	static GameObject Template(string name, params Type[] components)
	{
		GameObject go = new GameObject(name, components);
		go.SetActive(false);
		return go;
	}

	/// <summary>
	/// A pool of the stage with its templates, at the default sizes, set into the stage's field of
	/// that name as the scene's loader would set it.
	/// </summary>
	static void Pool(Stage stage, string field, params GameObject[] templates)
	{
		Flyweights pool = Child(field, stage.gameObject, typeof(Flyweights)).GetComponent<Flyweights>();
		pool._templates = templates;
		pool._initialSize = pool._capacities = null;
		foreach (GameObject t in templates) t.transform.parent = pool.transform;
		typeof(Stage).GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(stage, pool);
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
