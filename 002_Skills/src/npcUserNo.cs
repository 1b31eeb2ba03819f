public enum npcUserNo
{
    /// <summary>
    /// The reserved computer-run range runs from MIN to MAX; NPC_USERNO_BROWN at 20121118 also sits
    /// inside it.
    /// </summary>
    NPC_USERNO_MIN = 10000000,
    NPC_USERNO_BROWN2 = 10000001,		//!< 브라운
    NPC_USERNO_CONY = 10000002,         // 코니
    NPC_USERNO_JAMES = 10000003,		//!< 제임스
    NPC_USERNO_SELLY = 10000004,        // 실리
    NPC_USERNO_BUJANG = 10000005,
    NPC_USERNO_BROWN = 20121118,		//!< 브라운이 태어난 날
    NPC_USERNO_MAX = 30000000,
};
