/*
 * Defines the game's shared integer enumerations: result codes for requests, language ids, item
 * flags grouped by bit masks, lobby screen states and the minimon roster. Nothing here holds state
 * or runs logic; other code casts integers to these types or tests them against members, so the
 * explicit values are the contract. Each member carries a fixed number, so reordering members is
 * harmless, but changing a value changes what every cast and comparison sees.
 */
using UnityEngine;

/// <summary>
/// Result codes split into two groups by the high 16 bits. The low 16 bits number the codes within
/// each group, leaving 65,535 slots per group. For example ERR_NOT_ENOUGH_CASH is 0x00020000 + 13 =
/// 0x0002000D = 131085.
/// </summary>
internal enum TELRERO_ERROR_CODE
{
	/// <summary>
	/// Zero is success, so a default-initialised value of this enum reads as ERR_SUCCESS, not as a
	/// failure.
	/// </summary>
	ERR_SUCCESS = 0,
	/// <summary>
	/// The only negative member, so it falls outside both hex groups below; a check on the high
	/// bits alone will not match it.
	/// </summary>
	ERR_FAILED = -1,

	// 0x0001 0000 ~ 0x0001 FFFF
	ANS_COMMON_ERROR			= 0x00010000,
	ERR_MESSAGE_LOAD_FAILED		= 0x00010000 + 1,
	ERR_MESSAGE_NOT_FOUND		= 0x00010000 + 2,
	ERR_INVALID_USERNO			= 0x00010000 + 3,
	ERR_CANNOT_FIND_USER		= 0x00010000 + 4,

	// 0x0002 0000 ~ 0x0002 FFFF
	ANS_ERROR					= 0x00020000,
	ERR_FREEHP_IS_ALREADY_FULL	= 0x00020000 + 1,
	ERR_NOT_HP_ADDTIME			= 0x00020000 + 2,
	ERR_HSP_SYNC_CALL_FAILED	= 0x00020000 + 3,
	ERR_HSP_ASYNC_CALL_FAILED	= 0x00020000 + 4,
	ERR_INVALID_MAIL_ID			= 0x00020000 + 5,
	ERR_INVALID_MAIL_TYPE		= 0x00020000 + 6,
	ERR_INVALID_HPITEMCODE      = 0x00020000 + 7,
	ERR_INVALID_CASHITEMCODE    = 0x00020000 + 8,
	ERR_INVALID_GAMEITEMCODE    = 0x00020000 + 9,
	ERR_INVALID_RAREITEMCODE    = 0x00020000 + 10,
	ERR_EXCEED_MAX_HPCOUNT      = 0x00020000 + 11,
	ERR_EXCEED_MAX_CASH         = 0x00020000 + 12,
	ERR_NOT_ENOUGH_CASH         = 0x00020000 + 13,
	ERR_NOT_ENOUGH_ITEM_LEVEL   = 0x00020000 + 14,
	ERR_UPDATE_SCORE_FAILED     = 0x00020000 + 15,
	ERR_EXCEED_GIVEHP_COUNT     = 0x00020000 + 16,
	ERR_CANNOT_GIVEHP           = 0x00020000 + 17,
	ERR_EXCEED_REQHP_COUNT      = 0x00020000 + 18,
	ERR_CANNOT_REQHP            = 0x00020000 + 19,
	ERR_EXCEED_INVITE_COUNT     = 0x00020000 + 20,
	ERR_CANNOT_INVITE           = 0x00020000 + 21,
	ERR_INVALID_FRIENDTYPE      = 0x00020000 + 22,
	ERR_NOT_ENOUGH_INVENITEM    = 0x00020000 + 23,
	ERR_DAILYBONUS_EXCEED_HP    = 0x00020000 + 24,
	ERR_DAILYBONUS_EXCEED_ITEM  = 0x00020000 + 25,
	ERR_DAILYBONUS_NOT_ENOUGH_LEVEL = 0x00020000 + 26,
	ERR_GUESTLOGIN_PLAYLIMIT		= 0x00020000 + 27,
	/// <summary>
	/// The uppercase 0X prefix is an ordinary C# hex literal, so this value is 0x0002001C like its
	/// neighbours.
	/// </summary>
	ERR_LOAD_USERDATA_FAILED		= 0X00020000 + 28,

