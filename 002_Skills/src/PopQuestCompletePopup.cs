/*
 * Drives the popup shown when a quest is completed. ShowPopup positions it and hands it to the
 * notification controller. It then picks one of three layouts from the message (last quest, reward
 * waiting or next quest) and fills in the title, congratulation and floor texts. The Init methods
 * only toggle which child objects are active and where the next-quest block sits. Closing pumps
 * the controller's notifications before the popup destroys itself.
 */
using UnityEngine;

public class PopQuestCompletePopup : MonoBehaviour
{
    public SpriteText _floorCount;
    public GameObject _lastDescObj;
    public GameObject _rewardDescObj;
    public GameObject _rewardButtonObj;
    public GameObject _nextQuestObj;
    public GameObject _nextQuestButtonObj;
    public SpriteText _nextQuestDesc;
    public SpriteText _nextQuestDesc_shadow;
    public SpriteText _congratulationDesc;
    public SpriteText _congratulationDesc_shadow;

    public void InitLanguage()
    {
        // Only the floor counter moves with the language: Japanese puts it at (-80, 143), and
        // every other language puts it at (-150, 145), both at z -1.
        if (LPUIManager.language != SystemLanguage.Japanese)
        {
            _floorCount.transform.localPosition = new Vector3(-150, 145, -1);
        }
        else
        {
            _floorCount.transform.localPosition = new Vector3(-80, 143, -1);
        }
    }

    public void InitNextQuest()
    {
        _nextQuestObj.SetActive(true);
        _nextQuestButtonObj.SetActive(true);
        _rewardDescObj.SetActive(false);
        _rewardButtonObj.SetActive(false);
        _lastDescObj.SetActive(false);

        // With the reward parts hidden, the next-quest block sits higher, at y 65; InitReward
        // lowers it to y -25 to make room for the reward description.
        _nextQuestObj.transform.localPosition = new Vector3(0, 65, -1);
    }

    public void InitReward()
    {
        _nextQuestObj.SetActive(true);
        _nextQuestButtonObj.SetActive(false);
        _rewardDescObj.SetActive(true);
        _rewardButtonObj.SetActive(true);
        _lastDescObj.SetActive(false);

        _nextQuestObj.transform.localPosition = new Vector3(0, -25, -1);
    }

    public void InitLastQuest()
    {
        // The next-quest block is hidden in this layout, but the next-quest button object stays
        // active next to the last-quest description.
        _nextQuestButtonObj.SetActive(true);
        _rewardDescObj.SetActive(false);
        _rewardButtonObj.SetActive(false);
        _nextQuestObj.SetActive(false);
        _lastDescObj.SetActive(true);
    }

    public void ShowPopup(XXP_LINEPANGPANG_V25_NextQuestInfo msg)
    {
        InitLanguage();
        // Detached to the scene root before the anchor position is worked out and the popup is
        // pushed to the controller.
        gameObject.transform.parent = null;

        Vector3 anchor = LpLobbyControl.instance.PopupAnchor.position;      //보상 완료 팝업 , 퀘스트 팝업
        anchor.z += 55f;
        Caramel.instance.controller.PushNotification(transform, anchor);
        // Hidden right after being handed to the controller; the rest of ShowPopup fills in its
        // contents while it is inactive.
        gameObject.SetActive(false);

        // lastQuest is checked first, so a message with both lastQuest and isRewarded set gets the
        // last-quest layout, with no quest title and no change to the gift count.
        if (msg.lastQuest == true)
        {
            InitLastQuest();
        }
        else if (msg.isRewarded == true)
        {
            InitReward();
            string text = _nextQuestDesc_shadow.Text = _nextQuestDesc.Text = msg.questTitle;
            // Only the reward branch bumps the lobby's gift counter, by one for each popup shown.
            LpLobbyControl.instance._messages.giftCount += 1;
        }
        else
        {
            InitNextQuest();
            string text = _nextQuestDesc_shadow.Text = _nextQuestDesc.Text = msg.questTitle;
        }
        string text2 = _congratulationDesc_shadow.Text = _congratulationDesc.Text = StringValues.QuestCongratulation;

        //타워에 따른 층수 표기
        if (msg.complateQuestNo == 0)
        {
            // A completed quest number of 0 hides the floor counter, and the congratulation text
            // set just above stays as it is.
            _floorCount.gameObject.SetActive(false);
        }
        else if (msg.complateQuestNo == 39)
        {
            // Exactly 39 replaces the congratulation text with the slot-open message. It also
            // shows the floor as usual and relays a sub pet slot info request for the current
            // user.
            string text3 = _congratulationDesc_shadow.Text = _congratulationDesc.Text = StringValues.QuestSlotOpen;

            _floorCount.gameObject.SetActive(true);
            _floorCount.Text = string.Format(StringValues.PopQuestFloor, msg.complateQuestNo);

            //open slot
            if (Caramel.instance.joinedLobby == null)
            {
                // A missing lobby only triggers a reconnect attempt; the relay below is sent
                // either way.
                CaramelBehaviour.RetryConnect();
            }

            CaramelBehaviour.LobbyRelay(
                  CaramelBehaviour.MakeMessage(typeof(XXP_TELRERO_V41_0_SubPetSlotInfoToS), "userNo", (long)Caramel.instance.user._number)
                );
        }
        else
        {
            _floorCount.gameObject.SetActive(true);
            // For example, a complateQuestNo of 12 shows PopQuestFloor formatted with 12.
            _floorCount.Text = string.Format(StringValues.PopQuestFloor, msg.complateQuestNo);
        }
    }

    void DestroyThisPopUp()
    {
        gameObject.SetActive(false);
        // Deactivating first hides the popup at once, since Destroy only removes the object at the
        // end of the frame.
        Destroy(gameObject);
    }

    void OnCloseButtonClicked()
    {
        Caramel.instance.controller.PumpNotification();
        Logger.Log("OnCloseButtonClicked");

        Speaker.instance.Play(SoundTags.Close);

        DestroyThisPopUp();
    }
}
