/*
 * Routes logging through three swappable delegates, so calls to Log, LogWarning and LogError reach
 * Unity's Debug methods or a no-op depending on Level. Setting Level reassigns all three together.
 * Higher levels enable more output, from 0 (nothing) to 3 (everything).
 */
using UnityEngine;

public class Logger {
	public delegate void Output (object arg);

	private const int LEVEL_NONE = 0;
	private const int LEVEL_ERROR = 1;
	private const int LEVEL_WARNING = 2;
	private const int LEVEL_INFO = 3;

	private static int _level = LEVEL_INFO;

	public static Output Log = new Output(UnityEngine.Debug.Log);
	public static Output LogWarning = new Output(UnityEngine.Debug.LogWarning);
	public static Output LogError = new Output(UnityEngine.Debug.LogError);

	static Logger()
	{
		// Assigning through the setter makes the delegates match the starting level.
		Level = LEVEL_INFO;
	}
	
	public static int Level
	{
		get { return _level; }
		// A value outside 0 to 3 is still stored in _level but leaves the delegates unchanged and
		// only reports an error.
		set {
			_level = value;

			switch (_level) {
				// 全て非表示
				case LEVEL_NONE:
					Log = new Output(DoNothing);
					LogWarning = new Output(DoNothing);
					LogError = new Output(DoNothing);
					break;

				// エラーのみ表示
				case LEVEL_ERROR:
					Log = new Output(DoNothing);
					LogWarning = new Output(DoNothing);
					LogError = new Output(UnityEngine.Debug.LogError);
					break;

				// エラーと警告を表示
				case LEVEL_WARNING:
					Log = new Output(DoNothing);
					LogWarning = new Output(UnityEngine.Debug.LogWarning);
					LogError = new Output(UnityEngine.Debug.LogError);
					break;

				// 全て表示
				case LEVEL_INFO:
					Log = new Output(UnityEngine.Debug.Log);
					LogWarning = new Output(UnityEngine.Debug.LogWarning);
					LogError = new Output(UnityEngine.Debug.LogError);
					break;
				
				default:
					UnityEngine.Debug.LogError("undefined Log level.");
					break;
			}
		}
	}

	public static bool WriteLogFile
	{
		get { return _writeLogFile; }
	}

	static bool _writeLogFile = false;

	/// <summary>
	/// Target for disabled channels; it discards the argument so callers need no level checks of
	/// their own.
	/// </summary>
	static void DoNothing (object arg)
	{
	
	}
}
