/// <summary>
/// 각 기획 UI텍스트 정보.
/// </summary>
public class LpUITextData 
{
    #region Public Member Variable
    /// <summary>
    /// Six slots, one per language, filled by LpUITextTable in the order KR, JP, EN, TW, THAI, ESP.
    /// </summary>
    public string[] pUIText;
    #endregion

    #region Constructor
    public LpUITextData()
    {
        pUIUextGuid = ELpUITextGuid.NONE;
        pUIText     = new string[6];
    }
    #endregion

    #region Destructor
    ~LpUITextData()
    {
    }
    #endregion

    #region Accessor & Mutator Function
    /// <summary>
    /// Stays NONE until the table assigns a parsed GUID.
    /// </summary>
    public ELpUITextGuid pUIUextGuid { get; set; }
    #endregion
}