	ERR_LEAGUE_CLOSED				= 0x00020000 + 29,
	ERR_INVALID_LEAGUETYPE			= 0x00020000 + 30,
	ERR_INVALID_LEAGUESEQ			= 0x00020000 + 31,

	ERR_STICKERMISSION_CLOSED				= 0x00020000 + 32,
	ERR_INVALID_BLOCK_INDEX					= 0x00020000 + 33,
	ERR_STICKERMISSON_APPROVEDOWNLOD_FAILED = 0x00020000 + 34,
	ERR_STICKERMISSON_NOT_COMPLEATED		= 0x00020000 + 35,

	ERR_DAILYMISSON_NOT_COMPLEATED			= 0x00020000 + 36,
	ERR_DAILYMISSION_INVAILD_DAYOFWEEK		= 0x00020000 + 37,
	ERR_DAILYMISSION_INVAILD_TITLE			= 0x00020000 + 38,
	ERR_DAILYMISSION_ALREADY_REWARDED		= 0x00020000 + 39,

	ERR_GOTCHACASH_NOT_ENOUGH_SPINCOUNT		= 0x00020000 + 40,
	ERR_GOTCHACASH_NOT_OPENED				= 0x00020000 + 41,

	ERR_LEAGUE_ABUSER						= 0x00020000 + 42,

	ERR_INVALID_TREASUERKEY_CODE			= 0x00020000 + 43,
	ERR_EXCEED_MAX_TREASUERKEY_COUNT		= 0x00020000 + 44,
	ERR_NOT_ENOUGH_TREASURE_CHESTCOUNT		= 0x00020000 + 45,
	ERR_NOT_ENOUGH_TREASURE_KEYCOUNT		= 0x00020000 + 46,

	ERR_DONT_OWN_FRAME						= 0x00020000 + 47,

	ERR_EXCEED_DORMANT_COUNT				= 0x00020000 + 48,
	ERR_AREADY_GIVE_HPNCASH					= 0x00020000 + 49,

	ERR_INVALID_LEAGUECATEGORY				= 0x00020000 + 50,

	ERR_DONT_OWN_PET						= 0x00020000 + 51,
	ERR_NOT_ENOUGH_COIN						= 0x00020000 + 52,
	ERR_INVALID_HATCH_MODE					= 0x00020000 + 53,
	ERR_INVALID_EQUIPPET					= 0x00020000 + 54,
	ERR_EXCEED_DAILY_FREE_COIN				= 0x00020000 + 55,

	ERR_UNQUALIFIED_GUEST					= 0x00020000 + 56,

	ERR_STICKERMISSON_NOT_COMPLEATED_END			= 0x00020000 + 57,

	ERR_XMAS_NOT_ENOUGH_BELL				= 0x00020000 + 58,
	ERR_XMAS_INVALID_REWARDINDEX			= 0x00020000 + 59,
	ERR_XMAS_ALREADY_REWARDED				= 0x00020000 + 60,
	ERR_EXCEED_REWARD_ITEM					= 0x00020000 + 61,

	ERR_NEWYEAR_INVALID_POCKET_TYPE			= 0x00020000 + 62,
	ERR_NEWYEAR_NOT_ENOUGH_POCKET			= 0x00020000 + 63,

	ERR_COUPON_AREADY_USED					= 0x00020000 + 64,
	ERR_COUPON_SN_INVALID					= 0x00020000 + 65,
	ERR_COUPON_DUPLICATION_USE				= 0x00020000 + 66,
    ERR_COUPON_EXPR_DATE                    = 0x00020000 + 67,

    ERR_EXCEED_MAX_POPCOIN					= 0x00020000 + 68,

    ERR_UNQUALIFIED                         = 0x00020000 + 69,

	ERR_NOT_ENOUGH_EVENT_ITEM				= 0x00020000 + 70,
	ERR_INVALID_SEQ							= 0x00020000 + 71,
	ERR_AREADY_OWNED						= 0x00020000 + 72,
	ERR_INVALID_REWARDINDEX					= 0x00020000 + 73,
	ERR_AREADY_REWARDED						= 0x00020000 + 74,
	ERR_FINISH_BROWNEVENT					= 0x00020000 + 75,

	ERR_NOT_COMPLEATED_MISSION				= 0x00020000 + 76,
	ERR_NOT_OPEN							= 0x00020000 + 77,

