/*
 * Loads a table of per-language text rows from a ScriptableObject asset and copies the text for
 * one language into static string properties, which the rest of the game reads by name. Each Node
 * row holds a tag and six language columns. SetLanguage reads the current language from
 * LPUIManager and loads the asset through Resources. For every row it finds the static property
 * whose name equals the tag and writes that language's text, or the english text when that
 * language's column is empty. The static _init and _preLanguage pair makes a repeat call with an
 * unchanged language return at once. Until SetLanguage first gets past that check, every text
 * property reads null.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// Deriving from ScriptableObject lets the row list be serialized into an asset. The text itself is
/// exposed only through static properties, so one loaded instance serves as the source, and no
/// instance member is read outside SetLanguage.
/// </summary>
public class StringValues : ScriptableObject
{
	/// <summary>
	/// One row of the table: a tag naming the static property to fill, plus one text column per
	/// supported language. [Serializable] lets Unity store these rows inside the asset's _list.
	/// </summary>
	[Serializable]
    public class Node : IComparable<string>, IEquatable<string>
    {
        /// <summary>
        /// Must equal a StringValues property name exactly, including case and underscores, because
        /// SetLanguage passes it unchanged to Type.GetProperty. A tag with no matching property is
        /// reported with a warning and skipped.
        /// </summary>
        public string tag = string.Empty;
        /// <summary>
        /// Fallback column. SetLanguage uses it whenever the selected language's column is the
        /// empty string, and the indexer returns it for every language that has no column of its
        /// own.
        /// </summary>
        public string english = string.Empty;
        /// <summary>
        /// Every language column starts as an empty string, which SetLanguage treats as "no text
        /// for this language" and replaces with english. A column holding null fails that equality
        /// check, so null would be written to the property as is.
        /// </summary>
        public string japanese = string.Empty;
        /// <summary>
        /// Read by the indexer only when the language is SystemLanguage.Chinese; no other enum
        /// value reaches this column.
        /// </summary>
        public string taiwanese = string.Empty;
        public string thai = string.Empty;
        public string espanol = string.Empty;
        public string korean = string.Empty;

        /// <summary>
        /// Sets only the tag. Every language column keeps its empty-string initializer, so a row
        /// built this way resolves to english for any language, and english is itself empty until
        /// assigned.
        /// </summary>
        public Node(string tag)
        {
            this.tag = tag;
        }

        /// <summary>
        /// Orders a row against a bare tag string with string.CompareTo, which compares using the
        /// current culture, so an order or search keyed on tags through this method can differ
        /// between cultures. A null argument makes this row compare greater. A null tag on this row
        /// throws NullReferenceException.
        /// </summary>
        public int CompareTo(string tag)
        {
            return this.tag.CompareTo(tag);
        }

        /// <summary>
        /// Matches a row to a tag with string.Equals, which is ordinal and case-sensitive, unlike
        /// the culture-based CompareTo above. For example, a row tagged "HELP" does not equal
        /// "Help". A null argument returns false; a null tag on this row throws.
        /// </summary>
        public bool Equals(string tag)
        {
            return this.tag.Equals(tag);
        }

        /// <summary>
        /// Maps a Unity SystemLanguage to one column. The checks run in order and the first match
        /// returns. English, Unknown and every value not named below reach the final english
        /// return. For example, Korean returns korean, while French returns english.
        /// </summary>
        public string this[SystemLanguage lang]
        {
            get
            {
                // Only the plain Chinese enum value is tested. ChineseSimplified and
                // ChineseTraditional are separate SystemLanguage values, so with this code they
                // fall through to english.
                if (lang == SystemLanguage.Japanese)
                    return japanese;
                else if (lang == SystemLanguage.Thai)
                    return thai;
                else if (lang == SystemLanguage.Chinese)
                    return taiwanese;
                else if (lang == SystemLanguage.Spanish)
                    return espanol;
                else if (lang == SystemLanguage.Korean)
                    return korean;

                // Reached for SystemLanguage.English as well, so the english column is both that
                // language's own text and the default for all others.
                return english;
            }
        }
    }

	/// <summary>
	/// Rows serialized in the asset. SetLanguage walks them in list order and writes each one in
	/// turn. When two rows share a tag, the later row's text is the value left in the property.
	/// </summary>
	public List<Node> _list;

	/// <summary>
	/// Static, so one value is shared across instances and keeps its state until the scripting
	/// domain reloads. It sits beside _preLanguage because _preLanguage starts at Unknown: if the
	/// first call ran while LPUIManager.language was Unknown, the language test alone would return
	/// before anything had been filled.
	/// </summary>
	public static bool _init = false;

	/// <summary>
	/// Holds the language of the last SetLanguage call that passed the early return. It is recorded
	/// before the rows are walked. If the walk throws partway, a later call with the same language
	/// still returns early and the properties stay partly filled.
	/// </summary>
	public static SystemLanguage _preLanguage = SystemLanguage.Unknown;

	/// <summary>
	/// Fills the static text properties for the language currently held in LPUIManager.language.
	/// Call it before reading any property, and again after that language changes. Properties with
	/// no row in the asset are never touched, so after a switch they keep the earlier language's
	/// text, or null if no row has ever filled them.
	/// </summary>
	public static void SetLanguage()
	{
		// The language is read once here. The early-return test, the recorded _preLanguage and
		// every column lookup below therefore all use the same value, even if LPUIManager.language
		// changes during the call.
		SystemLanguage lang = LPUIManager.language;

		// Example: the first call with Japanese fills the properties and records Japanese. A
		// second call with Japanese returns here. A later call with Thai passes and rewrites every
		// matched property from the thai column, falling back to english where thai is empty.
		if (_init && _preLanguage == lang)
			return;

		_init = true;
		_preLanguage = lang;

		// find the column to read.
		StringValues origin = Resources.Load ("StringValues") as StringValues;
		// Lookups go against the class type rather than the loaded object, because every target is
		// a static property of StringValues.
		Type type = typeof(StringValues);

		// Requires the load above to succeed: an asset named StringValues must sit in a Resources
		// folder and be of this type. Otherwise the cast yields null and reading origin._list
		// throws. Rows are handled one by one in list order, and a row whose tag has no property
		// does not stop the rest.
		foreach (Node n in origin._list)
		{
			// GetProperty with just a name searches public static and instance members and
			// compares names case-sensitively. A tag "help" therefore does not find HELP, and a
			// tag with a stray space finds nothing. The private setters do not hide a property
			// from this lookup, since the getters are public.
			PropertyInfo property_info = type.GetProperty (n.tag);
			// A null result means no property carries the tag's name. A tag naming a field, such
			// as _list, also gives null, because only properties are searched.
			if (property_info != null)
			{
				// Empty-column fallback. With lang Korean and a row whose korean is "" but whose
				// english is "OK", the property gets "OK". Only the exact empty string triggers
				// this: a column holding spaces is written as it is, and if english is also empty
				// the property ends up as an empty string.
				if (n[lang] == string.Empty) {
					// For a static property SetValue ignores the target argument, so origin only
					// fills the parameter. The trailing null is the index argument, because these
					// properties take no index. The private setter is invoked through reflection.
					property_info.SetValue( origin, n[SystemLanguage.English], null );
				}
				else {
					// Writes the selected language's own text. Like the fallback above, the value
					// stays until a later SetLanguage call passes the early return and a row with
					// the same tag is processed again.
					property_info.SetValue( origin, n[lang], null );
				}
			}
			else
			{
				// The loop carries on after this warning. If a property is renamed while its row
				// keeps the old tag, its text simply stops arriving, and this warning is logged
				// once for that row on each call that passes the early return.
				UnityEngine.Debug.LogWarning("unable to find property that names : " + n.tag);
			}
		}
	}

	/// <summary>
	/// Every static property from here to the end is written only by SetLanguage, through
	/// reflection, from the row whose tag equals its name. Adding one needs a matching row in the
	/// asset. Removing one turns its row into a warning on each language load.
	/// </summary>
	public static string CashBackCount { get; private set; }
	public static string CommerceUrl { get; private set; }
	public static string CsCenterUrl { get; private set; }
	/// <summary>
	/// HelpUrl_Android and HelpUrl_IOS are separate tags, filled independently. Nothing here
	/// chooses between them by platform, so a reader has to pick the one it needs.
	/// </summary>
	public static string HelpUrl_Android { get; private set; }
	public static string HelpUrl_IOS { get; private set; }
	public static string PolicyUrl { get; private set; }
	/// <summary>
	/// NoticeUrlAlpha and NoticeUrl are distinct properties with distinct rows. Filling one never
	/// fills the other, and either may fall back to english on its own.
	/// </summary>
	public static string NoticeUrlAlpha { get; private set; }
	public static string NoticeUrl { get; private set; }

	public static string FailedToAccess { get; private set; }
	public static string MaintenanceTitle { get; private set; }
	public static string NowInMaintenance { get; private set; }
	/// <summary>
	/// The underscore is part of the name, so the row's tag must read "WeeklyResetTime_DayHour"
	/// exactly. WeeklyResetTime_HourMinute below needs its own row.
	/// </summary>
	public static string WeeklyResetTime_DayHour { get; private set; }
	public static string WeeklyResetTime_HourMinute { get; private set; }

	public static string WarningSendHeart { get; private set; }
	public static string WarningRequestHeart { get; private set; }

	public static string WarningInviteFriend { get; private set; }
	public static string WarningMaxDailyGetPopCoin { get; private set; }

	public static string WarningExceedHearts { get; private set; }
	/// <summary>
	/// WarningExceedRecieveHearts and WarningExceedRecieveAllHearts are matched with the letters
	/// exactly as shown, so their tags must use the same "Recieve" spelling. A tag spelled
	/// "Receive" logs a warning and leaves both null.
	/// </summary>
	public static string WarningExceedRecieveHearts { get; private set; }
	public static string WarningExceedRecieveAllHearts { get; private set; }

	public static string ShareRankingUp { get; private set; }

	public static string OnRequestHeartClicked { get; private set; }

	public static string RequestHeart { get; private set; }
	/// <summary>
	/// ReceiveHeart and ReceivePopCoin, ReceiveRuby and ReceiveRubies further on, and RecieveRubies
	/// much later are all separate names, each needing its own row.
	/// </summary>
	public static string ReceiveHeart { get; private set; }

	public static string ReceivePopCoin { get; private set; }

	public static string ReceiveRubyAndHeart { get; private set; }
	public static string ReceiveWakeUp5Ruby { get; private set; }

	public static string ReceiveAcceptRubyAndHeart { get; private set; }
	public static string ReceiveAccept5Ruby { get; private set; }
	public static string SuccessInviteReward { get; private set; }

	public static string OnHeartButtonClicked { get; private set; }
	/// <summary>
	/// The missing space before the brace does not matter to lookup; only the identifier
	/// OnWakeUpButtonClicked is compared against the tag.
	/// </summary>
	public static string OnWakeUpButtonClicked{ get; private set; }

	public static string ReceiveRuby { get; private set; }
	public static string ReceiveRubies { get; private set; }

	public static string OnInviteButtonClicked{ get; private set; }

	/// <summary>
	/// Names in this group include the "Item_" prefix in their tag. Item_TimePlus here,
	/// Item_PlusTime further on and the bare TimePlus later are three separate properties, filled
	/// from three separate rows.
	/// </summary>
	public static string Item_ColorSplash { get; private set; }
	public static string Item_TimePlus { get; private set; }
	public static string Item_Combination { get; private set; }
	public static string Item_SpecialCandy { get; private set; }
	public static string Item_SpecialBonus { get; private set; }
	public static string Item_SixMode { get; private set; }
	public static string Item_DoubleCandy { get; private set; }
	/// <summary>
	/// Digits are part of the identifier, so Item_SpecialBonus and Item_SpecialBonus30 are matched
	/// independently. A row for one never fills the other.
	/// </summary>
	public static string Item_SpecialBonus30 { get; private set; }
	public static string Item_SuperMix { get; private set; }
	public static string Item_UltraHyper { get; private set; }

	public static string KeyPurchasingQuestion { get; private set; }
	public static string RubyPurchasingQuestion { get; private set; }
	public static string RubyGiftQuestion { get; private set; }
	public static string HeartPurchasingQuestion { get; private set; }

	public static string RubyPurchasingNotice { get; private set; }
	public static string KeyPurchasingNotice { get; private set; }
	public static string HeartPurchasingNotice { get; private set; }

	public static string NeedMoreRubies { get; private set; }
	public static string NeedMorePopCoins { get; private set; }

	/// <summary>
	/// Like every entry, this holds whatever the matched row's column contains. The class does no
	/// formatting or substitution on the text it copies.
	/// </summary>
	public static string BlockCookieRewardFailRaidStarted { get; private set; }

	public static string ClientVersionMismatch { get; private set; }
	public static string ClientVersionWarning { get; private set; }

	public static string QuitGame { get; private set; }

	public static string ForcedDisconnection { get; private set; }

	public static string RequestFail { get; private set; }

	/// <summary>
	/// All-caps names such as HELP and CS need all-caps tags, because the property lookup is
	/// case-sensitive. HELP and the later Notice property are unrelated to HelpUrl_Android and
	/// NoticeUrl, each with its own row.
	/// </summary>
	public static string HELP { get; private set; }
	public static string CS { get; private set; }
	public static string Commerce { get; private set; }
	public static string Notice { get; private set; }

	public static string SyncLineFriend { get; private set; }

	public static string Invite_EmptyList { get; private set; }
	public static string Request_EmptyList { get; private set; }

	public static string PurchaseUndelivered { get; private set; }
	public static string AllAccepted { get; private set; }
	public static string ItemUnlock { get; private set; }

	public static string PlatformNotAvailable { get; private set; }
	public static string WarningExceedRuby { get; private set; }

	/// <summary>
	/// Filled from the asset like any other entry. Its value can change only when the asset changes
	/// or a different language is loaded, and it takes english wherever the selected column is
	/// blank.
	/// </summary>
	public static string ClientVersion { get; private set; }
	public static string Item_NewHyper { get; private set; }
	public static string Item_PlusTime { get; private set; }
	public static string Item_BonusScore { get; private set; }
	public static string Item_LastSpurt { get; private set; }
	public static string Item_MultipleScore { get; private set; }
	public static string Item_EasyCombo { get; private set; }
	/// <summary>
	/// Item_Default is matched by name like its neighbours. Nothing in the class treats it as a
	/// default for the other Item_ entries when their rows are missing.
	/// </summary>
	public static string Item_Default { get; private set; }

	public static string MoveToDailyBonus { get; private set; }
	public static string MoveToTreasureChest { get; private set; }
	public static string NextFreeSpin { get; private set; }

	public static string SuccessGiveHPRequest { get; private set; }
	public static string SuccessUseHPRequest { get; private set; }

	public static string ExceedInventory { get; private set; }
	public static string ExceedTreasureKeyInvite { get; private set; }
	public static string ExceedTreasureKey { get; private set; }

	public static string DailyBonusLevelLimit { get; private set; }
	public static string UseDailyBonus { get; private set; }

	public static string MyGiftMgs { get; private set; }
	public static string OnGiftSent { get; private set; }
	public static string OnGiftAccepted { get; private set; }

	public static string LeagueFailedToEnter { get; private set; }
	public static string LeagueAbusingUser { get; private set; }
	public static string LeagueTemporaryError { get; private set; }
	public static string LeagueResultFailed { get; private set; }

	/// <summary>
	/// League-related names in this stretch each need their own row; LeagueEnded0 keeps its
	/// trailing digit in the tag.
	/// </summary>
	public static string LeagueNotEnoughScore { get; private set; }

	public static string LastLeagueReward2 { get; private set; }

	public static string NotPlayLastLeague { get; private set; }
	public static string NotEnoughLeagueTicket { get; private set; }
	public static string LeagueClosed { get; private set; }

	public static string FirstEnterToDailyLeague { get; private set; }
	public static string DailyLeagueReward_Champion { get; private set; }
	public static string DailyLeagueReward { get; private set; }
	public static string DailyLeagueReward4to50 { get; private set; }
	public static string DailyLeagueRewardGreaterThan50th { get; private set; }

	public static string LeagueRewardSummary { get; private set; }
	public static string LeagueRewardDescription { get; private set; }

	/// <summary>
	/// Score here and String_Score later are different properties, so a row tagged "Score" fills
	/// only this one.
	/// </summary>
	public static string Score { get; private set; }
	public static string Mission { get; private set; }

	public static string LeagueEnded0 { get; private set; }


	public static string MissionEventPeriod { get; private set; }

	public static string MissionInComplete { get; private set; }
	public static string MissionEventFinish { get; private set; }

	public static string LimitedRareItemDuration { get; private set; }

	public static string CashBackSpinResult { get; private set; }
	public static string CashBackSpinNotAvailable{ get; private set; }

	public static string GemBoxNotEnoughChest { get; private set; }
	public static string GemBoxHowToGetChest { get; private set; }

	public static string GemBoxNoChest { get; private set; }
	public static string GemBoxNoKey { get; private set; }

	public static string GemBoxItemFrame { get; private set; }
	public static string GetFrame { get; private set; }
	public static string GemBoxItemRuby { get; private set; }

	/// <summary>
	/// EasyCombo, Item_EasyCombo, Plural_EasyCombo and MinimonSkill_EasyCombo are four unrelated
	/// entries as far as this class is concerned; a row fills exactly one of them.
	/// </summary>
	public static string EasyCombo { get; private set; }
	public static string TimePlus { get; private set; }
	public static string Combination { get; private set; }

	public static string LastSpurt { get; private set; }
	public static string Multiplier { get; private set; }

	public static string ColorSplash { get; private set; }
	public static string SuperCandy { get; private set; }

	public static string Bonus { get; private set; }

	public static string Terminated { get; private set; }

	public static string ShareToTimeLine { get; private set; }

	public static string ReviewEvent { get; private set; }

	/// <summary>
	/// AndroidMarket and IOSMarket are filled separately, and the class does not choose between
	/// them.
	/// </summary>
	public static string AndroidMarket { get; private set; }

	public static string IOSMarket { get; private set; }

	public static string InfoMissionSticker { get; private set; }

	/// <summary>
	/// Each _aos/_ios pair in this block is two rows in the asset. Filling one member of a pair
	/// never fills the other, and the two may differ in which language columns they provide.
	/// </summary>
	public static string InfoLeagueReward_aos { get; private set; }
	public static string InfoLeagueReward_ios { get; private set; }

	public static string InfoDailyBonus_aos { get; private set; }
	public static string InfoDailyBonus_ios { get; private set; }

	public static string InfoItems_aos { get; private set; }
	public static string InfoItems_ios { get; private set; }

	public static string InfoRareItems_aos { get; private set; }
	public static string InfoRareItems_ios { get; private set; }

	public static string InfoDailyQuest { get; private set; }

	public static string InfoLeagueUrl_aos { get; private set; }
	public static string InfoLeagueUrl_ios { get; private set; }

	public static string InfoGemBox_aos { get; private set; }
	public static string InfoGemBox_ios { get; private set; }

	public static string InfoPopQuest { get; private set; }

	public static string InfoBrownVs { get; private set; }

	public static string InfoLuckyCoin_aos { get; private set; }
	public static string InfoLuckyCoin_ios { get; private set; }

	/// <summary>
	/// Matched with the spelling shown, "InfoCashBackSpine_aos" and "InfoCashBackSpine_ios", so
	/// rows must carry those exact tags.
	/// </summary>
	public static string InfoCashBackSpine_aos { get; private set; }
	public static string InfoCashBackSpine_ios { get; private set; }

	public static string LeagueTerminated { get; private set; }
	public static string LeagueCalculating { get; private set; }
	public static string LastLeagueRankingDisplayCondition { get; private set; }

	/// <summary>
	/// Ruby, PopCoin, TreasureKey and TreasureChest are plain names without a prefix. Plural_Ruby
	/// and Plural_Popcoin later are separate entries with their own casing.
	/// </summary>
	public static string Ruby { get; private set; }
    public static string PopCoin { get; private set; }
    public static string TreasureKey { get; private set; }
    public static string TreasureChest { get; private set; }

    /// <summary>
    /// A platform pair like the others: separate rows, with no selection made here.
    /// </summary>
    public static string MinimonMainInfoUrl_aos { get; private set; }
    public static string MinimonMainInfoUrl_ios { get; private set; }

    /// <summary>
    /// Numbered names use two digits up to MinimonNo99 and three digits from MinimonNo100. The
    /// first row's tag must be "MinimonNo01"; a row tagged "MinimonNo1" finds no property and only
    /// logs a warning.
    /// </summary>
    public static string MinimonNo01 { get; private set; }
    public static string MinimonNo02 { get; private set; }
    public static string MinimonNo03 { get; private set; }
    public static string MinimonNo04 { get; private set; }
    public static string MinimonNo05 { get; private set; }
    public static string MinimonNo06 { get; private set; }
    public static string MinimonNo07 { get; private set; }
    public static string MinimonNo08 { get; private set; }
    public static string MinimonNo09 { get; private set; }
    public static string MinimonNo10 { get; private set; }
    public static string MinimonNo11 { get; private set; }
    public static string MinimonNo12 { get; private set; }
    public static string MinimonNo13 { get; private set; }
    public static string MinimonNo14 { get; private set; }
    public static string MinimonNo15 { get; private set; }
    public static string MinimonNo16 { get; private set; }
    public static string MinimonNo17 { get; private set; }
    public static string MinimonNo18 { get; private set; }
    public static string MinimonNo19 { get; private set; }
    public static string MinimonNo20 { get; private set; }
    public static string MinimonNo21 { get; private set; }
    public static string MinimonNo22 { get; private set; }
    public static string MinimonNo23 { get; private set; }
    public static string MinimonNo24 { get; private set; }
    public static string MinimonNo25 { get; private set; }
    public static string MinimonNo26 { get; private set; }
    public static string MinimonNo27 { get; private set; }
    public static string MinimonNo28 { get; private set; }
    public static string MinimonNo29 { get; private set; }
    public static string MinimonNo30 { get; private set; }
    public static string MinimonNo31 { get; private set; }
    public static string MinimonNo32 { get; private set; }
    public static string MinimonNo33 { get; private set; }
    public static string MinimonNo34 { get; private set; }
    public static string MinimonNo35 { get; private set; }
    public static string MinimonNo36 { get; private set; }
    public static string MinimonNo37 { get; private set; }
    public static string MinimonNo38 { get; private set; }
    public static string MinimonNo39 { get; private set; }
    public static string MinimonNo40 { get; private set; }
    public static string MinimonNo41 { get; private set; }
    public static string MinimonNo42 { get; private set; }
    public static string MinimonNo43 { get; private set; }
    public static string MinimonNo44 { get; private set; }
    public static string MinimonNo45 { get; private set; }
    public static string MinimonNo46 { get; private set; }
    public static string MinimonNo47 { get; private set; }
    public static string MinimonNo48 { get; private set; }
    public static string MinimonNo49 { get; private set; }
    /// <summary>
    /// The sequence runs without gaps, one property per number. A row for a number beyond the last
    /// declared one has nowhere to go and is reported as unmatched.
    /// </summary>
    public static string MinimonNo50 { get; private set; }
    public static string MinimonNo51 { get; private set; }
    public static string MinimonNo52 { get; private set; }
    public static string MinimonNo53 { get; private set; }
    public static string MinimonNo54 { get; private set; }
    public static string MinimonNo55 { get; private set; }
    public static string MinimonNo56 { get; private set; }
    public static string MinimonNo57 { get; private set; }
    public static string MinimonNo58 { get; private set; }
    public static string MinimonNo59 { get; private set; }
    public static string MinimonNo60 { get; private set; }
    public static string MinimonNo61 { get; private set; }
    public static string MinimonNo62 { get; private set; }
    public static string MinimonNo63 { get; private set; }
    public static string MinimonNo64 { get; private set; }
    public static string MinimonNo65 { get; private set; }
    public static string MinimonNo66 { get; private set; }
    public static string MinimonNo67 { get; private set; }
    public static string MinimonNo68 { get; private set; }
    public static string MinimonNo69 { get; private set; }
    public static string MinimonNo70 { get; private set; }
    public static string MinimonNo71 { get; private set; }
    public static string MinimonNo72 { get; private set; }
    public static string MinimonNo73 { get; private set; }
    public static string MinimonNo74 { get; private set; }
    public static string MinimonNo75 { get; private set; }
    public static string MinimonNo76 { get; private set; }
    public static string MinimonNo77 { get; private set; }
    public static string MinimonNo78 { get; private set; }
    public static string MinimonNo79 { get; private set; }
    public static string MinimonNo80 { get; private set; }
    public static string MinimonNo81 { get; private set; }
    public static string MinimonNo82 { get; private set; }
    public static string MinimonNo83 { get; private set; }
    public static string MinimonNo84 { get; private set; }
    public static string MinimonNo85 { get; private set; }
    public static string MinimonNo86 { get; private set; }
    public static string MinimonNo87 { get; private set; }
    public static string MinimonNo88 { get; private set; }
    public static string MinimonNo89 { get; private set; }
    public static string MinimonNo90 { get; private set; }
    public static string MinimonNo91 { get; private set; }
    public static string MinimonNo92 { get; private set; }
    public static string MinimonNo93 { get; private set; }
    public static string MinimonNo94 { get; private set; }
    public static string MinimonNo95 { get; private set; }
    public static string MinimonNo96 { get; private set; }
    public static string MinimonNo97 { get; private set; }
    public static string MinimonNo98 { get; private set; }
    public static string MinimonNo99 { get; private set; }
    /// <summary>
    /// First three-digit name in the sequence. The tag is "MinimonNo100", with no extra leading
    /// zero, unlike the padded forms below ten.
    /// </summary>
    public static string MinimonNo100 { get; private set; }
    public static string MinimonNo101 { get; private set; }
    public static string MinimonNo102 { get; private set; }
    public static string MinimonNo103 { get; private set; }
    public static string MinimonNo104 { get; private set; }
    public static string MinimonNo105 { get; private set; }
    public static string MinimonNo106 { get; private set; }
    public static string MinimonNo107 { get; private set; }
    public static string MinimonNo108 { get; private set; }
    public static string MinimonNo109 { get; private set; }
    public static string MinimonNo110 { get; private set; }
    public static string MinimonNo111 { get; private set; }
    public static string MinimonNo112 { get; private set; }
    public static string MinimonNo113 { get; private set; }
    public static string MinimonNo114 { get; private set; }
    public static string MinimonNo115 { get; private set; }
    public static string MinimonNo116 { get; private set; }
    public static string MinimonNo117 { get; private set; }
    public static string MinimonNo118 { get; private set; }
    public static string MinimonNo119 { get; private set; }
    public static string MinimonNo120 { get; private set; }
    public static string MinimonNo121 { get; private set; }
    public static string MinimonNo122 { get; private set; }
    public static string MinimonNo123 { get; private set; }
    public static string MinimonNo124 { get; private set; }
    public static string MinimonNo125 { get; private set; }
    public static string MinimonNo126 { get; private set; }
    public static string MinimonNo127 { get; private set; }
    public static string MinimonNo128 { get; private set; }
    public static string MinimonNo129 { get; private set; }
    public static string MinimonNo130 { get; private set; }
    public static string MinimonNo131 { get; private set; }
    public static string MinimonNo132 { get; private set; }
    public static string MinimonNo133 { get; private set; }
    public static string MinimonNo134 { get; private set; }
    public static string MinimonNo135 { get; private set; }
    public static string MinimonNo136 { get; private set; }
    public static string MinimonNo137 { get; private set; }
    public static string MinimonNo138 { get; private set; }
    public static string MinimonNo139 { get; private set; }
    public static string MinimonNo140 { get; private set; }
    public static string MinimonNo141 { get; private set; }
    public static string MinimonNo142 { get; private set; }
    public static string MinimonNo143 { get; private set; }
    public static string MinimonNo144 { get; private set; }
    public static string MinimonNo145 { get; private set; }
    public static string MinimonNo146 { get; private set; }
    public static string MinimonNo147 { get; private set; }
    public static string MinimonNo148 { get; private set; }
    public static string MinimonNo149 { get; private set; }
    public static string MinimonNo150 { get; private set; }
    public static string MinimonNo151 { get; private set; }
    public static string MinimonNo152 { get; private set; }
    public static string MinimonNo153 { get; private set; }
    public static string MinimonNo154 { get; private set; }
    public static string MinimonNo155 { get; private set; }
    public static string MinimonNo156 { get; private set; }
    public static string MinimonNo157 { get; private set; }
    public static string MinimonNo158 { get; private set; }
    public static string MinimonNo159 { get; private set; }
    public static string MinimonNo160 { get; private set; }
    public static string MinimonNo161 { get; private set; }
    public static string MinimonNo162 { get; private set; }
    public static string MinimonNo163 { get; private set; }
    public static string MinimonNo164 { get; private set; }
    public static string MinimonNo165 { get; private set; }
    public static string MinimonNo166 { get; private set; }
    public static string MinimonNo167 { get; private set; }
    public static string MinimonNo168 { get; private set; }
    public static string MinimonNo169 { get; private set; }
    public static string MinimonNo170 { get; private set; }
    public static string MinimonNo171 { get; private set; }
    public static string MinimonNo172 { get; private set; }
    public static string MinimonNo173 { get; private set; }
    public static string MinimonNo174 { get; private set; }
    public static string MinimonNo175 { get; private set; }
    public static string MinimonNo176 { get; private set; }
    public static string MinimonNo177 { get; private set; }
    public static string MinimonNo178 { get; private set; }
    public static string MinimonNo179 { get; private set; }
    public static string MinimonNo180 { get; private set; }
    public static string MinimonNo181 { get; private set; }
    public static string MinimonNo182 { get; private set; }
    public static string MinimonNo183 { get; private set; }
    public static string MinimonNo184 { get; private set; }
    public static string MinimonNo185 { get; private set; }
    public static string MinimonNo186 { get; private set; }
    public static string MinimonNo187 { get; private set; }
    public static string MinimonNo188 { get; private set; }
    public static string MinimonNo189 { get; private set; }
    public static string MinimonNo190 { get; private set; }
    public static string MinimonNo191 { get; private set; }
    public static string MinimonNo192 { get; private set; }
    public static string MinimonNo193 { get; private set; }
    public static string MinimonNo194 { get; private set; }
    public static string MinimonNo195 { get; private set; }
    public static string MinimonNo196 { get; private set; }
    public static string MinimonNo197 { get; private set; }
    public static string MinimonNo198 { get; private set; }
    public static string MinimonNo199 { get; private set; }
    public static string MinimonNo200 { get; private set; }
    public static string MinimonNo201 { get; private set; }
    public static string MinimonNo202 { get; private set; }
    public static string MinimonNo203 { get; private set; }
    public static string MinimonNo204 { get; private set; }
    public static string MinimonNo205 { get; private set; }
    public static string MinimonNo206 { get; private set; }
    public static string MinimonNo207 { get; private set; }
    public static string MinimonNo208 { get; private set; }
    public static string MinimonNo209 { get; private set; }
    public static string MinimonNo210 { get; private set; }
    public static string MinimonNo211 { get; private set; }
    public static string MinimonNo212 { get; private set; }
    public static string MinimonNo213 { get; private set; }
    public static string MinimonNo214 { get; private set; }
    public static string MinimonNo215 { get; private set; }
    public static string MinimonNo216 { get; private set; }
    public static string MinimonNo217 { get; private set; }
    public static string MinimonNo218 { get; private set; }
    public static string MinimonNo219 { get; private set; }
    public static string MinimonNo220 { get; private set; }
    public static string MinimonNo221 { get; private set; }
    public static string MinimonNo222 { get; private set; }
    public static string MinimonNo223 { get; private set; }
    public static string MinimonNo224 { get; private set; }
    public static string MinimonNo225 { get; private set; }
    public static string MinimonNo226 { get; private set; }
    public static string MinimonNo227 { get; private set; }
    public static string MinimonNo228 { get; private set; }
    public static string MinimonNo229 { get; private set; }
    public static string MinimonNo230 { get; private set; }
    public static string MinimonNo231 { get; private set; }
    public static string MinimonNo232 { get; private set; }
    public static string MinimonNo233 { get; private set; }
    public static string MinimonNo234 { get; private set; }
    public static string MinimonNo235 { get; private set; }
    public static string MinimonNo236 { get; private set; }
    public static string MinimonNo237 { get; private set; }
    public static string MinimonNo238 { get; private set; }
    public static string MinimonNo239 { get; private set; }
    public static string MinimonNo240 { get; private set; }
    public static string MinimonNo241 { get; private set; }
    public static string MinimonNo242 { get; private set; }
    public static string MinimonNo243 { get; private set; }
    public static string MinimonNo244 { get; private set; }
    public static string MinimonNo245 { get; private set; }
    public static string MinimonNo246 { get; private set; }
    public static string MinimonNo247 { get; private set; }
    public static string MinimonNo248 { get; private set; }
    public static string MinimonNo249 { get; private set; }
    public static string MinimonNo250 { get; private set; }
    public static string MinimonNo251 { get; private set; }
    public static string MinimonNo252 { get; private set; }
    public static string MinimonNo253 { get; private set; }
    public static string MinimonNo254 { get; private set; }
    public static string MinimonNo255 { get; private set; }
    public static string MinimonNo256 { get; private set; }
    public static string MinimonNo257 { get; private set; }
    public static string MinimonNo258 { get; private set; }
    public static string MinimonNo259 { get; private set; }
    public static string MinimonNo260 { get; private set; }
    public static string MinimonNo261 { get; private set; }
    public static string MinimonNo262 { get; private set; }
    public static string MinimonNo263 { get; private set; }
    public static string MinimonNo264 { get; private set; }
    public static string MinimonNo265 { get; private set; }
    public static string MinimonNo266 { get; private set; }
    public static string MinimonNo267 { get; private set; }
    public static string MinimonNo268 { get; private set; }
    public static string MinimonNo269 { get; private set; }
    public static string MinimonNo270 { get; private set; }
    public static string MinimonNo271 { get; private set; }
    public static string MinimonNo272 { get; private set; }
    public static string MinimonNo273 { get; private set; }
    public static string MinimonNo274 { get; private set; }
    public static string MinimonNo275 { get; private set; }
    public static string MinimonNo276 { get; private set; }
    public static string MinimonNo277 { get; private set; }
    public static string MinimonNo278 { get; private set; }
    public static string MinimonNo279 { get; private set; }
    public static string MinimonNo280 { get; private set; }
    public static string MinimonNo281 { get; private set; }
    public static string MinimonNo282 { get; private set; }
    public static string MinimonNo283 { get; private set; }
    public static string MinimonNo284 { get; private set; }
    public static string MinimonNo285 { get; private set; }
    public static string MinimonNo286 { get; private set; }
    public static string MinimonNo287 { get; private set; }
    public static string MinimonNo288 { get; private set; }
    public static string MinimonNo289 { get; private set; }
    public static string MinimonNo290 { get; private set; }
    public static string MinimonNo291 { get; private set; }
    public static string MinimonNo292 { get; private set; }
    public static string MinimonNo293 { get; private set; }
    public static string MinimonNo294 { get; private set; }
    public static string MinimonNo295 { get; private set; }
    public static string MinimonNo296 { get; private set; }
    public static string MinimonNo297 { get; private set; }
    public static string MinimonNo298 { get; private set; }
    public static string MinimonNo299 { get; private set; }
    public static string MinimonNo300 { get; private set; }
    public static string MinimonNo301 { get; private set; }
    public static string MinimonNo302 { get; private set; }
    public static string MinimonNo303 { get; private set; }
    public static string MinimonNo304 { get; private set; }
    public static string MinimonNo305 { get; private set; }
    public static string MinimonNo306 { get; private set; }
    public static string MinimonNo307 { get; private set; }
    public static string MinimonNo308 { get; private set; }
    public static string MinimonNo309 { get; private set; }
    public static string MinimonNo310 { get; private set; }
    public static string MinimonNo311 { get; private set; }
    public static string MinimonNo312 { get; private set; }
    public static string MinimonNo313 { get; private set; }
    public static string MinimonNo314 { get; private set; }
    /// <summary>
    /// Last numbered entry. Supporting a further number means declaring a new property with the
    /// next name as well as adding its row.
    /// </summary>
    public static string MinimonNo315 { get; private set; }

    /// <summary>
    /// Each MinimonSkill_ name is its own tag. Similar suffixes such as _Combo, _EasyCombo and
    /// _ComboShield are matched in full, never by prefix.
    /// </summary>
    public static string MinimonSkill_Combo { get; private set; }
    public static string MinimonSkill_Pause { get; private set; }
    public static string MinimonSkill_Refresh { get; private set; }
    public static string MinimonSkill_BrownScore { get; private set; }
    public static string MinimonSkill_SallyScore { get; private set; }
    public static string MinimonSkill_HyperScore { get; private set; }
    public static string MinimonSkill_BasicScore { get; private set; }
    public static string MinimonSkill_MakeHyper { get; private set; }
    public static string MinimonSkill_LastCandy { get; private set; }
    public static string MinimonSkill_EasyCombo { get; private set; }
    public static string MinimonSkill_ExpIncrease { get; private set; }
    public static string MinimonSkill_CreateItemRandom { get; private set; }
    public static string MinimonSkill_CreateItem { get; private set; }
    public static string MinimonSkill_PopCoinIncrease { get; private set; }
    public static string MinimonSkill_StartFever { get; private set; }
    public static string MinimonSkill_MakeCandy { get; private set; }
    public static string MinimonSkill_StartScore { get; private set; }
    public static string MinimonSkill_PlusTime { get; private set; }
    public static string MinimonSkill_ComboShield { get; private set; }
    public static string MinimonSkill_CandyBar { get; private set; }
    public static string MinimonSkill_UltraRainbow { get; private set; }

    /// <summary>
    /// The seven-colour groups from here on follow fixed patterns, for example
    /// MinimonSkill_CreateYellowColorSplashBlock and MinimonSkill_ChangeYellowColorBlock. Each
    /// colour in each pattern is a separate property needing a separate row.
    /// </summary>
    public static string MinimonSkill_CreateYellowColorSplashBlock { get; private set; }
    public static string MinimonSkill_CreateBrownColorSplashBlock { get; private set; }
    public static string MinimonSkill_CreateGreenColorSplashBlock { get; private set; }
    public static string MinimonSkill_CreatePinkColorSplashBlock { get; private set; }
    public static string MinimonSkill_CreateWhiteColorSplashBlock { get; private set; }
    public static string MinimonSkill_CreateRedColorSplashBlock { get; private set; }
    public static string MinimonSkill_CreateBlueColorSplashBlock { get; private set; }
    public static string MinimonSkill_ChangeYellowColorBlock { get; private set; }
    public static string MinimonSkill_ChangeBrownColorBlock { get; private set; }
    public static string MinimonSkill_ChangeGreenColorBlock { get; private set; }
    public static string MinimonSkill_ChangePinkColorBlock { get; private set; }
    public static string MinimonSkill_ChangeWhiteColorBlock { get; private set; }
    public static string MinimonSkill_ChangeRedColorBlock { get; private set; }
    public static string MinimonSkill_ChangeBlueColorBlock { get; private set; }
    /// <summary>
    /// The colour word sits in the middle of these names, so "MinimonSkill_YellowBlockBonusScore"
    /// must be written in that order in the tag.
    /// </summary>
    public static string MinimonSkill_YellowBlockBonusScore { get; private set; }
    public static string MinimonSkill_BrownBlockBonusScore { get; private set; }
    public static string MinimonSkill_GreenBlockBonusScore { get; private set; }
    public static string MinimonSkill_PinkBlockBonusScore { get; private set; }
    public static string MinimonSkill_WhiteBlockBonusScore { get; private set; }
    public static string MinimonSkill_RedBlockBonusScore { get; private set; }
    public static string MinimonSkill_BlueBlockBonusScore { get; private set; }
    public static string MinimonSkill_RefreshYellowColorSplash { get; private set; }
    public static string MinimonSkill_RefreshBrownColorSplash { get; private set; }
    public static string MinimonSkill_RefreshGreenColorSplash { get; private set; }
    public static string MinimonSkill_RefreshPinkColorSplash { get; private set; }
    public static string MinimonSkill_RefreshWhiteColorSplash { get; private set; }
    public static string MinimonSkill_RefreshRedColorSplash { get; private set; }
    public static string MinimonSkill_RefreshBlueColorSplash { get; private set; }

    /// <summary>
    /// Filled and kept like the other entries; a language change replaces it only if its row is
    /// present in the asset.
    /// </summary>
    public static string HatchNotEnoughPopCoin { get; private set; }

	public static string PurchaseConfirm { get; private set; }

	/// <summary>
	/// Another _aos/_ios pair with independent rows.
	/// </summary>
	public static string PopCoinUrl_aos { get; private set; }
	public static string PopCoinUrl_ios { get; private set; }

	public static string GuestStickerEvent { get; private set; }
	public static string AlertInstallLine_Stamp { get; private set; }
	public static string AlertInstallLine_Event { get; private set; }

    public static string HalloweenStickerNotCollect { get; private set; }

	/// <summary>
	/// HalloweenStickerInfoURL spells the last part in capitals, unlike the "Url" used elsewhere,
	/// and the case-sensitive lookup needs the tag to match that.
	/// </summary>
	public static string HalloweenStickerInfoURL { get; private set; }
    public static string HalloweenSticker { get; private set; }
	public static string HalloweenStickerEventEnd { get; private set; }


    public static string LevelupDescription { get; private set; }

    public static string NewrecordDescription { get; private set; }

    public static string RankingupDescription { get; private set; }

    public static string KeysOwned { get; private set; }

    public static string RubiesOwned { get; private set; }

	public static string ExceedRewardItem { get; private set; }

	public static string ExceedPopCoin{ get; private set; }
	public static string ExceedBlockCookie{ get; private set; }


	public static string GameStartLineLogin{ get; private set; }

    public static string LongTimeSleep{ get; private set; }

    public static string ShopBonusCount{ get; private set; }

    /// <summary>
    /// The JP_ prefix is part of the tag. Nothing in the class limits these entries to any
    /// language; they fill from whichever column is selected, with english as the fallback.
    /// </summary>
    public static string JP_SpecificGoodsLawGuide{ get; private set; }
    public static string JP_FundingLawGuide{ get; private set; }

    /// <summary>
    /// RecieveRubies is matched exactly as spelled and is separate from ReceiveRubies above.
    /// </summary>
    public static string RecieveRubies{ get; private set; }

    /// <summary>
    /// Coupon_ERR_ names mix cases within the identifier, and every character has to be reproduced
    /// in the tag.
    /// </summary>
    public static string Coupon_ERR_InvalidNumber{ get; private set; }
    public static string Coupon_ERR_AlreadyUse{ get; private set; }
    public static string Coupon_ERR_ExpiredDate{ get; private set; }
    public static string Coupon_ERR_SameTypeUse{ get; private set; }

    public static string DailyMissionGuestLogin{ get; private set; }
    public static string DailyMissionAlreadyReceive{ get; private set; }
    public static string DailyMissionInvalidDayofWeek{ get; private set; }
    /// <summary>
    /// Matched as spelled, "DailyMissionNotCompleated", so the row's tag must carry the same
    /// letters.
    /// </summary>
    public static string DailyMissionNotCompleated{ get; private set; }
    public static string DailyMissionRewardText{ get; private set; }
    public static string DailyMissionLeftTime{ get; private set; }
    public static string XmasEvent_NotEnoughBell{ get; private set; }

    public static string GTDailyMissionReward{ get; private set; }
    public static string GTDailyMissionPerfectReward{ get; private set; }
    public static string GTAdminReward{ get; private set; }
    public static string GTLeagueReward{ get; private set; }
    public static string GTEventReward{ get; private set; }
    public static string GTCouponNewbie{ get; private set; }
    public static string GTCouponLimited{ get; private set; }
    public static string GTCouponReward{ get; private set; }
    public static string GTRubyGift{ get; private set; }
    public static string GTQuestReward{ get; private set; }
    public static string GTBrownVsReward{ get; private set; }
    public static string GTBingoReward{ get; private set; }
    public static string GTComebackReward{ get; private set; }
    public static string GTPromotion{ get; private set; }
    public static string GTLoginReward{ get; private set; }

    public static string GTRaidRedWhite{ get; private set; }

    public static string GTBlockCookie{ get; private set; }

    /// <summary>
    /// The GDCouon names are matched with that exact spelling and are unrelated to the GTCoupon
    /// names above, so each group needs its own rows.
    /// </summary>
    public static string GDCouonNewbie{ get; private set; }
    public static string GDCouonLimited{ get; private set; }
    public static string GDCouonMinimonCoupon{ get; private set; }
    public static string GDCouonRuby{ get; private set; }
    public static string GDCouonPackage{ get; private set; }
    public static string GDRubyGift{ get; private set; }

    public static string String_MinimonCoupon{ get; private set; }

    public static string String_Normal{ get; private set; }
    public static string String_Premium{ get; private set; }
    public static string String_NStar{ get; private set; }

    public static string BC_RewardDesc_Newbie{ get; private set; }
    public static string BC_RewardDesc_Limited{ get; private set; }
    public static string BC_LeftCouponTime{ get; private set; }

    public static string GiftRewardItemText{ get; private set; }
    public static string GiftRewardMinimonText{ get; private set; }
    public static string GiftRewardLimitedMinimonText{ get; private set; }
    public static string GiftRewardStampText{ get; private set; }
    public static string GiftRewardPackage{ get; private set; }
    public static string GiftRewardLeagueReward{ get; private set; }

    public static string String_Silver{ get; private set; }
    public static string String_Gold{ get; private set; }
    public static string String_Platinum{ get; private set; }

    public static string GiftRewardFreeGatchaMinimonCoupon{ get; private set; }
    public static string GiftRewardStarMinimonCoupon{ get; private set; }

    /// <summary>
    /// NO_MESSAGES and NO_GIFTS are all-caps identifiers, and their tags must be all caps too.
    /// </summary>
    public static string NO_MESSAGES{ get; private set; }
    public static string NO_GIFTS{ get; private set; }

    public static string DMRewardString{ get; private set; }
    public static string DMPerfectRewardString{ get; private set; }
    public static string DMStampRewardString{ get; private set; }
    public static string DMClearString{ get; private set; }

    public static string GTPopupHatchMinimon{ get; private set; }
    public static string GTPopupResultMinimon{ get; private set; }
    public static string GTPopupResultMinimon_newversion{ get; private set; }
    public static string GTPopupResultRuby{ get; private set; }


    public static string GTButtonlabelDownLoad{ get; private set; }
    public static string GTButtonlabelAccept{ get; private set; }
    public static string GTButtonlabelView{ get; private set; }

    /// <summary>
    /// Plural_Popcoin and Plural_Timeplus use lower-case inner letters, unlike PopCoin and
    /// TimePlus. Each tag has to follow the casing of its own property.
    /// </summary>
    public static string Plural_Heart{ get; private set; }
    public static string Plural_Ruby{ get; private set; }
    public static string Plural_Key{ get; private set; }
    public static string Plural_Popcoin{ get; private set; }
    public static string Plural_LastSpurt{ get; private set; }
    public static string Plural_Multiplier{ get; private set; }
    public static string Plural_EasyCombo{ get; private set; }
    public static string Plural_ColorSplash{ get; private set; }
    public static string Plural_Timeplus{ get; private set; }
    public static string Plural_Combination{ get; private set; }
    public static string Plural_SuperCandy{ get; private set; }
    public static string Plural_BlockCookie{ get; private set; }

    public static string BC_Subtitle_Newbie{ get; private set; }
    public static string BC_Subtitle_Limited{ get; private set; }

    public static string BC_BottomText1_Newbie{ get; private set; }
    public static string BC_BottomText1_Limited{ get; private set; }
    public static string BC_BottomText2{ get; private set; }
    public static string BC_BottomText3{ get; private set; }

    public static string BonusCouponPurchasingQuestion{ get; private set; }

    public static string LinePlay_GuestTry{ get; private set; }
    public static string LinePlay_SingleModeTry{ get; private set; }

    /// <summary>
    /// The String_ prefix is part of each name. String_Max and String_Max2 are separate entries, as
    /// are String_Score and Score.
    /// </summary>
    public static string String_Score{ get; private set; }
    public static string String_Max{ get; private set; }
    public static string String_Max2{ get; private set; }
    public static string String_In_Preparation{ get; private set; }


    public static string String_BonusInfoDesc1{ get; private set; }
    public static string String_BonusInfoDesc2{ get; private set; }
    public static string String_BonusInfoDesc3{ get; private set; }
    public static string String_BonusInfoDesc4{ get; private set; }
    public static string String_BonusInfoDesc5{ get; private set; }

    public static string String_BonusScoreDesc{ get; private set; }

    public static string String_BonusScoreMAXDesc{ get; private set; }

    public static string String_ExchangeStartPointCheck{ get; private set; }

    public static string ChangeLanguageOK{ get; private set; }

    public static string StickerPurchase{ get; private set; }
    public static string NoPopCoins{ get; private set; }
    public static string AlreadySticker{ get; private set; }

    public static string DailyMission1StarComplete{ get; private set; }
    /// <summary>
    /// Digits inside a name are kept as they stand, so the tag is "DailyMission23StarComplete".
    /// </summary>
    public static string DailyMission23StarComplete{ get; private set; }

    public static string PopQuestFloor{ get; private set; }

    public static string UseKeyPopQuest{ get; private set; }
    public static string UseRubyPopQuest{ get; private set; }
    public static string UseKeyComplete{ get; private set; }

    public static string PopQuestCloseBefore7Play{ get; private set; }
    public static string PopQuestOpen{ get; private set; }
    public static string PopQuestAllQuestCompleteTitle{ get; private set; }
    public static string PopQuestAllComplete{ get; private set; }
    public static string PopQuestAllComplete_CookieTower{ get; private set; }
    public static string PopQuestSlotInfo{ get; private set; }

    public static string PopQuestLetsConquer_CakeTower{ get; private set; }

    /// <summary>
    /// LuckyBallPla and the matching LuckyBagPla further down are independent entries, each filled
    /// from its own row.
    /// </summary>
    public static string LuckyBallPla{ get; private set; }
    public static string LuckyBallGold{ get; private set; }
    public static string LuckyBallSilver{ get; private set; }
    public static string LuckyBallBronze{ get; private set; }

    public static string LuckyBallOpenReward{ get; private set; }
    public static string LuckyBallGet{ get; private set; }
    public static string LuckyBallNotEnough{ get; private set; }

    public static string ItemPackagePurchase{ get; private set; }
    public static string ItemPackageBuyComplete{ get; private set; }
    public static string ItemPackageBuyAlready{ get; private set; }
    public static string GuestItemPackage{ get; private set; }

    public static string JP_MonsterStrikeEvent{ get; private set; }

    public static string GoldenBallNotEnough{ get; private set; }


    public static string BlockCollectionNotEnough{ get; private set; }

    /// <summary>
    /// Each BrownVsName entry is a two-digit number plus a suffix in mixed case. The whole
    /// identifier, for example "BrownVsName01_Angel", is the tag.
    /// </summary>
    public static string BrownVsName01_Angel{ get; private set; }
    public static string BrownVsName02_WM{ get; private set; }
    public static string BrownVsName03_PA{ get; private set; }
    public static string BrownVsName04_CARROT{ get; private set; }
    public static string BrownVsName05_MR{ get; private set; }
    public static string BrownVsName06_BAE{ get; private set; }
    public static string BrownVsName07_CAT{ get; private set; }
    public static string BrownVsName08_RABBIT{ get; private set; }
    public static string BrownVsName09_BEE{ get; private set; }
    public static string BrownVsName10_TIGER{ get; private set; }
    public static string BrownVsName11_RAT{ get; private set; }
    public static string BrownVsName12_BOY{ get; private set; }
    public static string BrownVsName13_CANDY{ get; private set; }
    public static string BrownVsName14_SPADE{ get; private set; }
    public static string BrownVsName15_DINO{ get; private set; }
    public static string BrownVsName16_BET{ get; private set; }
    public static string BrownVsName17_ALB{ get; private set; }
    public static string BrownVsName18_CHIKA{ get; private set; }
    public static string BrownVsName19_SH{ get; private set; }
    public static string BrownVsName20_MIRA{ get; private set; }
    public static string BrownVsName21_DRA{ get; private set; }
    public static string BrownVsName22_DEVIL{ get; private set; }
    public static string BrownVsName23_GANGSI{ get; private set; }
    public static string BrownVsName24_FRANKEN{ get; private set; }
    public static string BrownVsName25_HUNTER{ get; private set; }

    public static string BrownVsChampionDesc{ get; private set; }
    public static string BrownVsRewardDesc{ get; private set; }
    public static string BrownVsAllClearDesc{ get; private set; }
    public static string BrownVsRefreshDesc{ get; private set; }


    public static string LuckyCoinEventRewardPopup{ get; private set; }
    public static string LuckyCoinNotEnoughCoin{ get; private set; }
    public static string LuckyCoinRewardMessage{ get; private set; }


    /// <summary>
    /// The DravaRia2CGP names keep their spelling and digit in the tag, and the Aos and Ios
    /// variants are separate rows.
    /// </summary>
    public static string DravaRia2CGPGetPrimium{ get; private set; }
    public static string DravaRia2CGPGetFrame{ get; private set; }
    public static string DravaRia2CGPSendMessage{ get; private set; }

    public static string DravaRia2CGPAosRewardDesc{ get; private set; }
    public static string DravaRia2CGPIosRewardDesc{ get; private set; }
    public static string DravaRia2CGPAosBottomDesc{ get; private set; }
    public static string DravaRia2CGPIosBottomDesc{ get; private set; }

    public static string PackageItemReward{ get; private set; }
    public static string WakeUpDesc{ get; private set; }

    /// <summary>
    /// Five numbered entries plus an End entry. Each is matched independently, and a missing row
    /// leaves that one null while the rest fill normally.
    /// </summary>
    public static string Anniversary2DailyEvent1{ get; private set; }
    public static string Anniversary2DailyEvent2{ get; private set; }
    public static string Anniversary2DailyEvent3{ get; private set; }
    public static string Anniversary2DailyEvent4{ get; private set; }
    public static string Anniversary2DailyEvent5{ get; private set; }
    public static string Anniversary2DailyEventEnd{ get; private set; }
    public static string Anniversary2GetPremiumCoupon{ get; private set; }
    public static string Anniversary2Get2StarMinimon{ get; private set; }
    public static string Anniversary2OnWakeUpButtonClicked{ get; private set; }

    public static string MinimonCantUnEquipLead{ get; private set; }

    public static string QuestCongratulation{ get; private set; }

    public static string QuestSlotOpen{ get; private set; }

    public static string QuestSlotNeedClear40{ get; private set; }

    public static string SubSlotOpenQuestion{ get; private set; }

    public static string SubSlotwasOpend{ get; private set; }

    public static string SubSlotClicked{ get; private set; }

    public static string ChristMasRewardReceive{ get; private set; }

    public static string ChristMasRewardCheckMailBox{ get; private set; }

    public static string ChristMasRewardCheckMinimon{ get; private set; }

    public static string ChristMasRewardCheckFrame{ get; private set; }

    public static string ChristMasItemPackagePurchase{ get; private set; }

    public static string ChristMasItemPackageBuyComplete{ get; private set; }

    public static string ChristMasEventComplete{ get; private set; }
    public static string BrownLuvConyEventRewardReceive{ get; private set; }
    public static string BrownLuvConyEventDescription{ get; private set; }

    public static string LuckyBagOpenReward{ get; private set; }
    public static string LuckyBagNoHave{ get; private set; }
    public static string LuckyBagGet{ get; private set; }
    /// <summary>
    /// Part of the LuckyBag group, which mirrors the LuckyBall names above but shares no rows with
    /// them.
    /// </summary>
    public static string LuckyBagPla{ get; private set; }
    public static string LuckyBagGold{ get; private set; }
    public static string LuckyBagSilver{ get; private set; }
    public static string LuckyBagBronze{ get; private set; }
    public static string LuckyBagLucky{ get; private set; }

    public static string LuckyBagReward_PremiumCoupon{ get; private set; }

    /// <summary>
    /// These end in "_Aos" and "_Ios" with capital initials, unlike the lower-case "_aos" and
    /// "_ios" used elsewhere. The tags must follow this casing.
    /// </summary>
    public static string LuckyBagReward_InfoUrl_Aos{ get; private set; }
    public static string LuckyBagReward_InfoUrl_Ios{ get; private set; }

    public static string TicketPurchasingQuestion{ get; private set; }

    public static string TicketPurchasingConfirm{ get; private set; }

    public static string MinimonBingoRefreshQuestion{ get; private set; }

    public static string BingoLineReward{ get; private set; }

    public static string TicketNotEnough{ get; private set; }

    public static string TicketName{ get; private set; }

    /// <summary>
    /// Matched exactly as spelled, "TicketGemAllert".
    /// </summary>
    public static string TicketGemAllert{ get; private set; }

    public static string Pop2CouponClose{ get; private set; }

    public static string MinimonBingoGetNewDesc{ get; private set; }
    public static string MinimonBingoGetDupDesc{ get; private set; }
    public static string MinimonBingoGetNotDesc{ get; private set; }

    public static string WhiteDayEventFrameReward{ get; private set; }

    /// <summary>
    /// Minimon fusion and evolution text entries, each with its own row. Similar names such as
    /// EvolutionNotEnoughPet and EvolutionNotEnoughMaterial are never matched by prefix.
    /// </summary>
    public static string MinimonFusionDesc{ get; private set; }
    public static string MinimonFusionReady{ get; private set; }
    public static string MinimonEvolutionDesc{ get; private set; }
    public static string MinimonEvolutionReady{ get; private set; }
    public static string EvolutionNotEnoughPet{ get; private set; }
    public static string ErrInvalidPetId{ get; private set; }
    public static string SelectEvolutionPet{ get; private set; }
    public static string EvolutionNotEnoughItem{ get; private set; }
    public static string FusionWarningInuseMinimon{ get; private set; }
    public static string EvolutionWarningInuseMinimon{ get; private set; }
    public static string EvolutionNotEnoughMaterial{ get; private set; }
    public static string WelcomeBackPopupDesc{ get; private set; }

    public static string GemBoxResultGuideDesc{ get; private set; }
    public static string StartBonusItemName{ get; private set; }

    public static string QuestCollectionEventDescription{ get; private set; }
    public static string BlockCollectionEventDescription{ get; private set; }
    public static string MinimonCollectionEventDescription{ get; private set; }

    public static string CrossPromotionRewardReceive{ get; private set; }

    public static string CosmosNotEnough{ get; private set; }

    public static string CandyBlockNotEnough{ get; private set; }
    public static string GiveEventFrame_Candy{ get; private set; }

    public static string CherryBlossomNotEnough{ get; private set; }
    public static string GiveEventFrame_Cherry{ get; private set; }


    /// <summary>
    /// Seven colour-named HyperBlock entries, one row each, with the colour and name order exactly
    /// as written in the identifier.
    /// </summary>
    public static string YellowSallyHyperBlock{ get; private set; }
    public static string BrownHyperBlock{ get; private set; }
    public static string GreenLeonardHyperBlock{ get; private set; }
    public static string PinkConyHyperBlock{ get; private set; }
    public static string WhiteMoonHyperBlock{ get; private set; }
    public static string RedMoonHyperBlock{ get; private set; }
    public static string BlueJessicaHyperBlock{ get; private set; }
    /// <summary>
    /// Matched with the spelling shown, "PoppedBlockBounsScore".
    /// </summary>
    public static string PoppedBlockBounsScore { get; private set; }

    public static string DoYouWannaUpgradeHyperBlock{ get; private set; }
    public static string HyperBlockIsUpgraded{ get; private set; }
    public static string HyperBlockUpgrade_NotEnoughBlockCookie{ get; private set; }

    public static string RaidEventRewardReceivedTitleWinner{ get; private set; }
    public static string RaidEventRewardReceivedTitleLoser{ get; private set; }
    public static string RaidEventRewardReceivedMsg{ get; private set; }

    /// <summary>
    /// Two more platform pairs, RaidEventInfoUrl and HyperBlockInfoUrl. Each member fills only from
    /// its own tag.
    /// </summary>
    public static string RaidEventInfoUrl_aos{ get; private set; }
    public static string RaidEventInfoUrl_ios{ get; private set; }


    public static string HyperBlockInfoUrl_aos{ get; private set; }
    public static string HyperBlockInfoUrl_ios{ get; private set; }



    /// <summary>
    /// The _Main and _Sub variants are separate properties, so each achievement message needs two
    /// rows.
    /// </summary>
    public static string RaidRedWhiteAchieveLevel_Main{ get; private set; }
    public static string RaidRedWhiteAchieveLevel_Sub{ get; private set; }

    public static string RaidRedWhiteAchieveMaxLevel_Main{ get; private set; }
    public static string RaidRedWhiteAchieveMaxLevel_Sub{ get; private set; }

    public static string RaidRedWhiteAchieveTeamWin_Main{ get; private set; }
    public static string RaidRedWhiteAchieveTeamWin_Sub{ get; private set; }

    public static string RaidRedWhiteFightForYourTeam{ get; private set; }
    public static string RaidRedTeam{ get; private set; }
    public static string RaidWhiteTeam{ get; private set; }

    public static string RaidEventRankingNotPlayed{ get; private set; }
    public static string RaidEventRankingTimeOver{ get; private set; }

    public static string RaidEventRankingReward{ get; private set; }
    public static string PopBlock{ get; private set; }
    public static string YouHaveMaxBlockCookie{ get; private set; }
    /// <summary>
    /// Stored as plain text like every other entry. Nothing in this class passes it to a formatting
    /// call.
    /// </summary>
    public static string TimeFormat{ get; private set; }
    
    /// <summary>
    /// The final group is filled the same way as the rest. A row whose tag equals one of these
    /// names writes the selected column, or english when that column is empty.
    /// </summary>
    public static string AirArmorRooting_Msg { get; private set; }
    public static string AirArmorRooting_Permit { get; private set; }
    public static string AirArmorRooting_Refuse { get; private set; }

    public static string AirArmorCheating_Msg { get; private set; }
    /// <summary>
    /// Last property in the class. A row tagged with any name not declared above reaches the
    /// warning branch in SetLanguage.
    /// </summary>
    public static string AirArmorCheating_Confirm { get; private set; }
}
