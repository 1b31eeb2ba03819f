using System;
using UnityEngine;

/// <summary>
/// LpAssetLoader 는 AssetBundle의 관리와 일반 Resources사용을 추상화 API 입니다.
/// 
/// </summary>
public class LpAssetLoader {

    /// <summary>
	/// constructor
	/// </summary>
    public LpAssetLoader() {}

    /// <summary>
    /// Shared by every caller; while it is null, the loads skip bundles and go straight to
    /// Resources, and the direct-bundle calls log an error and return null.
    /// </summary>
    static LpAssetManager m_kcAssetManager = null;

    /// <summary>
    /// 사용할 AssetManager를 설정합니다. null은 무시됩니다.
    /// </summary>
    /// <param name="kcAssetManager"></param>
    public static void SetAssetManager(LpAssetManager kcAssetManager) {
        // Ignoring null means the manager, once set, cannot be cleared through this method.
        if (kcAssetManager != null) {
            m_kcAssetManager = kcAssetManager;
        }
    }

    /// <summary>
    /// Resources.Load와 같으나 Linear Search 형태이니 유의하여 사용하세요
    /// </summary>
    /// <param name="strFilePath"></param>
    /// <returns></returns>
    public static UnityEngine.Object Load(string strFilePath) {
        // An empty path returns null before either source is tried; a null path throws here
        // instead.
        if (strFilePath.Length <= 0) {
            return null;
        }

        UnityEngine.Object _kObject = null;
        if (m_kcAssetManager != null) {
            // Bundles are searched by bare file name only, so "UI/Icon" and "FX/Icon" both look up
            // "Icon" and can return the same bundle object.
            string strFileName = System.IO.Path.GetFileName(strFilePath);
            _kObject = m_kcAssetManager.FindObjectRecursiveAssetBundleDic(strFileName);
        }

        // Resources gets the full path, so the two sources are keyed differently: the bundle by
        // file name, Resources by path relative to a Resources folder.
        if (null == _kObject) {
            _kObject = UnityEngine.Resources.Load(strFilePath);
        }

        return _kObject;
    }
    /// <summary>
    /// Resources.Load와 같음, Linear Search이며 Resources.Load실행후 타입이 일치하지 않아도 리턴됨에 유의
    /// </summary>
    /// <param name="strFilePath"></param>
    /// <param name="kType"></param>
    /// <returns></returns>
    public static UnityEngine.Object Load(string strFilePath, System.Type kType) {
        UnityEngine.Object _kObject = null;
        if (m_kcAssetManager != null) {
            string strFileName = System.IO.Path.GetFileName(strFilePath);
            _kObject = m_kcAssetManager.FindObjectRecursiveAssetBundleDic(strFileName, kType);
        }
        if(null == _kObject) {
            // The Resources fallback returns whatever matches the path and type; if nothing
            // matches, the result is null.
            _kObject = UnityEngine.Resources.Load(strFilePath, kType);
        }
        return _kObject;
    }

    /// <summary>
    /// Resources.Load<T>와 같으나 Linear Search이며 Resources.Load실행후 찾지 못하면 null 리턴됨에 유의
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="strFilePath"></param>
    /// <returns></returns>
    public static T Load<T>(string strFilePath) where T : UnityEngine.Object {
        T _kT = null;

        if (m_kcAssetManager != null) {
            // As in the other single-item loads, only the file name is passed to the bundle search.
            string strFileName = System.IO.Path.GetFileName(strFilePath);
            UnityEngine.Object _kObject = m_kcAssetManager.FindObjectRecursiveAssetBundleDic(strFileName);
            // If the bundle search finds an object of another type, the result is null and the
            // load falls back to Resources.
            _kT = _kObject as T;
        }

        if (null == _kT) {
            _kT = UnityEngine.Resources.Load<T>(strFilePath);
        }

        return _kT;
    }

    //  LoadAll
    /// <summary>
    /// Resources.LoadAll과 같으나 Linear Search 형태이니 유의.. Resources의 Directory내의 모든 에셋을 가져올 경우 유리
    /// </summary>
    /// <param name="strFilePath"></param>
    /// <returns></returns>
    public static UnityEngine.Object[] LoadAll(string strFilePath) {
        UnityEngine.Object[] _kObjects = null;
        if (m_kcAssetManager != null) {
            string strFileName = System.IO.Path.GetFileName(strFilePath);
            _kObjects = m_kcAssetManager.FindObjectsAssetBundle(strFileName);
        }

        // Only a null result falls back to Resources; an empty array counts as found.
        if (_kObjects == null) {
            _kObjects = UnityEngine.Resources.LoadAll(strFilePath);
        }

        return _kObjects;
    }