	ERR_INVALID_PETID						= 0x00020000 + 78,

	ERR_NOT_ENOUGH_PET						= 0x00020000 + 79,

	ERR_NOT_ENOUGH_LEAGUE_TICKET			= 0x00020000 + 80,

	ERR_NOT_PLAY_LAST_LEAGUE				= 0x00020000 + 81,

	ERR_LINE_CROSSPROMOTION_INVALID_COOKIE	= 0x00020000 + 82,
	ERR_LINE_CROSSPROMOTION_NOT_OPENED		= 0x00020000 + 83,
	ERR_LINE_CROSSPROMOTION_STOPPED			= 0x00020000 + 84,

	ERR_HYPERBLOCK_UPGRADE_NOT_ENOUGH_BLOCK_COOKIE	= 0x00020000 + 85,
	ERR_HYPERBLOCK_UPGRADE_INVALID_LEVEL			= 0x00020000 + 86,
	ERR_HYPERBLOCK_UPGRADE_MAX_LEVEL				= 0x00020000 + 87,
	ERR_HYPERBLOCK_UPGRADE_INVALID_BLOCK_TYPE		= 0x00020000 + 88,
	ERR_EXCEED_MAX_BLOCK_COOKIE						= 0x00020000 + 89,

	ERR_EVENT_REWARD_TIME_EARLY						= 0x00020000 + 90,
	ERR_EVENT_REWARD_TIME_LATE						= 0x00020000 + 91,

	ERR_REDWHITE_RANKING_NOT_PLAY					= 0x00020000 + 92,
	ERR_REDWHITE_RANKING_TIME_OVER					= 0x00020000 + 93,


	/// <summary>
	/// Highest code in use; a new code in this group would take base + 95 so existing numbers stay
	/// unchanged.
	/// </summary>
	ERR_PETID_NOT_ZERO								= 0x00020000 + 94,
}

/// <summary>
/// Numbering starts at 1, so default(LangType), which is 0, matches no named member and prints as
/// "0".
/// </summary>
internal enum LangType
{
    CL_ENGLISH = 1,
    CL_JAPANESE = 2,
    CL_THAI = 3,
    CL_TAIWANESE = 4,
    CL_SPANISH = 5,
    CL_KOREAN = 6,
}

/// <summary>
/// A flags enum in which each single item owns one bit, and a few members are masks that cover a
/// whole bit range. Masking a value with a group member tells whether an item lies in that group:
/// ColorSplash 512 &amp; RareItem 1048320 is 512, not zero, so it is in the group, while TimePlus2
/// 1048576 &amp; 1048320 is 0.
/// </summary>
[System.FlagsAttribute]
	public enum CalvirixItem : int {

		/// <summary>
		/// Zero means no bits are set; with a flags enum, (x &amp; None) is always 0, so None is
		/// tested with equality, not with a mask.
		/// </summary>
		None = 0,

		/// <summary>
		/// Mask 0xFF covering bits 0 to 7. Only bits 0 to 2 (Plus5sec, NewHypers, BonusScore) have
		/// names; bits 3 to 7 are left unused in the range.
		/// </summary>
		ShopItem = 255,

		Plus5sec = 1,

		NewHypers = 2,

		BonusScore = 4,

		/// <summary>
		/// Mask 0xFFF00 covering bits 8 to 19: 1048576 - 256 = 1048320. Named items run from
		/// SpecialBonus (bit 8) to UltraHyper (bit 17); bits 18 and 19 have no member.
		/// </summary>
		RareItem = 1048320,

		/// <summary>
		/// Members from here to UltraHyper double at each step, one bit each, so any mix of them
		/// can be stored in one int and recovered by masking.
		/// </summary>
		SpecialBonus = 256,

		ColorSplash = 512,

		TimePlus = 1024,

		Combination = 2048,

		DoubleCandy = 4096,

		SixMode = 8192,

		SpecialBonus30 = 16384,

		SuperMix = 32768,

		CandyBar = 65536,

		UltraHyper = 131072,

		/// <summary>
		/// Mask 0xFF00000 covering bits 20 to 27. It equals SpinItem | GemBoxItem (15728640 +
		/// 251658240 = 267386880), so masking with it tests membership in either group at once.
		/// </summary>
		InventoryItem = 267386880,

		/// <summary>
		/// Mask 0xF00000 covering bits 20 to 23, which are exactly TimePlus2, ColorSplash2,
		/// Combination2 and SpecialCandy.
		/// </summary>
		SpinItem = 15728640,

		/// <summary>
		/// The first bit past the RareItem mask, so this item falls in SpinItem and InventoryItem,
		/// not in RareItem.
		/// </summary>
		TimePlus2 = 1048576,

		ColorSplash2 = 2097152,

		Combination2 = 4194304,

		SpecialCandy = 8388608,

		/// <summary>
		/// Mask 0xF000000 covering bits 24 to 27. LastSpurt, Multiplier and EasyCombo take bits 24
		/// to 26, and bit 27 has no member.
		/// </summary>
		GemBoxItem = 251658240,

		LastSpurt = 16777216,

		Multiplier = 33554432,

		/// <summary>
		/// Highest single bit used is 26, value 67108864; every mask and member stays below bit 31,
		/// so no value here is negative as an int.
		/// </summary>
		EasyCombo = 67108864,
	}

