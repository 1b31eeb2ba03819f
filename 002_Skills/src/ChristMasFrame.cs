/*
 * Shows one reward slot of the event panel. The panel fills in the required bells, reward icon,
 * reward count and server index, then sets the slot's state. SetEventType is what makes the slot
 * clickable: only the current slot gets an enabled button. On click the slot checks its index, the
 * shared bell balance on ChristMasEvent.instance and the lobby connection, in that order, before
 * relaying a reward request.
 */
using UnityEngine;

public class ChristMasFrame : MonoBehaviour {

    public enum eChristMasReward : int
    {
        Ruby = 0,
        Heart = 1,
        Splash = 2,
        TimePlus = 3,
        LastBonus = 4,
        Multiple = 5,
        EasyCombo = 6,
        Combination = 7,
        Key = 8,
        SuperCandy = 9,
        PopCoin = 10
    }

    public UIButton _mainButton;
    public PackedSprite _backPanel;

    public PackedSprite _rewardIcon;
    public SpriteText _rewardCount;
    public PackedSprite _received;

    public SpriteText _bellCount;
    /// <summary>
    /// Cached bell requirement that is compared with the shared balance on click; the int is
    /// checked, not the label text.
    /// </summary>
    int _bellCountInt = 0;

    public PackedSprite _rewardFrame;

    /// <summary>
    /// -1 means no server index has been assigned yet; clicks are logged as errors and refused
    /// until ChristMasEvent sets it.
    /// </summary>
    public int rewardIndex = -1;

    void ReceiveButtonClicked()
    {
        if (rewardIndex == -1) {
            Logger.LogError.Invoke("(rewardIndex == -1)");
            return;
        }

        Speaker.instance.Play(SoundTags.Button);
        Logger.Log.Invoke("ReceiveButtonClicked");

        // Example: a balance of 30 against a requirement of 50 shows the not-enough-bell dialog
        // and sends nothing; equal counts pass.
        if (ChristMasEvent.instance.BellCount < _bellCountInt)
        {
            CaramelBehaviour.ShowOkayDialog(StringValues.XmasEvent_NotEnoughBell);
            return;
        }

        if(null == Caramel.instance.joinedLobby)
        {
            CaramelBehaviour.RetryConnect();
            return;
        }

        CaramelBehaviour.LobbyRelay(CaramelBehaviour.MakeMessage(typeof(XXP_TELRERO_V9_6_XMasRewardToS),
            "userNo", (long)Caramel.instance.user._number,
            "rewardIndex", (uint)rewardIndex));
    }
    

    /// <summary>
    /// A value outside the three handled cases leaves the slot unchanged.
    /// </summary>
    public void SetEventType( eRewardType type )
    {
        switch (type)
        {
            case eRewardType.current:
                // The enum value is cast to the animation index, so the ePanelType order must
                // match the sprite's animation list.
                _backPanel.PlayAnim((int)(ePanelType.current));
                _received.gameObject.SetActive(false);
                _bellCount.gameObject.SetActive(true);
                _mainButton.controlIsEnabled = true;
                break;

            case eRewardType.aleady:
                _backPanel.PlayAnim((int)(ePanelType.already));
                _received.gameObject.SetActive(true);
                _bellCount.gameObject.SetActive(false);
                // A received slot hides its bell requirement, shows the received mark and cannot
                // be clicked.
                _mainButton.controlIsEnabled = false;
                break;

            case eRewardType.notyet:
                // A future slot keeps its bell requirement visible, but its button stays disabled.
                _backPanel.PlayAnim((int)(ePanelType.currentYet));
                _received.gameObject.SetActive(false);
                _bellCount.gameObject.SetActive(true);
                _mainButton.controlIsEnabled = false;
                break;
        }
    }

    public void SetBellRequire(int count)
    {
        _bellCountInt = count;
        _bellCount.Text = count.ToString();
    }

    public void SetRewardCount(int count)
    {
        // Counts of 100 or more switch to a centred layout: the icon is raised to y 20 and the
        // count sits below it, middle-centre anchored, at size 20. Smaller counts leave the
        // current layout as it is, so a layout set by a large count stays for later calls.
        if (100 <= count)
        {
            _rewardIcon.transform.localPosition = new Vector3( 0f, 20f, -1f);
            _rewardCount.SetAnchor(SpriteText.Anchor_Pos.Middle_Center);
            _rewardCount.transform.localPosition = new Vector3(-3f, -18f, -1f);
            _rewardCount.SetCharacterSize(20f);
        }

        // E.g. 150 shows as X150.
        _rewardCount.Text = "X" + count.ToString();
    }

    public void SetRewardImg(int type)
    {
        // Type 200 replaces the icon and count with _rewardFrame; no other branch re-shows the
        // icon and count or hides the frame.
        if (type == 200)
        {
            _rewardIcon.gameObject.SetActive(false);
            _rewardCount.gameObject.SetActive(false);
            _rewardFrame.gameObject.SetActive(true);
        }
        else
        {
            // Types not listed below fall back to Ruby's frame.
            eQuestReward reward = eQuestReward.Ruby;

            // Animation 0 is started so that SetCurFrame can pick a still from it, using the
            // eQuestReward value as the frame number; PauseAnim then holds that frame.
            _rewardIcon.PlayAnim(0);

            switch (type)
            {
                case 1: reward = eQuestReward.Ruby; break;
                case 2: reward = eQuestReward.Heart; break;
                case 3: reward = eQuestReward.Key; break;
                case 4: reward = eQuestReward.PopCoin; break;
                case 105: reward = eQuestReward.Combination; break;
            }

            _rewardIcon.SetCurFrame((int)(reward));
            _rewardIcon.PauseAnim();
            // Key and Heart icons get their own scale and position; every other reward uses scale
            // 0.9 at x -28.
            if (reward == eQuestReward.Key)
            {
                _rewardIcon.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
                _rewardIcon.transform.localPosition = new Vector3(-35f, 9f, -1f);
            }
            else if (reward == eQuestReward.Heart)
            {
                _rewardIcon.transform.localScale = new Vector3(0.9f, 0.9f, 1f);
                _rewardIcon.transform.localPosition = new Vector3(-22f, 2f, -1f);
            }
            else
            {
                _rewardIcon.transform.localScale = new Vector3(0.9f, 0.9f, 1f);
                _rewardIcon.transform.localPosition = new Vector3(-28f, 2f, -1f);
            }
        }
    }
}
