using System.Xml.Serialization;

public enum ELpUITextGuid
{
    /// <summary>
    /// NONE is -1 so it never collides with a real key, and pinning the first key to 0 makes COUNT
    /// equal the number of real keys.
    /// </summary>
    NONE = -1,
    /// <summary>
    /// Every later value is implicit and positional, so inserting, removing or reordering an entry
    /// renumbers all keys after it; new keys go just before COUNT.
    /// </summary>
    IMAGE_SAMBA_TITLE = 0,
    TEXT_SAMBA_DESC,
    IMAGE_SAMBA_QUEST_TITLE_01,
    IMAGE_SAMBA_QUEST_TITLE_02,
    IMAGE_SAMBA_QUEST_TITLE_03,
    IMAGE_SAMBA_QUEST_TITLE_04,
    IMAGE_SAMBA_QUEST_TITLE_05,
    IMAGE_SAMBA_QUEST_TITLE_06,
    IMAGE_SAMBA_QUEST_TITLE_07,
    IMAGE_SAMBA_QUEST_TITLE_08,
    IMAGE_SAMBA_REWARD_POPUP_TITLE,
    IMAGE_BINGOQUEST_POPUP_TITLE,
    TEXT_BINGOQUEST_POPUP_DESC_01,
    TEXT_BINGOQUEST_DESC_01,
    TEXT_BINGOQUEST_QUEST_DESC_01,
    TEXT_BINGOQUEST_POPUP_DESC_02,
    TEXT_BINGOQUEST_POPUP_DESC_03,
    TEXT_BINGOQUEST_POPUP_DESC_04,
    TEXT_BINGOQUEST_POPUP_DESC_05,
    TEXT_BINGOQUEST_POPUP_DESC_06,
    TEXT_BINGOQUEST_POPUP_DESC_07,
    IMAGE_BINGOQUEST_OPEN,
    TEXT_BINGOQUEST_QUEST_DESC_02,
    TEXT_BINGOQUEST_POPUP_DESC_08,
    TEXT_WELCOME_34,
    IMAGE_COSMOS_TITLE,
    TEXT_COSMOS_DESC_01,
    TEXT_COSMOS_POPUP_01,
    TEXT_COSMOS_POPUP_02,
    TEXT_COSMOS_POPUP_03,
    TEXT_COSMOS_POPUP_04,
    TEXT_COSMOS_POPUP_05,
    TEXT_COSMOS_DESC_02,
    IMAGE_HALLOWEEN_TITLE,
    TEXT_HALLOWEEN_DESC_01,
    TEXT_HALLOWEEN_POPUP_01,
    IMAGE_CANDYTOWER_TITLE,
    TEXT_CANDYTOWER_DESC_COMPLETE,
    TEXT_FRAME_POPUP_040,           // 프레임 해금 팝업:캔디타워 완주 보상 받으면서
    TEXT_FRAME_POPUP_067,           // 프레임 해금 팝업:수확 시즌 보상 받으면서
    TEXT_FRAME_POPUP_071,           // 프레임 해금 팝업:신년 시즌 보상 받으면서
    TEXT_FRAME_POPUP_087,           // 프레임 해금 팝업:스팀펑크 시즌 보상 받으면서
    TEXT_FRAME_POPUP_096,           // 프레임 해금 팝업:지구락 시즌 보상 받으면서
    /// <summary>
    /// The number in a key's name is not its value: IMAGE_FRAME_096 is 43 and IMAGE_FRAME_040 is
    /// 44.
    /// </summary>
    IMAGE_FRAME_096,                // 제목:지구락 프레임 획득
    IMAGE_FRAME_040,                // 제목:캔디타워 프레임 획득
    TEXT_CANDYTOWER_DESC_CHALLENGE,
    IMAGE_HARVEST_TITLE,
    TEXT_HARVEST_DESC_01,
    TEXT_HARVEST_POPUP_01,
    IMAGE_NEWYEAR_TITLE,
    TEXT_NEWYEAR_DESC_01,
    TEXT_NEWYEAR_POPUP_01,
    IMAGE_LOVEHEART_TITLE,
    TEXT_LOVEHEART_DESC_01,
    TEXT_LOVEHEART_POPUP_01,
    AIRARMOR_ROOTING_MSG,   // 기기 변조 의심 시 게임 종료 안내
    AIRARMOR_ROOTING_PERMIT, // OS 변조 기기 이용허가 신청 안내
    AIRARMOR_ROOTING_REFUSE, // 이용허가 신청 불가 안내
    AIRAMOR_CHEATING_MSG,// 비정상 접근이 의심되어 게임을 종료 합니다. 확인을 눌러주세요.
    AIRAMOR_CONFIRM,// 확인
    IMAGE_STEAMPUNK_TITLE,
    TEXT_STEAMPUNK_DESC_01,
    TEXT_STEAMPUNK_POPUP_01,
    IMAGE_TRAVEL_TITLE,
    TEXT_TRAVEL_DESC_01,
    TEXT_TRAVEL_POPUP_01,
    IMAGE_ENVIRONMENT_TITLE,
    TEXT_ENVIRONMENT_DESC_01,
    TEXT_ENVIRONMENT_POPUP_01,
    IMAGE_CONCERT_TITLE,
    TEXT_CONCERT_DESC_01,
    TEXT_CONCERT_POPUP_01,
    IMAGE_SPACE_TITLE,
    TEXT_SPACE_DESC_01,
    TEXT_SPACE_POPUP_01,
    IMAGE_5BIRTHDAY_TITLE,
    TEXT_5BIRTHDAY_DESC_01,
    TEXT_5BIRTHDAY_POPUP_01,
    IMAGE_SNOWFIGHT_TITLE,
    TEXT_SNOWFIGHT_DESC_01,
    TEXT_SNOWFIGHT_POPUP_01,
    IMAGE_2018DOG_TITLE,
    TEXT_2018DOG_DESC_01,
    TEXT_2018DOG_POPUP_01,
    IMAGE_2018SAKURA_TITLE,
    TEXT_2018SAKURA_DESC_01,
    TEXT_2018SAKURA_POPUP_01,
    Minimon_Rateinfo_Subtitle,                  // 획득가능 미니몬 ( 제목 )
    Minimon_Rateinfo_Description,               // 설명
    MinimonFusion_Rateinfo_Subtitle,            // 착용 미니몬 추가 ( 제목 )
    TreasureChest_Rateinfo_Subtitle,            // 보물상자 ( 제목 )
    TreasureChest_Rateinfo_Description,         // 설명
    Minimon_Gacha_PlatinumBt,                   // 미니몬 플래티늄 뽑기
    /// <summary>
    /// With 93 real keys, COUNT is 93 and is itself not a valid key.
    /// </summary>
    COUNT,
}