/// <summary>
/// Lobby screens numbered 0 to 41 with no gaps, so any int in that range casts to a named state and
/// anything outside it does not.
/// </summary>
public enum LobbyState {
    /// <summary>
    /// Zero makes Title the state of any field or variable left at its default value.
    /// </summary>
    Title = 0,
    Main = 1,
    Friends = 2,
    Shop = 3,
    Messages = 4,
    Settings = 5,
    Item = 6,
    ShareLevelup = 7,
    ShareScore = 8,
    RequestHeart = 9,
    LastRanking = 10,
    DailyBonus = 11,
    GiftShop = 12,
    League = 13,
    LeagueRanking = 14,
    Mission = 15,
    CashBackSpin = 16,
    DailyMission = 17,
    UserInfo = 18,
    UserFrame = 19,
    TreasureChest = 20,
    MinimonMain = 21,
    MinimonHatch = 22,
    RubyGift = 23,
    PopQuest = 24,
    WhiteDay = 25,
    MinimonBingo = 26,
    MiniMonFusion = 27,
    MiniMonEvolution = 28,
    SallyEvent = 29,
    HatchMinimonInfo = 30,
    LeagueReward = 31,
    BlockCollectionEvent = 32,
    QuestCollectionEvent = 33,
    MinimonCollectionEvent = 34,
    LuckyPocketEvent = 35,
    HyperBlockLevelInfo = 36,
    RaidEventMain = 37,
    RaidEventNotice = 38,
    BingoQuest = 39,
    GotchaMinimonRate = 40,
    TreasureChestRateInfo = 41,
}

/// <summary>
/// Minimon ids numbered 0 to 316 with no gaps; the id is the enum value, so casting an int in that
/// range gives a named member.
/// </summary>
public enum MinimonList {

    /// <summary>
    /// Zero is reserved for no minimon, so a default value means none is set.
    /// </summary>
    None = 0,

    /// <summary>
    /// Real ids start at 1; code that walks the roster from 1 to the highest value skips None.
    /// </summary>
    Kururu = 1,

    Cindy = 2,

    Micki = 3,

    Winnie = 4,

    Tori = 5,

    Bibikon = 6,

    Berry = 7,

    Sanju = 8,

    Choco = 9,

    Conobie = 10,

    Heru = 11,

    Milk = 12,

    Combie = 13,

    Bino = 14,

    Ponpuni = 15,

    Ryu = 16,

    Riju = 17,

    Rey = 18,

    Kanku = 19,

    Goring = 20,

    Yuri = 21,

    Moring = 22,

    Torina = 23,

    Bonono = 24,

    Bony = 25,

    Juring = 26,

    Bakun = 27,

    Puchi = 28,

    Pring = 29,

    Naring = 30,

    Bracula = 31,

    Cosper = 32,

    Sellderella = 33,

    Bany = 34,

    Broclaus = 35,

    Rudolphy = 36,

    Snowy = 37,

    Porini = 38,

    Daru = 39,

    Choki = 40,

    Chops = 41,

    Ferro = 42,

    Cherry = 43,

    Vivi = 44,

    Toto = 45,

    Zombo = 46,

    Combicon = 47,

