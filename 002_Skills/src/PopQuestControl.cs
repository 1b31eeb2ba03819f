/*
 * Controls the pop quest tower screen. The singleton is filled by QuestMainInit from the quest
 * main message, which stores the current floor, tower type, instant-complete price and help type,
 * and points _currentTower at the matching list item. The left and right buttons scroll between
 * towers: SetButtonState enables them by tower position, and Update fades them by scroll position
 * every frame. Using a key sends an immediate-commit request after a yes/no dialog.
 * OnPopQuestButtonClicked and OnCloseButtonClicked set and clear the open flag that IsOpen
 * reports.
 */
using UnityEngine;

public class PopQuestControl : CaramelBehaviour
{
    private enum eQuestTowerType
    {
        /// <summary>
        /// FIRST and LAST share the cookie and candy values, so SetButtonState treats tower 1 as
        /// the left end and tower 3 as the right end.
        /// </summary>
        QTT_FIRST_TOWER = 1,

        QTT_COOKIE_TOWER = 1,
        QTT_CAKE_TOWER = 2,
        QTT_CANDY_TOWER = 3,

        QTT_LAST_TOWER = 3,
    }

    public PopQuestScrollList _scrollList;
    public UIButton _rightButton;
    public UIButton _leftButton;
    public UIButton _closeButton;

    private PopQuestListItem _currentTower;
    private uint _myQuestFloor;
    private uint _immediateCommitPrice;
    private bool bIsOpen;

    /// <summary>
    /// Stays -1 until QuestMainInit stores the tower type from the message.
    /// </summary>
    private int _curQuestTowerType = (int)-1;

    private QuestHelpBtnType _helpBtnType;

    public static PopQuestControl instance
    {
        get; private set;
    }

    void Awake()
    {
        // Each Awake overwrites the static reference, so the last instance to wake is the one
        // other classes reach through it.
        instance = this;
    }

    void Start()
    {
        _scrollList.SetUseKeyQuestCompleteDelegate(OnUseKeyQuestComplete);
        _scrollList.SetInfoButtonClickedDelegate(OnInfoButtonClicked);
        // Until QuestMainInit runs, the first list item is treated as the current tower.
        _currentTower = (PopQuestListItem)_scrollList.GetItem(0);
    }

    public void SetButtonState(int _curQuestTowerType)
    {
        // The parameter shadows the field of the same name. Tower 1 enables only the right button,
        // tower 3 only the left, and any other value, such as 2, enables both.
        if (_curQuestTowerType == (int)eQuestTowerType.QTT_FIRST_TOWER)
        {
            _rightButton.controlIsEnabled = true;
            _leftButton.controlIsEnabled = false;
        }
        else if (_curQuestTowerType == (int)eQuestTowerType.QTT_LAST_TOWER)
        {
            _rightButton.controlIsEnabled = false;
            _leftButton.controlIsEnabled = true;
        }
        else
        {
            _rightButton.controlIsEnabled = true;
            _leftButton.controlIsEnabled = true;
        }
    }

    public void Update()
    {
        // At the midpoint both buttons are fully opaque. Elsewhere the right button fades as the
        // position grows while the left one appears; for example, position 0.2 gives right alpha
        // 0.8 and left alpha 0.2.
        if (_scrollList.ScrollPosition == 0.5f)
        {
            _rightButton.color.a = 1f;
            _leftButton.color.a = 1f;
        }
        else
        {
            _rightButton.color.a = (1f - _scrollList.ScrollPosition);
            _leftButton.color.a = _scrollList.ScrollPosition;
        }
    }

    public void EnableButton()
    {
        _rightButton.controlIsEnabled = true;
        _leftButton.controlIsEnabled = true;
    }

    public void DisableButton()
    {
        _rightButton.controlIsEnabled = false;
        _leftButton.controlIsEnabled = false;

    }

    public void OnRightButtonClicked()
    {
        Speaker.instance.Play(SoundTags.Button);

        _scrollList.ScrollToNextItem();
    }

    public void OnLeftButtonClicked()
    {
        Speaker.instance.Play(SoundTags.Button);

        _scrollList.ScrollToPreviousItem();
    }

    public bool IsEqual(XXP_TELRERO_V31_1_QuestMainToC a, XXP_TELRERO_V31_1_QuestMainToC b)
    {
        return false;
    }

    public void QuestMainInit(XXP_TELRERO_V31_1_QuestMainToC msg)
    {
        Logger.Log("QuestMainInit in Control");

        _myQuestFloor = msg.questNo;
        _curQuestTowerType = msg.questTowerType;
        _immediateCommitPrice = msg.immediateCommitPrice;
        _helpBtnType = (QuestHelpBtnType)msg.helpBtnType;

        _scrollList.InitQuestMain(msg);
        // Tower types start at 1 while list indices start at 0, so tower type 2 selects item 1.
        _currentTower = (PopQuestListItem)_scrollList.GetItem(_curQuestTowerType - 1);

        SetButtonState(_curQuestTowerType);
    }

    public void OnUseKeyQuestComplete()
    {
        Logger.Log("UseKeyQuestComplete");
        Speaker.instance.Play(SoundTags.Button);

        // While the lobby is flagged as disconnected, only a reconnect is attempted and no dialog
        // is shown.
        if (Caramel.instance.HasFlavor("Disconnected.Lobby") == true)
        {
            RetryConnect();
            return;
        }

        ShowYesNoDialog(string.Format(StringValues.UseRubyPopQuest, _immediateCommitPrice),
           () =>
           {
               LobbyRelay(
                   MakeMessage(typeof(XXP_TELRERO_V31_QuestImmediateCommitToS),
                        "userNo", (long)caramel.user._number,
                        "questNo", _myQuestFloor
                   )
               );

               // The key button is locked and the list refreshed right after the request is sent,
               // not in response to a reply.
               UseKeyQuestCompleteOkay();

           }, null);
    }

    private void UseKeyQuestCompleteOkay()
    {
        _currentTower.LockKeyButton();
        _scrollList.RefreshNeedToScrollToMyQuestTower();
    }

    public void OnCloseButtonClicked()
    {
        Logger.Log("OnCloseButtonClicked");

        bIsOpen = false;
        // Closing clears the open flag and empties the scroll list before handing control back to
        // the lobby's common state.
        _scrollList.ResetContents();
        LpLobbyControl.instance.OnCloseCommonLobbyState();
    }

    public void OnInfoButtonClicked()
    {
        Logger.Log("OnInfoButtonClicked");
        Speaker.instance.Play(SoundTags.Button);

        // Help types other than the item and rare-item ones open no page.
        if (_helpBtnType == QuestHelpBtnType.QHB_TP_ITEM)
            Caramel.instance.controller.LaunchWeb(" ", StringValues.InfoItems_aos);
        else if (_helpBtnType == QuestHelpBtnType.QHB_TP_RAREITEM)
            Caramel.instance.controller.LaunchWeb(" ", StringValues.InfoRareItems_aos);
    }

    /////////////////////////// STUB ///////////////////////////////////////
    public void MakeTestStub_CookieTower(XXP_TELRERO_V31_1_QuestMainToC msg)
    {
    }

    public void MakeTestStub_CakeTower(XXP_TELRERO_V31_1_QuestMainToC msg)
    {
    }
    ///////////////////////// End. STUB ////////////////////////////////////

    public void OnPopQuestButtonClicked()
    {
        bIsOpen = true;
        // Both arrows are enabled here whatever the tower; SetButtonState, called from
        // QuestMainInit, narrows them by tower position.
        EnableButton();
    }

    public bool IsOpen()
    {
        return bIsOpen;
    }
}
