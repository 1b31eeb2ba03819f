using UnityEngine;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Keeps loaded asset bundles by name so objects can be looked up, loaded or copied from them, and
/// the bundles unloaded together.
/// </summary>
public class LpAssetManager
{
	/// <summary>
  /// 어셋번들 객체 리스트  
  /// </summary>
	private Dictionary<string, AssetBundle> m_kAssetBundleDic;

	public LpAssetManager()
	{
    m_kAssetBundleDic = new Dictionary<string, AssetBundle>();
	}

  /// <summary>
  /// 어셋번들 추가
  /// </summary>
  /// <param name="strName">어셋 번들 명</param>
  /// <param name="kAssetBundle">어셋 번들</param>
  public void AddAssetBundle(string strName, AssetBundle kAssetBundle)
  {
    // Dictionary.Add throws on a duplicate name, so a bundle must be removed before another is
    // registered under the same name.
    m_kAssetBundleDic.Add(strName, kAssetBundle); 
  }

  /// <summary>
  /// 어셋번들 제거
  /// </summary>
  /// <param name="strName">어셋 번들 명</param>
  public void RemoveAssetBundle(string strName)
  {
    m_kAssetBundleDic.Remove(strName);
  }

  /// <summary>
  /// 어셋번들 찾는해서 리턴
  /// </summary>
  /// <param name="strAssetName">어셋 번들 이름</param>
  /// <returns></returns>
  public AssetBundle GetAssetBundle(string strAssetName)
  {
    AssetBundle kAssetBundle = null;
    // A missing name logs an error and returns null rather than throwing, so callers must check
    // the result.
    if (!m_kAssetBundleDic.TryGetValue(strAssetName, out kAssetBundle))
    {
      Debug.LogError(string.Format("LPAssetManager::GetAssetBundle() Not Exist AssetBundle - {0}", strAssetName));
    }
    return kAssetBundle;
  }

  /// <summary>
  /// 어셋 번들로 부터 객체 리턴
  /// </summary>
  /// <param name="strAssetName">어셋 번들 이름</param>
  /// <param name="strObjectName">객체 이름</param>
  /// <returns></returns>
  public Object GetObjectFromAssetBundle(string strAssetName, string strObjectName)
  {
    Object kObject = null;
    AssetBundle kAssetBundle = GetAssetBundle(strAssetName);
    if (null == kAssetBundle)
    {
      Debug.LogError(string.Format("LPAssetManager::GetObjectFromAssetBundle() Not Exist AssetBundle - {0}", strAssetName));
      return null;
    }

    if (!kAssetBundle.Contains(strObjectName)) 
    {
      Debug.LogError(string.Format("LPAssetManager::GetObjectFromAssetBundle() Not Exist Object - {0}", strObjectName));
      return null;
    }

    // Returns a new instance made from the loaded asset, not the asset itself; the caller owns
    // this copy and may destroy it.
    kObject = Object.Instantiate(kAssetBundle.Load(strObjectName));
    return kObject;
  }

  /// <summary>
  /// 에셋번들에서 객체를 직접 찾아서 리턴
  /// 주의 : Clone 등의 복제본이 아니므로 파괴하지 않는다.
  /// </summary>
  /// <param name="strAssetName">Name of the asset.</param>
  /// <param name="strObjectName">Name of the object.</param>
  /// <returns></returns>
  public Object GetObjectFromAssetBundleDirect(string strAssetName, string strObjectName)
  {
    AssetBundle kAssetBundle = GetAssetBundle(strAssetName);
    if (null == kAssetBundle)
    {
      Debug.LogError(string.Format("LPAssetManager::GetObjectFromAssetBundleDirect() Not Exist AssetBundle - {0}", strAssetName));
      return null;
    }

    // Returns the bundle's own asset, not a copy, so destroying it would affect everyone else who
    // uses that asset.
    Object kObject = kAssetBundle.Load(strObjectName); 
    if (null == kObject)
    {
      Debug.LogError(string.Format("LPAssetManager::GetObjectFromAssetBundleDirect() Not Exist Object - {0}", strObjectName));
      return null;
    }
    return kObject;
  }

