/*
 * Returns fixed asset bundle names for frames, minimons and audio. string.Format with no
 * placeholders returns the text unchanged.
 */
using UnityEngine;

public class LpRegularPath   
{
    #region Public Member Function
    public static string GetFrameBundle()
    {
        string sFrameBundlePath = string.Format("AssetData_Android_Frame");
        return sFrameBundlePath;
    }

    public static string GetMinimonBundle()
    {
        string sCharBundlePath = string.Format("AssetData_Android_Minimon");
        return sCharBundlePath;
    }

    public static string GetAudioBundle()
    {
        string sAudioBundlePath = string.Format("AssetData_Android_Audio");
        return sAudioBundlePath;
    }
    #endregion
}