    Mizubi = 48,

    Leonard = 49,

    Jessica = 50,

    Boss = 51,

    EggMon = 52,

    DoruDoru = 53,

    Trony = 54,

    Shakiri = 55,

    Takomon = 56,

    ZariKani = 57,

    Daerong = 58,

    RedDragon = 59,

    BlueDragon = 60,

    GreenDragon = 61,

    Mankenchi = 62,

    MegaSally = 63,

    SallyBee = 64,

    Bubbly = 65,

    Vitolly = 66,

    Tsruri = 67,

    Conppu = 68,

    Ichorimi = 69,

    Pampi = 70,

    Broween = 71,

    Bosstein = 72,

    Boniconi = 73,

    Sevilly = 74,

    Brummer = 75,

    Brosent = 76,

    Ballown = 77,

    Croown = 78,

    Penvi = 79,

    Karu = 80,

    Hizumon = 81,

    Roka = 82,

    SantaJames = 83,

    Conix = 84,

    Jessicu = 85,

    Leonell = 86,

    Maneko = 87,

    Mari = 88,

    Sprout = 89,

    Moti = 90,

    Aki = 91,

    Mosika = 92,

    Dono = 93,

    Vani = 94,

    Korreto = 95,

    Valentin = 96,

    Hatto = 97,

    Pappi = 98,

    Kindy = 99,

    Bobe = 100,

    Loli = 101,

    Pake = 102,

    Chupa = 103,

    Jamesoom = 104,

    Leonally = 105,

    Jessiful = 106,

    Conimin = 107,

    Moony = 108,

    /// <summary>
    /// Names ending in 5 or 4 mostly come in pairs with consecutive ids, 5 first and then 4; each
    /// is its own member with its own id.
    /// </summary>
    EggMon5 = 109,

    Shakiri5 = 110,

    MegaSally5 = 111,

    Tsruri5 = 112,

    Broween5 = 113,

    Brummer5 = 114,

    Penvi5 = 115,

    JameClaus5 = 116,

    Maneko5 = 117,

    Aki5 = 118,

    Korreto5 = 119,

    Bobe5 = 120,

    Leonally5 = 121,

    Kindy4 = 122,

    Jamesoom4 = 123,

    TyraMoons5 = 124,

    TyraMoons4 = 125,

    Conysaurus = 126,

    Leonodon = 127,

    UltraBoss = 128,

    Komahimon5 = 129,

    Komahimon4 = 130,

    Kawappa = 131,

    Shishikoma = 132,

    Kasabake = 133,

    Peterown5 = 134,

    Peterown4 = 135,

    Conilly = 136,

    Merssica = 137,

    Leocchio = 138,

    Swimoon5 = 139,

    Swimoon4 = 140,

    Conytion = 141,

    Leonarf = 142,

    Ressica = 143,

    NatsuuShika5 = 144,

    NatsuuShika4 = 145,

    NatsuBoss = 146,

    CoNatsu = 147,

    JameNatsu = 148,

    DonaSally5 = 149,

    DonaSally4 = 150,

    Farbro = 151,

    FoolMoon = 152,

    Conytumn = 153,

    Magibro5 = 154,

    Magibro4 = 155,

    Jamesula = 156,

    GhostSally = 157,

    Pompukin = 158,

    PartiBro5 = 159,

    PartiBro4 = 160,

    Conissiere = 161,

    Giftimoon = 162,

    Brownee = 163,

    Conicess5 = 164,

    Conicess4 = 165,

    Unclefairy = 166,

    Leorince = 167,

    Lolliheel = 168,

    SantaBoss5 = 169,

    SantaBoss4 = 170,

    RednoseSally = 171,

    Snowmoon = 172,

    XmasTree = 173,

    RedWukong5 = 174,

    RedWukong4 = 175,

    MonkJames = 176,

    UncleEaters = 177,

    Leonartle = 178,

    WinterJesiica5 = 179,

    WinterJesiica4 = 180,

    SnowFoxi = 181,

    SnowBunny = 182,

    Crystal = 183,

    LovelyCony5 = 184,

    LovelyCony4 = 185,

    SadMoon = 186,

    Angelicacao = 187,

    HeartChoco = 188,

    SugarBrown5 = 189,

    SugarBrown4 = 190,

    ParttimeJessi = 191,