  /// <summary>
  /// 에셋번들에서 객체를 직접 찾아서 리턴
  /// 주의 : Clone 등의 복제본이 아니므로 파괴하지 않는다.
  /// </summary>
  /// <param name="strAssetName">Name of the asset.</param>
  /// <param name="strObjectName">Name of the object.</param>
  /// <returns></returns>
  public Object GetObjectFromAssetBundleDirect(string strAssetName, string strObjectName, System.Type kClassType)
  {
    AssetBundle kAssetBundle = GetAssetBundle(strAssetName);
    // An unknown bundle name gives null, as GetAssetBundle has logged.
    Object kObject = null == kAssetBundle ? null : kAssetBundle.Load(strObjectName, kClassType); 
    return kObject;
  }

  /// <summary>
  /// 어셋번들사전에 등록된 모든 어셋 번들에서 찾아서 리턴한다
  /// </summary>
  /// <param name="strObjectName"></param>
  /// <returns></returns>
  public Object FindObjectRecursiveAssetBundleDic(string strObjectName)
  {
    Object kFindObject = null;
    int nAssetCount = m_kAssetBundleDic.Count;
    for (int nIndex = 0; nIndex < nAssetCount; nIndex++)
    {
      // ElementAt walks the dictionary from the start on every call, so this loop is quadratic in
      // the number of bundles.
      AssetBundle kAssetBundle = m_kAssetBundleDic.ElementAt(nIndex).Value;
      if (null == kAssetBundle)
      {
        Debug.LogError(string.Format("LPAssetManager::FindObjectRecursiveAssetBundleDic() Not Exist AssetBundle - {0}", m_kAssetBundleDic.ElementAt(nIndex).Key));
        continue;
      }
  
      if (!kAssetBundle.Contains(strObjectName)) 
      {
        Debug.Log(string.Format("LPAssetManager::FindObjectRecursiveAssetBundleDic() AssetBundle : {0}, Not Exist Object - {1}", kAssetBundle.name, strObjectName));
        continue;
      }
      // The loop does not stop at the first match, so when several bundles contain the name, the
      // last one enumerated wins.
      kFindObject = kAssetBundle.Load(strObjectName);
    }
    return kFindObject;
  }
  
  /// <summary>
  /// 어셋번들사전에 등록된 모든 어셋 번들에서 찾아서 리턴(AssetBundle.Load(string , System .Type ) 버전)
  /// </summary>
  /// <param name="strObjectName"></param>
  /// <returns></returns>
  public Object FindObjectRecursiveAssetBundleDic(string strObjectName, System.Type kType)
  {
    Object kFindObject = null;
    int nAssetCount = m_kAssetBundleDic.Count;
    for (int nIndex = 0; nIndex < nAssetCount; nIndex++)
    {
      AssetBundle kAssetBundle = m_kAssetBundleDic.ElementAt(nIndex).Value;
      if (null == kAssetBundle)
      {
        Debug.LogError(string.Format("LPAssetManager::FindObjectRecursiveAssetBundleDic() Not Exist AssetBundle - {0}", m_kAssetBundleDic.ElementAt(nIndex).Key));
        continue;
      }
  
      if (!kAssetBundle.Contains(strObjectName)) 
      {
        Debug.LogError(string.Format("LPAssetManager::FindObjectRecursiveAssetBundleDic() Not Exist Object - {0}", strObjectName));
        continue;
      }
      // As in the untyped overload, a later matching bundle overwrites an earlier match.
      kFindObject = kAssetBundle.Load(strObjectName, kType);
    }
    return kFindObject;
  }

