/*
 * Loads UI strings from a CSV into one LpUITextData per row and looks them up by ELpUITextGuid for
 * LPUIManager.language. InitializeUITextTable has to succeed before GetUIText returns table text;
 * until then GetUIText returns the enum name. GetLanguageIndex picks the slot, and its indexes
 * match the order in which the six language columns are copied into pUIText.
 */
using UnityEngine;
using System;

/// <summary>
/// Csv에 정리된 UI텍스트를 관리하는 테이블.
/// </summary>
public class LpUITextTable 
{
    #region Enum Define
    /// <summary>
    /// Column order of the CSV. The file must have exactly COUNT (8) columns; the VERSION column is
    /// counted but never read.
    /// </summary>
    private enum ELpUITextTableColumn
    {
        NONE    = -1,
        GUID,
        KR,
        JP,
        EN,
        TW,
        THAI,
        ESP,
        VERSION,
        COUNT   = 8,
    }
    #endregion
    
    private LpUITextData[]  m_kcUITextDataArray = null;

    #region Public Member Function
    public bool InitializeUITextTable(string strCsvFileName)
    {
        LpCSVLoader kcCsvLoader = new LpCSVLoader();
        bool bIsSuccess = kcCsvLoader.LoadCsvFile(strCsvFileName);
        if(false == bIsSuccess)
        {
            Debug.LogError(string.Format("Failed to load csvFile!!! {0}", strCsvFileName));
            return false;
        }

        int nColumnCount = kcCsvLoader.GetColumnCount();
        if((int)ELpUITextTableColumn.COUNT != nColumnCount)
        {
            Debug.LogError(string.Format("CsvFile({0} has invalid column Count!!! [Code{1} : Data{2}]", strCsvFileName, (int)ELpUITextTableColumn.COUNT, nColumnCount));
            return false;
        }

        int nTableRowCount = kcCsvLoader.GetRowCount();
        // The array is replaced only after the load and column checks pass, so a failed call
        // leaves any earlier table in place.
        m_kcUITextDataArray = new LpUITextData[nTableRowCount];
        for(int nTableRowIndex = 0; nTableRowIndex < nTableRowCount; nTableRowIndex++)
        {
            m_kcUITextDataArray[nTableRowIndex] = new LpUITextData();
            LpUITextData kcUITextData = m_kcUITextDataArray[nTableRowIndex];

            // A GUID string that is not an ELpUITextGuid name is logged as an error and stored as
            // NONE.
            kcUITextData.pUIUextGuid    =   LpUITextUtil.ParseUITextGuid(kcCsvLoader.GetDataString(nTableRowIndex, (int)ELpUITextTableColumn.GUID));
            // Slot order KR, JP, EN, TW, THAI, ESP must stay in step with GetLanguageIndex.
            kcUITextData.pUIText[0]  =   kcCsvLoader.GetDataString(nTableRowIndex, (int)ELpUITextTableColumn.KR);
            kcUITextData.pUIText[1]  =   kcCsvLoader.GetDataString(nTableRowIndex, (int)ELpUITextTableColumn.JP);
            kcUITextData.pUIText[2]  =   kcCsvLoader.GetDataString(nTableRowIndex, (int)ELpUITextTableColumn.EN);
            kcUITextData.pUIText[3]  =   kcCsvLoader.GetDataString(nTableRowIndex, (int)ELpUITextTableColumn.TW);           
            kcUITextData.pUIText[4] =   kcCsvLoader.GetDataString(nTableRowIndex, (int)ELpUITextTableColumn.THAI); 
            kcUITextData.pUIText[5] =   kcCsvLoader.GetDataString(nTableRowIndex, (int)ELpUITextTableColumn.ESP);
        }

        return true;
    }

    // eUITextGuid의 타입에 맞는 UI텍스트를 반환해준다.
    public string GetUIText(ELpUITextGuid eUITextGuid)
    {
        if(null == m_kcUITextDataArray)
        {
            // Before a successful load, the GUID's enum name is returned in place of text.
            return eUITextGuid.ToString();
        }

        string strReturnUIText = string.Empty;

        int nCount = m_kcUITextDataArray.Length;
        // Linear scan in which the first row with a matching GUID wins. If no row matches, the
        // result is an empty string.
        for(int nIndex = 0; nIndex < nCount; nIndex++)
        {
            LpUITextData kcUITextData = m_kcUITextDataArray[nIndex];
            if(kcUITextData.pUIUextGuid != eUITextGuid)
            {
                continue;
            }

            int nLanguageIndex = GetLanguageIndex();
            Debug.Log(string.Format("LpUITextTable::GetUIText() LanguageIndex : {0}", nLanguageIndex));
            strReturnUIText = kcUITextData.pUIText[nLanguageIndex];
            break;
        }

        return strReturnUIText;
    }
    #endregion

    #region Private Member Function
    public int GetLanguageIndex()
    {
        int nLanguageIndex = -1;
        SystemLanguage eLanguage = LPUIManager.language;

        // Maps the UI language to a pUIText slot; for example, Thai gives 4, which is the THAI
        // column. Chinese uses slot 3, the TW column. Every unlisted language falls back to slot
        // 2, English, so the result is always from 0 to 5.
        switch(eLanguage)
        {
            case SystemLanguage.Korean:             nLanguageIndex = 0;   break;
            case SystemLanguage.Japanese:           nLanguageIndex = 1;   break;
            case SystemLanguage.English:            nLanguageIndex = 2;   break;
            case SystemLanguage.Chinese:            nLanguageIndex = 3;   break;
            case SystemLanguage.Thai:               nLanguageIndex = 4;   break;
            case SystemLanguage.Spanish:            nLanguageIndex = 5;   break;
            default:                                nLanguageIndex = 2;   break;
        }

        return nLanguageIndex;
    }
    #endregion

    #region Accessor & Mutator Function
    #endregion
}
