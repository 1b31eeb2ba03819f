using System; 
using UnityEngine; 
using System.IO; 
using System.Text .RegularExpressions ;

/// <summary>
/// Reads comma-separated text tables, either into a string grid or row by row through the virtual
/// Parse, skipping the first line as a header.
/// </summary>
public class LpCSVLoader
{
	private int m_nCsvRowCount;
	private int m_nCsvColumnCount;
	private string[,] m_strCsvFileContentArray = null;
  private string[] m_strCarriageReturns = new string[] { "\r\n", "\n" };


	public LpCSVLoader()
	{
	}


	~LpCSVLoader()
	{
	}


  /// <summary>
  /// Row Count
  /// </summary>
	public int GetRowCount()
	{
		return m_nCsvRowCount;
	}

  /// <summary>
  /// Column Count
  /// </summary>
	public int GetColumnCount()
	{
		return m_nCsvColumnCount; 
	}

  /// <summary>
  /// Get Bool
  /// </summary>
  /// <param name="nRowPos"></param>
  /// <param name="nColumnPos"></param>
  /// <returns></returns>
	public bool GetDataBool(int nRowPos, int nColumnPos)
	{
    // Any integer other than 0 or 1 reads as true; text that is not an integer throws a
    // FormatException.
    string strTemp = m_strCsvFileContentArray[nRowPos, nColumnPos];  
    int nResult = Convert.ToInt32(strTemp);
    if (1 == nResult) 
    {
      return true;
    }
    else if (0 == nResult)
    {
      return false;
    }

    return true;
	}

  /// <summary>
  /// Get Int
  /// </summary>
  /// <param name="nRowPos"></param>
  /// <param name="nColumnPos"></param>
  /// <returns></returns>
  public int GetDataInt(int nRowPos, int nColumnPos)
  {
    string strTemp = m_strCsvFileContentArray[nRowPos, nColumnPos];  

    int nResult = Convert.ToInt32(strTemp);
    return nResult;
  }

  /// <summary>
  /// Get Float
  /// </summary>
  /// <param name="nRowPos"></param>
  /// <param name="nColumnPos"></param>
  /// <returns></returns>
  public float GetDataFloat(int nRowPos, int nColumnPos)
  {
    string strTemp = m_strCsvFileContentArray[nRowPos, nColumnPos];  
    float fResult = (float)Convert.ToDouble(strTemp);
    return fResult;
  }

  /// <summary>
  /// Get String
  /// </summary>
  /// <param name="nRowPos"></param>
  /// <param name="nColumnPos"></param>
  /// <returns></returns>
	public string GetDataString(int nRowPos, int nColumnPos)
	{
		return m_strCsvFileContentArray[nRowPos, nColumnPos];
	}
  
  /// <summary>
  /// CSV 문자열을 파싱하여 저장한다
  /// </summary>
  /// <param name="strTextData"></param> 
  /// <returns></returns>
  public bool ParseCsvString(string strTextData)
  {
    string[] strSpilter = new string[] { "\r\n", "\n" }; 
    string[] strLIne = null;
    // Empty lines are dropped, so the grid holds only the non-empty lines after the header.
    strLIne = strTextData.Split(strSpilter, StringSplitOptions.RemoveEmptyEntries);

    // The first line is a header; for example, 5 non-empty lines give 4 data rows.
    this.m_nCsvRowCount = strLIne.Length - 1;

    int i = 0;
    string strLine = strLIne[i];

    // Splits only on commas followed by an even number of quotes, so commas inside quoted fields
    // stay part of the field.
    string[] strFirstColumnSplits = Regex.Split(strLine, ",(?=(?:[^\"]*\"[^\"]*\")*[^\"]*$)");
    // The header's field count sets the grid width; a data row with more fields goes out of
    // bounds.
    this.m_nCsvColumnCount = strFirstColumnSplits.Length;
    this.m_strCsvFileContentArray = new string[this.m_nCsvRowCount, this.m_nCsvColumnCount];

    i = 1;
    strLine = strLIne[i];

    while (strLine != null)
    {
      string[] splits = Regex.Split(strLine, ",(?=(?:[^\"]*\"[^\"]*\")*[^\"]*$)");
      if (splits.Length == 0)
      {
        i++;
        strLine = strLIne[i];
        continue;
      }
      int j = 0;
      for (int len = splits.Length; j < len; ++j)
      {        
        // Quote characters become spaces and are then trimmed, so surrounding quotes disappear but
        // inner quotes become spaces.
        splits[j] = splits[j].Replace("\"", " ");
        splits[j] = splits[j].Trim();

        // Data rows start at line 1, so grid row 0 is line 1.
        int tempRow = i - 1;
        this.m_strCsvFileContentArray[tempRow, j] = splits[j];
      }

      i++;
      if (i >= strLIne.Length)
      {
        strLIne = null;
        return true;

      }
      else
      {
        strLine = strLIne[i];
      }
    }

    return true; 
  }

  /// <summary>
  /// Load CSV file at specified path.
  /// </summary>
  /// <param name="strFileName"></param>
  public bool LoadCsvFile(string strFileName)
  {
    TextAsset kTextFile = (TextAsset)LpAssetLoader.Load(strFileName);  
    if (null == kTextFile)
    {
      Debug.LogError("Not Exist CSV File Data : " + strFileName);
      return false;
    }

    bool bSuccessed = ParseCsvString(kTextFile.text);
    if (!bSuccessed)
    {
      Debug.LogError(string.Format("Failed to load CSV file : {0}", strFileName));
      return false;
    } 
    return true;
  }

