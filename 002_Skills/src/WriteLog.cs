/*
 * Appends timestamped log, warning and error lines to an hourly file in a platform-dependent
 * folder. Log, LogWarning and LogError build a line from the print time, a level prefix and the
 * argument, then hand it to writeStringToFile. That method opens the shared static streams when
 * needed, writes one line and closes them through OnDestroy. Start only sets defaults and opens
 * the streams when none are open.
 */
using System;
using System.IO;
using UnityEngine;


public class WriteLog
{
  public static FileStream _file;
  public static StreamWriter _sw;

  private static int _level = 3;
  private static bool _time = true;
  private static string _strLog = "log : ";
  private static string _strWarning = "warning : ";
	private static string _strError = "error : ";

  public static void Start()
  {
    Level = 3;
    PrintTime = true;

    if (_file==null)
    {
      string path = pathForDocumentsFile(GetFileName());

      _file = new FileStream(path, FileMode.Append, FileAccess.Write);
      _sw = new StreamWriter(_file);
    }
  }

  public static void OnDestroy()
  {
    if (_sw!=null)
    {
      // The writer is closed first so its buffered text is flushed into the stream before the
      // stream closes.
      _sw.Close();
      _sw = null;
    }
    if (_file!=null)
    {
      _file.Close();
      _file = null;
    }
  }

  public static int Level
  {

    get { return _level; }

    set
    {
      _level = value;
      // Only 0 and 3 change the prefixes: 0 blanks all three and 3 restores them, while 1, 2 and
      // other values keep the prefixes last set.
      switch (_level)
      {
      case 0:
        _strLog = String.Empty;
        _strWarning = String.Empty;
        _strError = String.Empty;
        break;

      case 1:
        break;

      case 2:
        break;

      case 3:
        _strLog = "log : ";
        _strWarning = "warning : ";
        _strError = "error : ";
        break;

      default:
        break;
      }
    }
  }

  public static bool PrintTime
  {

    get { return _time; }

    set { _time = value; }
  }

  /**
   * return print time from device time.
   */
  public static string GetPrintTime()
  {
    if (PrintTime)
    {
      return DateTime.Now.ToString("HH:mm:ss") + " : ";
    }
    else
    {
      return String.Empty;
    }
  }

  public static string GetFileName()
  {
    // One file per hour, e.g. 14:05 on 3 March 2024 gives "dravaria_2024030314.log".
    return "dravaria_" + DateTime.Now.ToString("yyyyMMddHH") + ".log";
  }

  /// <summary>
  /// Log 쓰기
  /// </summary>
 
  public static void writeStringToFile(object str)
  {
    // Each write reopens the current hour's file in append mode and closes it afterwards, so every
    // line reaches disk at once and a line written after the hour turns goes to the new file.
    if (_file==null)
    {
      _file = new FileStream(pathForDocumentsFile(GetFileName()), FileMode.Append, FileAccess.Write);
      _sw = new StreamWriter(_file);
    }

    if (_sw!=null)
    {
      _sw.WriteLine(str);
    }

    OnDestroy();
  }

  public static string pathForDocumentsFile(string filename)
  {
    if (Application.platform == RuntimePlatform.IPhonePlayer)
    {
      // Drops the last five characters of the data path, then cuts at the last '/' to climb one
      // more directory before adding Documents.
      string path = Application.dataPath.Substring(0, Application.dataPath.Length - 5);
      path = path.Substring(0, path.LastIndexOf('/'));
      return Path.Combine(Path.Combine(path, "Documents"), filename);
    }
    else if (Application.platform == RuntimePlatform.Android)
    {
      string path = Application.persistentDataPath;
      // Uses the parent folder of the persistent data path.
      path = path.Substring(0, path.LastIndexOf('/'));
      return Path.Combine(path, filename);
    }
    else
    {
      // Windows play 에서 사용
      string path = Application.dataPath;
      // Uses the parent folder of the data path.
      path = path.Substring(0, path.LastIndexOf('/'));
      return Path.Combine(path, filename);
    }
  }

  public static void Log(object arg)
  {
    // With the default settings, an argument of "ready" at 14:05:09 is written as "14:05:09 : log
    // : ready".
    writeStringToFile(GetPrintTime() + _strLog + arg);
  }

  public static void LogWarning(object arg)
  {
    writeStringToFile(GetPrintTime() + _strWarning + arg);
  }

  public static void LogError(object arg)
  {
    writeStringToFile(GetPrintTime() + _strError + arg);
  }
};
