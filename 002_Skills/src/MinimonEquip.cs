/*
 * Manages one minimon equip slot. It sets the slot's lock state and opening price, switches the
 * stage sprite between Normal and Attach, shows the grade as stars, and keeps a spawned
 * MinimonBase model registered with a parent list container. SetEquipMinimon replaces any earlier
 * model, and DeleteEquipMinimon clears it and resets the slot to empty. Opening a slot first
 * passes mission, ownership, key and connection checks. A yes/no dialog then sends the open
 * request and disables the button for two seconds. Clicking a filled slot passes its id and grade
 * to MinimonMain.
 */
using UnityEngine;

/// <summary>
/// Class For MinimonEquip
/// </summary>
public class MinimonEquip : CaramelBehaviour
{
    /// <summary>
    /// Cast to int, these are the stage animation indices: Normal is 0 and Attach is 1.
    /// </summary>
    enum StageState { Normal, Attach }

    public UIListItemContainer _parentContainer;
    public PackedSprite _stage;
    public GameObject _inUse;
    public GameObject _title;
    public GlobalText _minimonName;
    public GlobalText _minimonNameShadow;
    public Transform _minimonPos;

    public MinimonBase _minimonBase;

    public GameObject[] _stars;

    //Variables
    public SpriteText _openPriceText;
    public int _openPrice;
    public int _slotNumber;

    public GameObject _slotLock;
    public bool _isOpen;
    public bool _isCompleatedMission;
    public UIButton _openButton;

    /// <summary>
    /// True while a minimon is set. OnEnable uses it to replay the Attach animation.
    /// </summary>
    private bool _selected = false;
    /// <summary>
    /// 0 means the slot is empty. Any other value is the equipped minimon id.
    /// </summary>
    private int _index = 0;
    private int _grade;

    public void InitSlotState(XXP_TELRERO_V41_0_EquipSubPetSlot msg)
    {
            _slotLock.SetActive(!msg.isOpen);
            _isOpen = msg.isOpen;
            _isCompleatedMission = msg.isCompleatedMission;
            _openPrice = msg.openPrice;
            _openPriceText.Text = msg.openPrice.ToString();
    }

    /// <summary>
    /// Does the same as the message overload, taking the byte price as an int.
    /// </summary>
    public void InitSlotState(bool isEquipSubPetSlotOpen, bool isEquipSubPetSlotCompleatedMission, byte equipSubPetSlotOpenPrice)
    {
        _slotLock.SetActive(!isEquipSubPetSlotOpen);
        _isOpen = isEquipSubPetSlotOpen;
        _isCompleatedMission = isEquipSubPetSlotCompleatedMission;
        _openPrice = equipSubPetSlotOpenPrice;
        _openPriceText.Text = equipSubPetSlotOpenPrice.ToString();
    }

    /// <summary>
    /// Friend slots only hide the lock and leave price and mission flags untouched.
    /// </summary>
    public void InitFriendSubSlotState()
    {
        _slotLock.SetActive(false);
    }

    void OnEnable()
    {   
        if(_selected)
        {
            // The Attach animation is deferred through Invoke instead of played directly inside
            // OnEnable.
            Invoke("StartAttachedAnimation", 0.0f);
        }
    }

    void OnDisable()
    {        
        if(IsInvoking("StartAttachedAnimation") == true)
        {
            CancelInvoke("StartAttachedAnimation");
        }
    }

    void StartAttachedAnimation()
    {
        // _selected is checked again because DeleteEquipMinimon may clear it after the call was
        // scheduled.
        if(_selected == true)
        {
            _stage.PlayAnim((int)StageState.Attach);
        }
    }

    public void DeleteEquipMinimon()
    {
        _index = 0;

        if(null != _minimonBase)
        {
            if (null != _parentContainer)
            {
                // The model is detached from the list container before its object is destroyed.
                _parentContainer.RemoveChild(_minimonBase._minimon.gameObject);
            }
            Destroy(_minimonBase.gameObject);
        }

        _selected = false;
        _stage.PlayAnim((int)StageState.Normal);

        // Expects at least five star objects, and hides every one of them.
        for (int i = 0; i < 5; i++)
        {
            _stars[i].SetActive(false);
        }
        _minimonName.gameObject.SetActive(false);
        _inUse.SetActive(false);
    }