  /// <summary>
  /// 외부 경로에서 TEXT 로딩 
  /// </summary>
  /// <param name="strFileName"></param>
  /// <returns></returns>
  public bool LoadCsvFileAtExternalPath(string strFileName)
  {
    TextAsset kTextFile = LpAssetLoader.LoadAssetAtPath<TextAsset>(strFileName);
    if (null == kTextFile)
    {
      Debug.LogError("Not Exist CSV File Data : " + strFileName);
      return false;
    }

    bool bSuccessed = ParseCsvString(kTextFile.text); 
    if (!bSuccessed)
    {
      Debug.LogError(string.Format("Failed to load CSV file : {0}", strFileName));
      return false;
    } 
    return true;
  }

  /// <summary>
  /// 로드가 완료되는 시점
  /// </summary> 
  public virtual void LoadCompleteEvent()
  {
  }

  /// <summary>
  /// 데이터를 파싱한다
  /// </summary>
  /// <param name="strDataList"></param>
  public virtual void Parse(string[] strDataList)
  {
  }

  /// <summary>
  /// CSV 파일을 로드 한다.
  /// </summary>
  /// <param name="strFileName">파일 이름, 확장자는 포함하지 않는다</param>
  /// <returns></returns> 
  public bool Load(string strFileName)
  {
    string[] strLineSpilter = new string[] { "\r\n", "\n" } ;
    string[] strLienDataList = null;
    TextAsset kData = (TextAsset)LpAssetLoader.Load(strFileName);
    if (null == kData)
    {
      Debug.LogError("Not Exist CSV File Data : " + strFileName);
      return false;
    }

    // Empty entries are kept here, so blank lines reach Parse as a single empty field.
    strLienDataList = kData.text.Split(strLineSpilter, StringSplitOptions.None);

    int nIndex = 1;
    // Line 0 is taken to be the header; a text with only one line throws IndexOutOfRangeException.
    string strLine = strLienDataList[nIndex];

    // \r\n으로만 문자열을 나누었기 때문에 잘 못된 데이터도 나오는군
    while (strLine != null)
    {
      // 쉼표 단위로 분리
      string[] splits = Regex.Split(strLine, ",(?=(?:[^\"]*\"[^\"]*\")*[^\"]*$)"); 
      
      // 구분된 데이터가 없으면 다음 줄로 내린다. 
      if (splits.Length == 0)
      {
        continue;
      }

      // 데이터를 추출
      for (int nColumn = 0, nDataLength = splits.Length; nColumn < nDataLength; ++nColumn)
      { 
        splits[nColumn] = splits[nColumn].Replace("\"", " ");
        splits[nColumn] = splits[nColumn].Trim(); 
      }

      // The last line is passed to Parse unless it is the empty text after a trailing line break.
      if (strLine.Length > 0 || nIndex + 1 < strLienDataList.Length)
      {
        Parse(splits);
      }

      nIndex++;
      if (nIndex >= strLienDataList.Length)
      {
        // 끝인데? 
        strLienDataList = null;
        kData = null;
        // Subclasses are notified only when every line has been read.
        LoadCompleteEvent();
        return true;
      }

      // 다음 줄을 읽어 드린다. 
      strLine = strLienDataList[nIndex];
    }

    return false;
  }

  /// <summary>
  ///  CSV 파일을 로드 한다.
  /// </summary>
  /// <param name="strFileName">파일 리스트</param>
  /// <returns></returns>
  public bool LoadExternalPath(string strFileName)
  {
    string[] strLienDataList = null;
    TextAsset kData = LpAssetLoader.LoadAssetAtPath<TextAsset>(strFileName);
    if (null == kData)
    {
      Debug.LogError("Not Exist CSV File Data : " + strFileName);
      return false;
    }

    // Lines end with CRLF or LF; fields are neither unquoted nor trimmed.
    strLienDataList = kData.text.Split(m_strCarriageReturns, StringSplitOptions.None);

    int i = 1;
    string line = strLienDataList[i];

    while (line != null)
    {
      string[] splits = line.Split(',');

      if (splits.Length == 0)
      {
        continue;
      }

      if (line.Length > 0 || i + 1 < strLienDataList.Length)
      {
        Parse(splits);
      }

      i++;
      if (i >= strLienDataList.Length)
      {
        strLienDataList = null;
        kData = null;
        LoadCompleteEvent();
        return true;
      }

      line = strLienDataList[i];
    }

    return false;
  }


  public bool LoadByString(string strData)
  {
    string strReadData = strData;
    string[] strFileDataList = null;

    if (null == strReadData)
    {
      Debug.LogError("Not Exist File Data : " + strData);
      return false;
    }

    // Lines end with CRLF or LF.
    strFileDataList = strReadData.Split(m_strCarriageReturns, StringSplitOptions.None);

    // 데이터를 읽는다.

    int i = 1;
    string line = strFileDataList[i];

    while (line != null)
    {
      string[] splits = line.Split(',');

      if (splits.Length == 0)
      {
        continue;
      }

      if (line.Length > 0 || i + 1 < strFileDataList.Length)
      {
        Parse(splits);
      }

      i++;
      if (i >= strFileDataList.Length)
      {
        strFileDataList = null;
        strReadData = null;
        // Unlike the other loaders, this one does not call LoadCompleteEvent.
        return true;
      }

      line = strFileDataList[i];
    }

    return false;
  }
}
