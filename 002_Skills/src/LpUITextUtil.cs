using UnityEngine;
using System;

/// <summary>
/// UIText 정보 관련 Util Class. (해당 Class는 이미 기획str을 TextData에 따로 관리하고 있기 때문에 사용 자제 : 250117)
/// </summary>
public class LpUITextUtil  
{
    #region Public Member Function
    /// <summary>
    /// Returns NONE and logs an error for an undefined name. The match is case-sensitive, and
    /// numeric strings are not accepted by IsDefined.
    /// </summary>
    public static ELpUITextGuid ParseUITextGuid(string strUITextGuid)
    {
        ELpUITextGuid eUITextGuid = ELpUITextGuid.NONE;

        if(false == Enum.IsDefined(typeof(ELpUITextGuid), strUITextGuid))
        {
            string strErrorMsg = string.Format("Not Find TextData Check Guid : {0}!", strUITextGuid);
            Debug.LogError(string.Format("LpUITextUtil::ParseUITextGuid() | {0}", strErrorMsg));
            return ELpUITextGuid.NONE;
        }

        eUITextGuid = (ELpUITextGuid)Enum.Parse(typeof(ELpUITextGuid), strUITextGuid);

        return eUITextGuid;
    }
    #endregion

    #region Private Member Function
    #endregion

    #region Accessor & Mutator Function
    #endregion
}