  /// <summary>
  /// 어셋번들사전에 등록된 모든 어셋 번들에서 찾아서 리턴
  /// </summary>
  /// <param name="strObjectName"></param>
  /// <returns></returns>
  public Object[] FindObjectsAssetBundle(string strObjectName, System.Type kType)
  {
    Object[] kFindObject = null;
    int nAssetCount = m_kAssetBundleDic.Count;
    for (int nIndex = 0; nIndex < nAssetCount; nIndex++)
    {
      AssetBundle kAssetBundle = m_kAssetBundleDic.ElementAt(nIndex).Value;
      if (null == kAssetBundle)
      {
        Debug.LogError(string.Format("LPAssetManager::FindObjectsAssetBundle() Not Exist AssetBundle - {0}", m_kAssetBundleDic.ElementAt(nIndex).Key));
        continue;
      }

      if (!kAssetBundle.Contains(strObjectName)) 
      {
        Debug.LogError(string.Format("LPAssetManager::FindObjectsAssetBundle() Not Exist Object - {0}", strObjectName));
        continue;
      }
      // Loads every asset of the given type from the bundle, not just the named object; the name
      // only decides which bundle is used.
      kFindObject = kAssetBundle.LoadAll(kType);
    }
    return kFindObject;
  }

  /// <summary>
  /// 어셋번들사전에 등록된 모든 어셋 번들에서 찾아서 리턴
  /// </summary>
  /// <param name="strObjectName"></param>
  /// <returns></returns>
  public Object[] FindObjectsAssetBundle(string strObjectName)
  {
    Object[] kFindObject = null;
    int nAssetCount = m_kAssetBundleDic.Count;
    for (int nIndex = 0; nIndex < nAssetCount; nIndex++)
    {
      AssetBundle kAssetBundle = m_kAssetBundleDic.ElementAt(nIndex).Value;
      if (null == kAssetBundle)
      {
        Debug.LogError(string.Format("LPAssetManager::FindObjectsAssetBundle() Not Exist AssetBundle - {0}", m_kAssetBundleDic.ElementAt(nIndex).Key));
        continue;
      }

      if (!kAssetBundle.Contains(strObjectName)) 
      {
        Debug.LogError(string.Format("LPAssetManager::FindObjectsAssetBundle() Not Exist Object - {0}", strObjectName));
        continue;
      }
      // Loads every asset in the last bundle that contains the name, and returns null if no bundle
      // does.
      kFindObject = kAssetBundle.LoadAll();
    }
    return kFindObject;
  }

  /// <summary>
  /// Unload AssetBundle 
  /// </summary>
  public void ClearAssetBundle()
  {
    foreach (KeyValuePair<string, AssetBundle> pair in m_kAssetBundleDic)
    {
      AssetBundle kAssetBundle = pair.Value;
      // Unload(false) frees the bundle's data but keeps objects already loaded from it, so those
      // stay valid after the clear.
      kAssetBundle.Unload(false); 
      kAssetBundle = null;
    }
    m_kAssetBundleDic.Clear();
  }

  /// <summary>
  /// 어셋번들사전에 등록된 모든 어셋 번들에서 찾아서 비동기 로드 요청(AssetBundle.LoadAsync)을 리턴한다
  /// </summary>
  /// <param name="strObjectName"></param>
  /// <param name="kType"></param>
  /// <returns></returns>
  public AsyncOperation FindObjectRecursiveAssetBundleDicOnAsync(string strObjectName, System.Type kType)
  {
    AssetBundleRequest asyncKvpF = null;
    int nAssetCount = m_kAssetBundleDic.Count;
    for (int nIndex = 0; nIndex < nAssetCount; nIndex++)
    {
      AssetBundle kAssetBundle = m_kAssetBundleDic.ElementAt(nIndex).Value;
      if (null == kAssetBundle)
      {
        Debug.LogError(string.Format("LPAssetManager::FindObjectRecursiveAssetBundleDicOnAsync() Not Exist AssetBundle - {0}", m_kAssetBundleDic.ElementAt(nIndex).Key));
        continue;
      }

      if (!kAssetBundle.Contains(strObjectName)) 
      {
        Debug.LogError(string.Format("LPAssetManager::FindObjectRecursiveAssetBundleDicOnAsync() Not Exist Object - {0}", strObjectName));
        continue;
      }
      // Starts a load on every bundle that contains the name; only the last request is returned.
      asyncKvpF = kAssetBundle.LoadAsync(strObjectName, kType);
    }
    return asyncKvpF;
  }
}