    Angelolli = 192,

    Candypop = 193,

    PinkybeeSally5 = 194,

    PinkybeeSally4 = 195,

    FlowerBro = 196,

    DandyBoss = 197,

    CherryBlossom = 198,

    DelMoont5 = 199,

    DelMoont4 = 200,

    Oranshica = 201,

    Fashionking = 202,

    Orange100 = 203,

    JessicaSith5 = 204,

    JessicaSith4 = 205,

    Edward = 206,

    ChildishBoss = 207,

    LuckyClover = 208,

    RosyCony5 = 209,

    RosyCony4 = 210,

    RomanticBrown = 211,

    RoseSallivery = 212,

    RosesBouquet = 213,

    JamesLenon5 = 214,

    JamesLenon4 = 215,

    UncleDrummer = 216,

    Moonitar = 217,

    MelodiBrown = 218,

    CowboyBrown5 = 219,

    CowboyBrown4 = 220,

    WeaverCony = 221,

    CowSally = 222,

    Bamboo = 223,

    NinetailedJessi5 = 224,

    NinetailedJessi4 = 225,

    CrowMoon = 226,

    VampireJames = 227,

    GoblinBoss = 228,

    /// <summary>
    /// Underscores are part of this member's name, so lookups by name must use it exactly as
    /// written.
    /// </summary>
    Rio_De_Jessica5 = 229,

    Rio_De_Jessica4 = 230,

    CarnivalLeo = 231,

    SambaCony = 232,

    Maracas = 233,

    SallyMelon5 = 234,

    SallyMelon4 = 235,

    Lime = 236,

    LycheeKing = 237,

    BanaBana = 238,

    BraveBrown5 = 239,

    BraveBrown4 = 240,

    MagiCony = 241,

    FighterJessi = 242,

    EdwardKing = 243,

    AutumnLady5 = 244,

    AutumnLady4 = 245,

    WriterBrown = 246,

    RedDragonfly = 247,

    Cosmos = 248,

    MoonRun5 = 249,

    MoonRun4 = 250,

    RefereeBoos = 251,

    CheerSally = 252,

    PomPom = 253,

    CosJames5 = 254,

    CosJames4 = 255,

    JessicaWoman = 256,

    SweetBat = 257,

    Jawbreaker = 258,

    DemeterCony5 = 259,

    DemeterCony4 = 260,

    HungryBrown = 261,

    GluttonLeonard = 262,

    Wheat = 263,

    KotatsuBrown5 = 264,

    KotatsuBrown4 = 265,

    RoosterSally = 266,

    OrangeLeonard = 267,

    NewYearMochi = 268,

    CupidCony5 = 269,

    CupidCony4 = 270,

    LoveJessica = 271,

    HeartEdward = 272,

    LoveHeart = 273,

    SteamMoon5 = 274,

    SteamMoon4 = 275,

    DrNostradamus = 276,

    FeudalCony = 277,

    GearFace = 278,

    EiffelBoss = 279,

    SelfieBoss = 280,

    AlohaBoss = 281,

    Browncase = 282,

    PocketGuide = 283,

    EcoCony5 = 284,

    EcoCony4 = 285,

    EcoBrown = 286,

    Edworld = 287,

    HopiumSeed = 288,

    PopStarBrown5 = 289,

    PopStarBrown4 = 290,

    RedSally = 291,

    BlueSally = 292,

    PopFanCony = 293,

    FansFunFan = 294,

    Mooniverse5 = 295,

    Mooniverse4 = 296,

    Leonardaut = 297,

    Martian = 298,

    Microsaucer = 299,

    BuoyantBrown5 = 300,

    BuoyantBrown4 = 301,

    CakeBrown = 302,

    CheeryCony = 303,

    SunshineSally = 304,

    HappyEdward = 305,

    SnowballBrwon5 = 306,

    SnowballBrwon4 = 307,

    SnowballCony = 308,

    SnoDude = 309,

    SnoBawl = 310,

    ShibaLnuCony5 = 311,

    ShibaLnuCony4 = 312,

    PoodleSally = 313,

    LuckyMax = 314,

    MrBigBelly = 315,

    /// <summary>
    /// Highest id in the list; a new minimon added at 317 keeps all existing ids unchanged.
    /// </summary>
    Max = 316,
}
