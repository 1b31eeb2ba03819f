/*
 * Shows the lobby popup saying whether the pop quest is open or still closed. Each Init method
 * picks the matching child object, decoration animation and description. ShowPopup attaches the
 * popup under the lobby's current state object. Its quest button marks PopQuestControl open and
 * requests the pop quest before the popup destroys itself.
 */
using UnityEngine;

public class PopQuestEnablePopup : MonoBehaviour
{
    public GameObject _questOpen;
    public GameObject _questClose;
    public SpriteText _desc;
    public SpriteText _desc_shadow;
    public PackedSprite _decoBrown;

    public void InitQuestOpen()
    {
        _questOpen.SetActive(true);
        _questClose.SetActive(false);
        _decoBrown.PlayAnim(1);
        var text = _desc_shadow.Text = _desc.Text = StringValues.PopQuestOpen;
    }

    public void InitQuestClose(int remainPlayCount)
    {
        _questOpen.SetActive(false);
        _questClose.SetActive(true);
        _decoBrown.PlayAnim(0);
        // The closed variant formats the remaining play count into its description; for example, 3
        // gives PopQuestCloseBefore7Play formatted with 3.
        var text = _desc_shadow.Text = _desc.Text = string.Format(StringValues.PopQuestCloseBefore7Play, remainPlayCount);
    }

    public void ShowPopup()
    {
        gameObject.SetActive(true);

        Transform bKP = LpLobbyControl.instance._states[(int)LpLobbyControl.instance.pCurrState].transform;
        transform.parent = bKP;
        CaramelBehaviour.AdjustPosition(transform, 48);
    }

    void DestroyThisPopUp()
    {
        gameObject.SetActive(false);
        Destroy(gameObject);
    }

    void OnCloseButtonClicked()
    {
        Debug.Log("OnCloseButtonClicked");

        Speaker.instance.Play(SoundTags.Close);

        DestroyThisPopUp();
    }

    void OnPopQuestButtonClicked()
    {
        Speaker.instance.Play(SoundTags.Button);
        Debug.Log("OnPopQuestButtonClicked");

        PopQuestControl.instance.OnPopQuestButtonClicked();
        LpLobbyControl.instance.RequestPopQuest(0);

        DestroyThisPopUp();
    }
}
