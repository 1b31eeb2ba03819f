/*
 * Shows a promotion popup whose image is downloaded from a URL and then fitted to the sprite at
 * the texture's full size. A toggle records today's date in PlayerPrefs under the id given to
 * setPubID, or removes that key. Closing destroys the popup, unloads unused assets and saves
 * PlayerPrefs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CGPBasePopup : MonoBehaviour
{
  public Sprite _cgpImage;
  public UIStateToggleBtn _exposeCheck;
  string _pubID = null;

  /// <summary>
  /// Must be called before the expose toggle is used, because the id is the PlayerPrefs key it
  /// writes or deletes.
  /// </summary>
  public void setPubID(string pubID)
  {
    _pubID = pubID;
  }

  void OnDetailButtonClicked()
  {
  }
  void OnExposeRadioClicked()
  {
    Debug.Log("expose check - " + _exposeCheck.StateNum);

    if (_exposeCheck.StateNum == 1)
      PlayerPrefs.SetString(_pubID, System.DateTime.Now.ToString("yyyyMMdd"));
    else
      PlayerPrefs.DeleteKey(_pubID);
  }

  public void PutImage(XXP_TELRERO_V29_3_OpenCrossPromotionToC info)
  {
    string url = info.url;

    if (gameObject.activeSelf)
    {
      gameObject.SetActive(false);
    }

    // The coroutine runs on PortraitLoader because this object has just been deactivated; the
    // callback reactivates it once the download finishes.
    PortraitLoader.instance.StartCoroutine(_Download(url, delegate(WWW www) {
      gameObject.SetActive(true);

      Sprite sprite = _cgpImage;
      Texture2D tex = www.textureNonReadable;

      sprite.Hide(false);
      sprite.renderer.sharedMaterial.mainTexture = tex;
      sprite.SetColor(new Color(1, 1, 1, 1));
      sprite.SetLowerLeftPixel(0, tex.height);
      sprite.SetPixelDimensions(tex.width, tex.height);
      sprite.SetSize(tex.width, tex.height);
      sprite.SetUVs(new Rect(0, 0, 1, 1));

      Debug.Log("DownloadComplete");
    }));
  }

  IEnumerator _Download(string url, System.Action<WWW> completed)
  {
    WWW www = new WWW(url);
    yield return www;

    completed(www);
  }

  void OnCloseButtonClicked()
  {
    Speaker.instance.Play(SoundTags.Close);

    if (gameObject.activeSelf)
    {
      gameObject.SetActive(false);
    }

    gameObject.SetActive(false);
    Destroy(gameObject);

    // Frees assets the destroyed popup no longer references, such as the downloaded texture, and
    // saves the expose choice to disk.
    Resources.UnloadUnusedAssets();
    PlayerPrefs.Save();

  }
}
