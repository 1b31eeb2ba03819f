/*
 * Drives the event panel. A server message fills in the date range, the bell balance and a fixed
 * array of reward frames. The current reward index then decides which frames show as received,
 * current or not yet reached. A static instance, set in Awake, lets each frame read BellCount
 * before it asks for a reward. SetCurIndex followed by ResetItemEventType re-marks the frames
 * without a new message. The close and apply handlers forward to the lobby, and apply calls
 * RetryConnect instead when no lobby is joined.
 */
using UnityEngine;


public class ChristMasEvent : CaramelBehaviour
{
    public SpriteText _eventDay;
    public SpriteText _bellCount;
    int _bellCountInt = 0;


    public ChristMasFrame[] _frameList;

    public PackedSprite _tree;

    int _curIndex = -1;

    /// <summary>
    /// Set in Awake, so other scripts can read it only after this panel has woken; if several
    /// panels wake, the last one wins.
    /// </summary>
    static public ChristMasEvent instance { get; private set; }

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Setting the count also refreshes the label with the N0 group-separator format, so 12345
    /// shows as 12,345 under an English culture; the getter returns the cached int, not the label
    /// text.
    /// </summary>
    public int BellCount
    {
        set
        {
            _bellCountInt = value;
            _bellCount.Text = _bellCountInt.ToString("N0");
        }

        get
        {
            return _bellCountInt;
        }
    }

    void Start()
    {
        // Non-Japanese layouts move the tree to x = 105 and keep its y and z.
        if (LPUIManager.language != SystemLanguage.Japanese)
        {
            Vector3 localPos = _tree.transform.localPosition;
            localPos.x = 105f;
            _tree.transform.localPosition = localPos;
        }
    }

    public void ChristmasMainInit( XXP_TELRERO_V9_6_XMasEventMainToC msg )
    {
        // Each part is zero-padded to two digits, e.g. start 12/1 and end 12/25 give 12/01 ~
        // 12/25.
        _eventDay.Text = string.Format("{0:D2}/{1:D2} ~ {2:D2}/{3:D2}", msg.startMon, msg.startDay, msg.endMon, msg.endDay);
        BellCount = (int)msg.bellCount;

        // The index of the reward now in play; frames before it count as received.
        _curIndex = (int)msg.rewardIndex;

        Logger.Log.Invoke("msg count = " + msg.xmasEventInfoList.Count + ", my count = " + _frameList.Length);
        // Frames are filled only when the message carries exactly one entry per frame; otherwise
        // every frame is hidden, though ResetItemEventType below still runs over them.
        if (msg.xmasEventInfoList.Count == _frameList.Length)
        {
            for (int i = 0; i < msg.xmasEventInfoList.Count; ++i)
            {
                XMasRewardInfo rewardInfo = msg.xmasEventInfoList[i];
                _frameList[i].SetBellRequire((int)rewardInfo.bellCount);
                _frameList[i].SetRewardImg(rewardInfo.rewardType);
                _frameList[i].SetRewardCount((int)rewardInfo.rewardCount);
                // Keeps the server's own index, which the frame sends back when claiming, so it
                // need not equal i.
                _frameList[i].rewardIndex = rewardInfo.index;
            }
        }
        else
        {
            for (int i = 0; i < _frameList.Length; ++i)
            {
                _frameList[i].gameObject.SetActive(false);
            }
        }

        // Must run after _curIndex is assigned above, since the frame states are derived from it.
        ResetItemEventType();
    }

    public void SetCurIndex(int index)
    {
        _curIndex = index;
    }

    /// <summary>
    /// Example with _curIndex 2 and five frames: frames 0 and 1 become aleady, 2 becomes current, 3
    /// and 4 notyet. A _curIndex of -1 marks all frames notyet; one past the end marks all aleady.
    /// </summary>
    public void ResetItemEventType()
    {
        for (int i = 0; i < _frameList.Length; ++i)
        {
            if (i < _curIndex)
            {
                _frameList[i].SetEventType(eRewardType.aleady);
            }
            else if (i == _curIndex)
            {
                _frameList[i].SetEventType(eRewardType.current);
            }
            else
            {
                _frameList[i].SetEventType(eRewardType.notyet);
            }
        }
    }

    void OnCloseButtonClicked()
    {
        Logger.Log.Invoke("OnCloseButtonClicked");
        LpLobbyControl.instance.OnCloseCommonLobbyState();
    }

    // 테스트코드입니다.
    void InitTest()
    {
        // Fills the frames with random values, marks the first four as received and the fifth as
        // current.
        for (int i = 0; i < _frameList.Length; ++i )
        {
            _frameList[i].SetBellRequire(Random.Range(0, 100));
            _frameList[i].SetRewardImg(Random.Range(0, 13));
            if (i < 4)
                _frameList[i].SetEventType(eRewardType.aleady);
            else if (i == 4)
                _frameList[i].SetEventType(eRewardType.current);
            else
                _frameList[i].SetEventType(eRewardType.notyet);
            _frameList[i].SetRewardCount(Random.Range(0, 200));
        }
    }

    void OnApplyButtonClicked()
    {
        Speaker.instance.Play(SoundTags.Button);
        Logger.Log.Invoke("OnApplyButtonClicked");
        // Without a joined lobby nothing is sent; RetryConnect is called and the click is dropped.
        if (null == caramel.joinedLobby)
        {
            RetryConnect();
            return;
        }

        LobbyRelay(MakeMessage(typeof(XXP_TELRERO_V9_5_EnterFirstAnniversaryEventToS)
            , "userNo", (long)caramel.user._number));
    }
}