    /// <summary>
    /// Resourcesk.LoadAll과 같음, Linear Search, Bundle에서 검색 된 뒤 Resources에서 검색됨에 유의
    /// </summary>
    /// <param name="strFilePath"></param>
    /// <param name="kType"></param>
    /// <returns></returns>
    public static UnityEngine.Object[] LoadAll(string strFilePath, System.Type kType) {
        UnityEngine.Object[] _kObjects = null;
        if (m_kcAssetManager != null) {
            string strFileName = System.IO.Path.GetFileName(strFilePath);
            _kObjects = m_kcAssetManager.FindObjectsAssetBundle(strFileName, kType);
        }

        if (_kObjects == null) {
            _kObjects = UnityEngine.Resources.LoadAll(strFilePath, kType);
        }

        return _kObjects;
    }
    /// <summary>
    /// Resources.LoadAll<T>와 같음, Linear Search, Bundle에서 검색 된 뒤 Resources에서 검색됨에 유의
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="strFilePath"></param>
    /// <returns></returns>
    public static T[] LoadAll<T>(string strFilePath) where T : UnityEngine.Object {
        T[] _kT = null;
        if (m_kcAssetManager != null) {
            string strFileName = System.IO.Path.GetFileName(strFilePath);
            UnityEngine.Object[] _kObjects = m_kcAssetManager.FindObjectsAssetBundle(strFileName, typeof(T));
            if (_kObjects != null) {
                int nNum = _kObjects.Length;
                _kT = new T[nNum];
                for (int i = 0; i < nNum; i++) {
                    // The bundle search was asked for typeof(T), so each element is expected to
                    // cast; a mismatched element throws InvalidCastException.
                    _kT[i] = (T)_kObjects[i];
                }
            }
        }

        // Fallback happens only when the bundle search returned null; an empty array from the
        // bundle is returned as is and Resources is never searched.
        if (_kT == null) {
            _kT = UnityEngine.Resources.LoadAll<T>(strFilePath);
        }
        return _kT;

    }

    /// <summary>
    /// 에디터에서만 사용가능, 실제 Resources older에서 이름을 /를 기준으로 열거형으로 나열한 이름의 경로를 말함
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="strFilePath"></param>
    /// <returns></returns>
    public static T LoadAssetAtPath<T>(string strFilePath) where T : UnityEngine.Object {
        // Resources.LoadAssetAtPath takes a project-relative asset path, not a Resources-relative
        // one, and loads nothing in player builds.
        T _kT = UnityEngine.Resources.LoadAssetAtPath<T>(strFilePath);

        return _kT;
    }
    /// <summary>
    /// 에디터에서만 사용가능, 실제 Resources 로ㄷ더에서 이름을 /를 기준으로 열거형으로 나열한 이름의 경로를 말함
    /// </summary>
    /// <param name="strFilePath"></param>
    /// <param name="kType"></param>
    /// <returns></returns>
    public static UnityEngine.Object LoadAssetAtPath(string strFilePath, System.Type kType) {
        UnityEngine.Object _kObject = UnityEngine.Resources.LoadAssetAtPath(strFilePath, kType);
        return _kObject;
    }

    /// <summary>
    /// AssetBundle에서 직접 로드
    /// </summary>
    /// <param name="strBundleName"></param>
    /// <param name="strObjectName"></param>
    /// <returns></returns>
    public static UnityEngine.Object LoadFromAssetBundle(string strBundleName, string strObjectName) {

        if (m_kcAssetManager == null) {
            Debug.LogError("LPAssetLoader::LoadFromAssetBundle() - AssetManager is null!!!");
            return null;
        }

        // Null names throw on Length before this check can log; only empty strings reach the error
        // message.
        if (strBundleName.Length <= 0 || strObjectName.Length <= 0) {
            Debug.LogError(string.Format("LPAssetLoader::LoadFromAssetBundle() - Bundle Name : {0}, Object Name : {1}", strBundleName, strObjectName));
            return null;
        }

        UnityEngine.Object _kObject = m_kcAssetManager.GetObjectFromAssetBundleDirect(strBundleName, strObjectName);

        return _kObject;
    }
    /// <summary>
    /// AssetBundle에서 직접 로드
    /// </summary>
    /// <param name="strBundleName"></param>
    /// <param name="strObjectName"></param>
    /// <param name="kClassType"></param>
    /// <returns></returns>
    public static UnityEngine.Object LoadFromAssetBundle(string strBundleName, string strObjectName, System.Type kClassType) {
        if (m_kcAssetManager == null) {
            Debug.LogError("LPAssetLoader::LoadFromAssetBundle() - AssetManger is null!!!");
            return null;
        }

        if (strBundleName.Length <= 0 || strObjectName.Length <= 0) {
            Debug.LogError(string.Format("LPAssetLoader::LoadFromAssetBundle() - Bundle Name : {0}, Object Name : {1}", strBundleName, strObjectName));
            return null;
        }

        UnityEngine.Object _kObject = m_kcAssetManager.GetObjectFromAssetBundleDirect(strBundleName, strObjectName, kClassType);

        return _kObject;
    }
    
