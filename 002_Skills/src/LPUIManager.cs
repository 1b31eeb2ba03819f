/*
 * Picks the UI language and loads the font text asset and material that go with it. The choice is
 * saved in PlayerPrefs as a three-letter code. On the first read with no saved code, that code is
 * set from the device language. The singleton accessor casts the base UIManager instance and, on
 * first access, loads the fonts for the current language into shared static fields.
 */
using System.Collections.Generic;
using UnityEngine;

public class LPUIManager : UIManager
{
    private const string GAME_LANGUAGE = "Language";

    public static Material _fontMaterial;

    [SerializeField]
    private SystemLanguage _language = SystemLanguage.Unknown;

    public static TextAsset _fontAsset = null;

    private static LPUIManager _instance;
    /// <summary>
    /// Reads the saved code on every call, and any code not listed below maps to English. For
    /// example, on a Korean device with nothing saved, "KOR" is stored and Korean is returned.
    /// </summary>
    public static SystemLanguage language
    {
        get
        {
            string temp = PlayerPrefs.GetString(GAME_LANGUAGE, string.Empty);
            if (string.IsNullOrEmpty(temp))
            {
                switch (Application.systemLanguage)
                {
                    case SystemLanguage.Japanese:
                        temp = "JPN";
                        break;
                    case SystemLanguage.Chinese:
                        temp = "TWN";
                        break;
                    case SystemLanguage.Thai:
                        temp = "TAI";
                        break;
                    case SystemLanguage.Spanish:
                        temp = "ESP";
                        break;
                    case SystemLanguage.Korean:
                        temp = "KOR";
                        break;
                    default:
                        temp = "ENG";
                        break;
                }
                // Once this is saved, a later change of device language does not change the result
                // until this key is overwritten.
                PlayerPrefs.SetString(GAME_LANGUAGE, temp);
            }
            SystemLanguage res = SystemLanguage.English;
            switch (temp)
            {
                case "JPN":
                    res = SystemLanguage.Japanese;
                    break;
                case "TWN":
                    res = SystemLanguage.Chinese;
                    break;
                case "TAI":
                    res = SystemLanguage.Thai;
                    break;
                case "ESP":
                    res = SystemLanguage.Spanish;
                    break;
                case "KOR":
                    res = SystemLanguage.Korean;
                    break;
                default:
                    res = SystemLanguage.English;
                    break;
            }

            // Copies the result into the serialized field. Going through instance here can trigger
            // font loading on first access.
            if (null != instance)
            {
                instance._language = res;
            }
            return res;
        }
    }

    private static Dictionary<string, int> ki;
    public static LPUIManager instance
    {
        get
        {
            if (_instance == null)
            {
                // _instance is assigned before InitFont runs, so the nested call to instance
                // inside the language getter sees a non-null value and returns without loading
                // fonts a second time.
                _instance = UIManager.instance as LPUIManager;
                InitFont(language);
            }

            return _instance;
        }
    }

    /// <summary>
    /// Maps a language to paths under Resources/Font, and any language outside the five listed gets
    /// the default pair. Spanish and the default share the same two paths. For some languages the
    /// material path differs from the text asset path. An output is null if the load finds nothing
    /// or the loaded object is not of the cast type.
    /// </summary>
    public static void GetFontResources(SystemLanguage lang, out TextAsset ta, out Material mtrl)
    {
        switch (lang)
        {
            case SystemLanguage.Japanese:
                ta = Resources.Load("Font/FOT-SeuratProN-B", typeof(TextAsset)) as TextAsset;
                mtrl = Resources.Load("Font/FOT-SeuratProN-B", typeof(Material)) as Material;
                break;
            case SystemLanguage.Chinese:
                ta = Resources.Load("Font/MYoungHK-Medium", typeof(TextAsset)) as TextAsset;
                mtrl = Resources.Load("Font/MYoungHK-Medium_0", typeof(Material)) as Material;
                break;
            case SystemLanguage.Thai:
                ta = Resources.Load("Font/Tahoma_thai", typeof(TextAsset)) as TextAsset;
                mtrl = Resources.Load("Font/Tahoma_thai", typeof(Material)) as Material;
                break;
            case SystemLanguage.Spanish:
                ta = Resources.Load("Font/rubrik-hd", typeof(TextAsset)) as TextAsset;
                mtrl = Resources.Load("Font/rubrik", typeof(Material)) as Material;
                break;
            case SystemLanguage.Korean:
                ta = Resources.Load("Font/Nanum", typeof(TextAsset)) as TextAsset;
                mtrl = Resources.Load("Font/Nanum", typeof(Material)) as Material;
                break;
            default:
                ta = Resources.Load("Font/rubrik-hd", typeof(TextAsset)) as TextAsset;
                mtrl = Resources.Load("Font/rubrik", typeof(Material)) as Material;
                break;
        }
    }

    /// <summary>
    /// Overwrites the shared static font fields for every caller. A missing asset is only logged,
    /// and the field is left null.
    /// </summary>
    public static void InitFont(SystemLanguage lang)
    {
        GetFontResources(lang, out _fontAsset, out _fontMaterial);
        if (_fontAsset == null)
        {
            Debug.LogError("fnt is null");
        }

        if (_fontMaterial == null)
        {
            Debug.LogError("mat is null");
        }
    }
}
