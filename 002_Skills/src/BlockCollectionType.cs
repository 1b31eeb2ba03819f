public enum BlockCollectionType
{
    BCT_TP_NONE                ,
    BCT_TP_CANDY               ,   // 컬렉션_캔디           
    BCT_TP_CHERRY              ,   // 컬렉션_체리블로썸     
    BCT_TP_COSMOS              ,   // 컬렉션_코스모스       
    BCT_TP_HALLOWEEN           ,   // 컬렉션_할로윈         
    BCT_TP_HARVEST             ,   // 컬렉션_수확           
    BCT_TP_NEWYEAR             ,   // 컬렉션_신년맞이       
    BCT_TP_LOVEHEART           ,   // 컬렉션_러브하트       
    BCT_TP_STEAMPUNK           ,   // 컬렉션_스팀펑크       
    BCT_TP_TRAVEL              ,   // 컬렉션_여행           
    BCT_TP_EARTH               ,   // 컬렉션_지구락         
    BCT_TP_CONCERT             ,   // 컬렉션_콘서트         
    BCT_TP_SPACE               ,   // 컬렉션_우주           
    BCT_TP_BIRTHDAY            ,   // 컬렉션_생일축하       
    BCT_TP_SNOWFIGHT           ,   // 컬렉션_눈싸움         
    BCT_TP_DOGYEAR             ,   // 컬렉션_개해           
    /// <summary>
    /// Equals the number of entries including BCT_TP_NONE (16), so arrays sized by it keep slot 0
    /// for NONE; new collections go just above it.
    /// </summary>
    BCT_TP_LAST                ,   // In Order To Use Enum As Index
};
