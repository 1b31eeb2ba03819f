/*
 * Opens a popup announcing a received raid reward. ShowPopup loads the prefab, places it under the
 * given parent, and fills a winner or loser title plus a message carrying the period number,
 * setting each text and its shadow to the same string. Either button destroys the popup, with a
 * different sound for each.
 */
using UnityEngine;

public class RaidEventRewardPopup : MonoBehaviour
{
    const string PREFAB_PATH = "Prefabs/EtcPopup/RaidEventRewardPopup";

    [SerializeField] GlobalText _title;
    [SerializeField] GlobalText _titleShadow;

    [SerializeField] GlobalText _message;
    [SerializeField] GlobalText _messageShadow;

    void _updateUI(int period, bool isWinner)
    {
        if(isWinner)
        {
            _title.Text = StringValues.RaidEventRewardReceivedTitleWinner;
            _titleShadow.Text = StringValues.RaidEventRewardReceivedTitleWinner;
        }
        else
        {
            _title.Text = StringValues.RaidEventRewardReceivedTitleLoser;
            _titleShadow.Text = StringValues.RaidEventRewardReceivedTitleLoser;
        }

        // The period is formatted into the message once and then shared by the message and its
        // shadow.
        string message = string.Format(StringValues.RaidEventRewardReceivedMsg, period);
        _message.Text = message;
        _messageShadow.Text = message;
    }

    void OnOkButtonClicked()
    {
        Speaker.instance.Play(SoundTags.Close);
        Destroy(gameObject);
    }

    void OnCloseButtonClicked()
    {
        Speaker.instance.Play(SoundTags.Button);
        Destroy(gameObject);
    }

    public static RaidEventRewardPopup ShowPopup(int period, bool isWinner, Transform parent = null)
    {
        return ShowPopup(period, isWinner, parent, Vector3.zero);
    }

    public static RaidEventRewardPopup ShowPopup(int period, bool isWinner, Transform parent, Vector3 pos)
    {
        // Loads and instantiates in one step and uses the component without null checks, so the
        // prefab must exist and carry this script.
        GameObject instance = Instantiate(Resources.Load(PREFAB_PATH)) as GameObject;
        instance.transform.parent = parent;
        instance.transform.localPosition = pos;

        RaidEventRewardPopup component = instance.GetComponent<RaidEventRewardPopup>();
        component._updateUI(period, isWinner);

        return component;
    }

}
