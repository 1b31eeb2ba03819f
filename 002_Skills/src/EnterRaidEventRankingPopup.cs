/*
 * Loads the ranking-entry popup prefab from Resources and places it at a parent's origin. The
 * popup keeps optional confirm and cancel callbacks. Each exit destroys its own object and asks
 * Unity to unload unused assets. CreatePopup comes first; ShowPopup only records the callbacks.
 */
using System;
using UnityEngine;

public class EnterRaidEventRankingPopup : MonoBehaviour
{
    private Action _okay;
    private Action _deny;

    /// <summary>
    /// The inner call takes an argument, so it resolves to the inherited Object.Destroy, not to
    /// this method.
    /// </summary>
    void Destroy()
    {
        Destroy(gameObject);
    }

    public void ShowPopup(Action okay, Action deny)
    {
        _okay = okay;
        _deny = deny;
    }

    void OnDeny()
    {
        // Each exit runs its callback only if one was set, and runs it before the popup is
        // destroyed.
        if (_deny != null)
        {
            _deny();
        }
        Destroy();
        Resources.UnloadUnusedAssets();
    }

    void OnOkay()
    {
        if (_okay != null)
        {
            _okay();
        }
        Destroy();
        Resources.UnloadUnusedAssets();
    }

    public static EnterRaidEventRankingPopup CreatePopup(Transform parent)
    {
        var prefab = Resources.Load("Prefabs/EtcPopup/EnterRaidEventRankingPopup");
        // The cast yields null if the loaded asset is not a GameObject.
        var obj = Instantiate(prefab) as GameObject;
        obj.name = "EnterRaidEventRankingPopup";
        obj.transform.parent = parent;
        obj.transform.localPosition = Vector3.zero;
        return obj.GetComponent<EnterRaidEventRankingPopup>();
    }

    public void OnClose()
    {
        Destroy();
        Resources.UnloadUnusedAssets();
    }
}
