using System;

[Flags]
public enum Equipment : int
{
    None        = 0,

    /// <summary>
    /// Hyper, Minimon and Mission are byte-wide group masks, not items; (value &amp; Minimon) != 0
    /// means some item in bits 8–15 is set.
    /// </summary>
    Hyper       = 0x000000FF,
    Hyper1      = 1 << 0,
    Hyper2      = 1 << 1,
    Hyper3      = 1 << 2,
    FeverHyper  = 1 << 3,

    Minimon     = 0x0000FF00,
    StopWatch   = 1 << 8,
    Refresh     = 1 << 9,
    Mission     = 0x00FF0000,

    Multiplier = 1 << 16,       // 유리구슬 배수 배터리
    ColorSplash = 1 << 17,      // 컬러 배치 강화 배터리
    TimePlus = 1 << 18,       // 추가 시간 획득 배터리
    Treasure = 1 << 19,       // 보물 상자 획득 배터리
    XmasBell = 1 << 20,       // 크리스마스 벨
    EventBlock = 1 << 21,       // 이벤트 블록 확률 증가
    LeagueTicket = 1 << 22,       // 리그 출전권
}
