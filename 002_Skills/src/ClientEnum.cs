/// <summary>
/// Declares the client's shared enums and one interface: shop modes, profile characters, price and
/// reward codes for quests and events, settings and side-menu states, and quest tower kinds. The
/// reward enums reuse the same number for a matching kind, such as 1 for cash, 4 for popcoin, 106
/// for the special candy item and 400 for a pet. Enums without explicit values count up from zero
/// in declaration order.
/// </summary>
public enum SHOP_MODE : int
{
	NONE = 0,
	RUBY = 1,
	KEY = 2,
	HEART = 3,
}

/// <summary>
/// Values follow declaration order, from 0 for PROFILE_SALLY to 7 for PROFILE_LEONARD, so inserting
/// or reordering a member shifts every later number.
/// </summary>
public enum RedWhiteProfileType
{
	PROFILE_SALLY,
	PROFILE_BROWN,
	PROFILE_JAMES,
	PROFILE_CONY,
	PROFILE_MOON,
	PROFILE_BOSS,
	PROFILE_JESSICA,
	PROFILE_LEONARD,
}

enum PriceType
{
    /// <summary>
    /// These two codes match QR_TP_CASH and QR_TP_POPCOIN in QuestRewardType.
    /// </summary>
    PR_TP_CASH = 1,
    PR_TP_POPCOIN = 4,
};

enum QuestHelpBtnType
{
    QHB_TP_NONE = 0,
    QHB_TP_ITEM = 1,
    QHB_TP_RAREITEM = 2,
};

enum QuestRewardType
{
    QR_TP_CASH = 1,
    QR_TP_HP = 2,
    QR_TP_TREASUREKEY = 3,
    QR_TP_POPCOIN = 4,

    /// <summary>
    /// Item rewards use the contiguous block 100 to 106, one code per item.
    /// </summary>
    QR_TP_ITEM_LASTSPURT = 100,
    QR_TP_ITEM_MULTIPLIER = 101,
    QR_TP_ITEM_EASYCOMBO = 102,
    QR_TP_ITEM_COLORSPLASH = 103,
    QR_TP_ITEM_TIMEPLUS = 104,
    QR_TP_ITEM_COMBINATION = 105,
    QR_TP_ITEM_SPECIALCANDY = 106,

    QR_TP_PET = 400,

    QR_TP_LIMITEDPET = 410,

    QR_TP_LINESTICKER = 500,

    QR_TP_COUPON = 600,

    QR_TP_GIFT_PACKAGE = 700,

    QR_TP_PET_GOTCHA = 800,

    QR_TP_PET_STAR = 900,

    /// <summary>
    /// This value sits far above the other reward codes.
    /// </summary>
    QR_TP_SUBSLOT = 20000,
};

enum ValentineDayEventRewardType
{
    VD_RWD_TP_CASH = 1,
    VD_RWD_TP_HP = 2,
    VD_RWD_TP_POPCOIN = 4,

    VD_RWD_TP_ITEM_MULTIPLIER = 101,
    VD_RWD_TP_ITEM_SPECIALCANDY = 106,
    VD_RWD_TP_PET = 400,
    VD_RWD_TP_FRAME = 1000,
};

enum WhiteDayEventRewardType
{
    WD_RWD_TP_CASH = 1,
    WD_RWD_TP_TREASUREKEY = 3,

    WD_RWD_TP_ITEM_SPECIALCANDY = 106,
    WD_RWD_TP_PET = 400,
    WD_RWD_TP_FRAME = 1000,
};

enum XMasPackageType
{
    XMAS_PACK_TP_CONY = 1,
    XMAS_PACK_TP_SALLY = 2,
    XMAS_PACK_TP_BROWN = 3,
};

public enum SettingState
{
	Main,
	Language
}

enum VsBrownID
{
	VBR_ID_ANGEL = 1,
	VBR_ID_WATERMELON = 2,
	VBR_ID_PINEAPPLE = 3,
	VBR_ID_CARROT = 4,
	VBR_ID_MUSHROOM = 5,
	VBR_ID_PEAR = 6,
	VBR_ID_CAT = 7,
	VBR_ID_RABBIT = 8,
	VBR_ID_HONEYBEE = 9,
	VBR_ID_TIGER = 10,
	VBR_ID_RAT = 11,
	VBR_ID_KID = 12,
	VBR_ID_CANDY = 13,
	VBR_ID_SPACEMAN = 14,
	VBR_ID_DINOSAUR = 15,
	VBR_ID_BEETHOVEN = 16,
	VBR_ID_ELVIS = 17,
	VBR_ID_CHIKACHIKA = 18,
	VBR_ID_SHERLOCK = 19,
	VBR_ID_MUMMY = 20,
	VBR_ID_VAMPIRE = 21,
	VBR_ID_DEVIL = 22,
	VBR_ID_GANGSI = 23,
	VBR_ID_FRANKENSTEIN = 24,
	VBR_ID_HUNTER = 25,
}

enum XMasTreeEventRewardType
{
    XMAS_RWD_TP_CASH = 1,
    XMAS_RWD_TP_HP = 2,
    XMAS_RWD_TP_POPCOIN = 4,

    XMAS_RWD_TP_ITEM_MULTIPLIER = 101,
    XMAS_RWD_TP_ITEM_SPECIALCANDY = 106,
    XMAS_RWD_TP_PET = 400,
    XMAS_RWD_TP_FRAME = 1000,
};

public enum QuestCollectionType
{
    /// <summary>
    /// Only QCT_TP_NONE has an explicit value, so the collection types that follow number from 1 to
    /// 6.
    /// </summary>
    QCT_TP_NONE = 0,        
    QCT_TP_CHRISTMAS,
    QCT_TP_VALENTINE_DAY,
    QCT_TP_GREEN_FESTIVAL,
    QCT_TP_ROSE_FESTIVAL,
    QCT_TP_BROWN_LUV_CONY,
    QCT_TP_SAMBA_FESTIVAL,
};

enum XXP_TELRERO_V29_3_VsBrownRewardType
{
	VBRWD_TP_NONE = 0,

	VBRWD_TP_CASH = 1,
	VBRWD_TP_HP = 2,
	VBRWD_TP_TREASUREKEY = 3,
	VBRWD_TP_POPCOIN = 4,

	VBRWD_TP_ITEM_LASTSPURT = 100,
	VBRWD_TP_ITEM_MULTIPLIER = 101,
	VBRWD_TP_ITEM_EASYCOMBO = 102,
	VBRWD_TP_ITEM_COLORSPLASH = 103,
	VBRWD_TP_ITEM_TIMEPLUS = 104,

	VBRWD_TP_ITEM_COMBINATION = 105,
	VBRWD_TP_ITEM_SPECIALCANDY = 106,

	/// <summary>
	/// Pets here split into two codes, 404 and 405, instead of the single 400 used by the other
	/// reward enums.
	/// </summary>
	VBRWD_TP_PET_NORMAL = 404,
	VBRWD_TP_PET_PREMIUM = 405,
}

public enum eRewardType
{
	/// <summary>
	/// These implicitly number 0, 1 and 2 in this order.
	/// </summary>
	current = 0,
	aleady,
	notyet
}

public enum SideMenuState
{
	Close,
	Open,
	Moving
}

/// <summary>
/// Implementers supply a handler for each of the two transitions, activation and deactivation.
/// </summary>
public interface Scene
{
	void OnActivated();

	void OnDeactivated();
}

public enum QuestTowerType : int
{
	QST_TOWER_TP_COOKIE         = 1,
	QST_TOWER_TP_CAKE           = 2,
	QST_TOWER_TP_CANDY          = 3,
}
