/*
 * Instantiates the cheer popup prefab from Resources under an optional parent at a local position.
 * On close it plays a sound and destroys the popup object.
 */
using UnityEngine;

public class RaidEventCheerPopup : MonoBehaviour
{
    private const string PREFAB_PATH = "Prefabs/RaidEventCheerPopup";

    public void OnCloseButtonClicked()
    {
        Speaker.instance.Play(SoundTags.Close);
        Destroy(gameObject);
    }

    public static RaidEventCheerPopup ShowPopup(Transform parent = null)
    {
        // The short form places the popup at the parent's origin; a null parent leaves it at the
        // scene root.
        return ShowPopup(parent, Vector3.zero);
    }

    public static RaidEventCheerPopup ShowPopup(Transform parent, Vector3 pos)
    {
        var obj = Instantiate(Resources.Load(PREFAB_PATH)) as GameObject;
        obj.transform.parent = parent;
        obj.transform.localPosition = pos;
        return obj.GetComponent<RaidEventCheerPopup>();
    }
}