    /// <summary>
    /// ResourcesLoad
    /// </summary>
    /// <param name="strPath"></param>
    /// <returns></returns>
    public static UnityEngine.Object LoadFromResources(string strPath) {
        UnityEngine.Object _kObject = UnityEngine.Resources.Load(strPath);

        return _kObject;
    }

    /// <summary>
    /// Resources.Load
    /// </summary>
    /// <param name="strPath"></param>
    /// <param name="kClassType"></param>
    /// <returns></returns>
    public static UnityEngine.Object LoadFromResources(string strPath, System.Type kClassType) {
        UnityEngine.Object _kObject = UnityEngine.Resources.Load(strPath, kClassType);

        return _kObject;
    }
        
    //  multiple
    /// <summary>
    /// Get All Resources.LoadAll<T>
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="strPath"></param>
    /// <returns></returns>
    public static T[] LoadAllFromResources<T>(string strPath) where T : UnityEngine.Object {
        T[] _kT = UnityEngine.Resources.LoadAll<T>(strPath);

        return _kT;
    }
    
    /// <summary>
    /// Get AllFrom Bundle
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="strAssetName"></param>
    /// <returns></returns>
    public static T[] LoadAllFromAssetBundle<T>(string strAssetName) where T : UnityEngine.Object {
        T[] kcReturnObject = null;
        if (m_kcAssetManager != null) {
            UnityEngine.AssetBundle kcAsset = m_kcAssetManager.GetAssetBundle(strAssetName);
            // kcAsset is dereferenced without a check, so a bundle name that GetAssetBundle does
            // not resolve to a bundle makes this throw rather than return null.
            UnityEngine.Object[] kcObjectArray = kcAsset.LoadAll(typeof(T));
            if (kcObjectArray != null) {
                int nArrayCount = kcObjectArray.Length;
                kcReturnObject = new T[nArrayCount];
                for (int i = 0; i < nArrayCount; ++i) {
                    // Only objects of type T are loaded from the bundle, so each one casts to T.
                    kcReturnObject[i] = (T)kcObjectArray[i];
                }
            }
        }
        return kcReturnObject;
    }
    //  async
    /// <summary>
    /// Async LoadFromAssetBundle
    /// </summary>
    /// <param name="strBundleName"></param>
    /// <param name="strObjectName"></param>
    /// <param name="kType"></param>
    /// <returns></returns>
    public static UnityEngine.AsyncOperation LoadAsyncFromAssetBundle(string strBundleName, string strObjectName, System.Type kType) {
        if (m_kcAssetManager == null) {
            Debug.LogError("LPAssetLoader::LoadAsyncFromAssetBundle() - AssetManger is null!!!");
            return null;
        }

        if (strBundleName.Length <= 0 || strObjectName.Length <= 0) {
            Debug.LogError(string.Format("LPAssetLoader::LoadAsyncFromAssetBundle() - Bundle Name : {0}, Object Name : {1}", strBundleName, strObjectName));
            return null;
        }

        UnityEngine.AssetBundle _kAssetBundle = m_kcAssetManager.GetAssetBundle(strBundleName);
        // _kAssetBundle is used without a null check, so an unknown bundle name throws here
        // instead of returning null.
        UnityEngine.AsyncOperation _kAsyncOperation = _kAssetBundle.LoadAsync(strObjectName, kType);

        return _kAsyncOperation;
    }

    /// <summary>
    /// Async LoadFromResources
    /// </summary>
    /// <param name="strFilePath"></param>
    /// <param name="kType"></param>
    /// <returns></returns>
    public static UnityEngine.AsyncOperation LoadAsyncFromResources(string strFilePath, System.Type kType) {
        UnityEngine.AsyncOperation kAsyncOperation = UnityEngine.Resources.LoadAsync(strFilePath, kType);

        return kAsyncOperation;
    }

    /// <summary>
    /// Resources.LoadAsync과 같음 Search, Bundle에서 검색 된 뒤 Resources에서 검색됨에 유의
    /// </summary>
    /// <param name="strFilePath"></param>
    /// <param name="kType"></param>
    /// <returns></returns>
    public static UnityEngine.AsyncOperation LoadAsync(string strFilePath, System.Type kType) {
        UnityEngine.AsyncOperation _kAsync = null;
        if(m_kcAssetManager != null) {
            string _strFileName = System.IO.Path.GetFileName(strFilePath);
            // A null operation from the bundle side means not found there, and the request goes to
            // Resources.LoadAsync with the full path.
            _kAsync = m_kcAssetManager.FindObjectRecursiveAssetBundleDicOnAsync(_strFileName, kType);
        }

        if(_kAsync == null) {
            _kAsync = UnityEngine.Resources.LoadAsync(strFilePath, kType);
        }

        return _kAsync;
    }


}