    public void SetEquipMinimon(int id, int grade)
    {
        // Id 0 is the empty-slot value, so the slot is left unchanged.
        if(id == 0)
        {
            return;
        }

        _grade = grade;

        _index = id;
        _selected = true;
        _stage.PlayAnim((int)StageState.Attach);

        _inUse.SetActive(true);
        _minimonName.gameObject.SetActive(true);
        string minimonName = MinimonManager.GetMinimonName((MinimonList)id);
        _minimonName.Text = minimonName;
        _minimonNameShadow.Text = minimonName;
        for (int i = 0; i < 5; i++)
        {
            // At most one star is lit: grade 3 lights index 2. A grade outside 1 to 5 lights none.
            if(grade - 1 == i)
            {
                _stars[i].SetActive(true);
            }
            else
            {
                _stars[i].SetActive(false);
            }
        }

        // Any earlier model is removed first, so the slot holds one model at a time.
        if(null != _minimonBase)
        {
            if (null != _parentContainer)
            {
                _parentContainer.RemoveChild(_minimonBase._minimon.gameObject);
            }
            Destroy(_minimonBase.gameObject);
        }

        _minimonBase = MinimonManager.Instance.CreateMinimon(id, _minimonPos);
        _minimonBase.transform.localPosition = Vector3.zero;

        // The slot is activated for AddChild if it was inactive, then returned to its prior state.
        bool isActive = gameObject.activeSelf;
        if(!isActive)
        {
            gameObject.SetActive(true);
        }

        if (null != _parentContainer)
        {
            _parentContainer.AddChild(_minimonBase._minimon.gameObject);
        }
        if(!isActive)
        {
            gameObject.SetActive(false);
        }
    }

    void SlotOpenButtonClicked()
    {
        Logger.Log("SlotOpenButtonClicked");
        Speaker.instance.Play(SoundTags.Button);
        if (!_isCompleatedMission)
        {
            // The dialog's OK action opens the quest popup.
            ShowOkayDialog(string.Format(StringValues.QuestSlotNeedClear40, _openPrice), LpLobbyControl.instance.RequestPopQuest);
            return;
        }

        if (_isOpen)
        {
            ShowOkayDialog("ERR_AREADY_OWNED");
            return;
        }

        // For example, 3 keys against a price of 5 leads to the key shop.
        if(LpLobbyControl.instance.treasureKey < _openPrice)
        {
            ShowOkayDialog(StringValues.GemBoxNoKey, LpLobbyControl.instance.OpenShopBuyKey);
            return;
        }

        // Without a joined lobby, it reconnects instead of sending the request.
        if (Caramel.instance.joinedLobby == null)
        {
            RetryConnect();
            return;
        }

        ShowYesNoDialog(string.Format(StringValues.SubSlotOpenQuestion, _openPrice), () =>
        {
            // The request always names slot 0 for the current user.
            LobbyRelay(MakeMessage(typeof(XXP_TELRERO_V41_0_OpenSubPetSlotToS),
                "userNo", (long)caramel.user._number,
                "subPetSlot", (byte)0)
                );
            LockSlotButton();
        });
    }
   
    /// <summary>
    /// Any pending unlock is cancelled, so a repeat lock restarts the two-second timer.
    /// </summary>
    void LockSlotButton()
    {
        _openButton.controlIsEnabled = false;
        if (this.IsInvoking(UnlockSlotButton))
        {
            this.CancelInvoke(UnlockSlotButton);
        }

        this.Invoke(UnlockSlotButton, 2.0f);
    }

    /// <summary>
    /// Cancelling here stops a pending timer from firing after an early unlock.
    /// </summary>
    public void UnlockSlotButton()
    {
        _openButton.controlIsEnabled = true;
        if (this.IsInvoking(UnlockSlotButton))
        {
            this.CancelInvoke(UnlockSlotButton);
        }
    }

    public void DestroyMySelf()
    {

    }

    public void OnClickedMinimon()
    {
        Logger.Log("OnClickedMinimon index ");
        // An empty open slot shows a message, and an empty locked slot does nothing.
        if(_index != 0)
        {
            MinimonMain.instance.OnClickedMinimon(_index, true, _grade, true);
        }
        else
        {
            if (_isOpen)
            {
                ShowOkayDialog(StringValues.SubSlotClicked);
            }
        }
    }
}
