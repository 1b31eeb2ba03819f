/*
 * On Awake, deactivates and immediately destroys the assigned UI manager, then removes itself.
 */
using UnityEngine;

public class UIManagerRemover : MonoBehaviour
{
  public GameObject _uimanager;

  private void Awake()
  {
    _uimanager.gameObject.SetActive(false);
    DestroyImmediate(_uimanager.gameObject);
    Destroy(this);
  }
};
