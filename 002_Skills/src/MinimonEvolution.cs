/*
 * Drives a screen where the player picks a minimon that has at least five copies, sees what its
 * evolution costs against what they own, and relays an evolve request through the lobby.
 * InitMinimonEvolution takes the pet-main message, rebuilds the scrolling grid of frames only when
 * the pet ids differ, then fills the frames in sorted order. Selecting a frame reserves five
 * copies by lowering that frame's count, and OnCancelDeck adds them back. A _minimonID of 0 means
 * the deck is empty. After the request, OnEvolutionResult plays a timed chain of animations, then
 * shows the result popup and resets the deck.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

public class MinimonEvolution : CaramelBehaviour
{
    /// <summary>
    /// Minimon model created on the deck for the selected id; the old one is destroyed whenever the
    /// deck is reset or replaced.
    /// </summary>
    private MinimonBase _minimonBase = null;
    /// <summary>
    /// Frame of the minimon on the deck; its count has already been lowered by five, and
    /// OnCancelDeck raises it again.
    /// </summary>
    private MinimonFrame _minimonFrame = null;
    /// <summary>
    /// Lookup from pet id to its frame, sized by MinimonManager's minimon count; ids at or beyond
    /// that size get no entry.
    /// </summary>
    private MinimonFrame[] _frame;

    // 미니몬 덱 생성에 필요한 오브젝트.
    public UIScrollList _list = null;
    /// <summary>
    /// Row prefab cloned once per row of frames by InitFrameSet.
    /// </summary>
    public MinimonFrameListItem _minimonFrameListItem = null;

    private const int SLOT_COUNT = 4;
    /// <summary>
    /// Rows of frames; null until the first InitFrameSet, and that null forces a rebuild in
    /// InitMinimonEvolution.
    /// </summary>
    private MinimonFrameListItem[] _minimonFrames = null;

    /// <summary>
    /// Pet list the rows were last built from, compared id by id with each new message.
    /// </summary>
    private List<XXP_TELRERO_V41_0_PetSlot> _petInventory = null;
    /// <summary>
    /// Item counts indexed by material type minus 100, so type 103 reads entry 3.
    /// </summary>
    private List<ushort> _lstInventory = null;

    /// <summary>
    /// SetDescription compares the satisfied-material count against this value minus one, so
    /// exactly four satisfied materials shows the ready text.
    /// </summary>
    private const int EVOLUTION_MINIMON_COUNT = 5;
    public SpriteText _desc = null;
    public SpriteText _descShadow = null;

    public GameObject _saleMark = null;
    public SpriteText _price = null;

    public UIButton _minimonCancelBtn = null;
    /// <summary>
    /// The material arrays share slot indexes: 0 chest, 1 key, 2 popcoin, 3 any item;
    /// InitFusionDeck walks _materialBG.Length and indexes _ballAni and _starAni with the same i,
    /// so those must be at least as long.
    /// </summary>
    public SpriteText[] _materialCount = null;
    public SpriteText[] _materialCountShadow = null;
    public PackedSprite[] _materialBG = null;
    public PackedSprite[] _materialIcon = null;
    public GameObject[] _materialAni = null;

    public GameObject _minimonDeck = null;
    public GameObject _deckLightAni = null;
    public GameObject _star = null;

    public MinimonHatchResult _resultPopup = null;
    public GameObject[] _ballAni = null;
    public ParticleEmitter[] _starAni = null;
    public GameObject _evolveDeckAni = null;

    public UIButton _evolutionButton = null;

    /// <summary>
    /// Id of the minimon on the deck; 0 means none, which blocks the evolution button and the count
    /// refund.
    /// </summary>
    private int _minimonID = 0;

    /// <summary>
    /// InitFusionDeck runs first, so any deck left from before is cleared before the frames are
    /// refilled from the message.
    /// </summary>
    public void InitMinimonEvolution(XXP_TELRERO_V41_0_EvolvePetMainToC msg)
    {
        Logger.Log("InitMinimonEvolution");

        InitFusionDeck();

        //펫 리스트가 없거나, 내 펫 inventory 리스트와 펫리스트가 다르면 다시 Create
        bool bChanged = false;
        // On the first call _petInventory is null and no comparison runs; the null _minimonFrames
        // forces the build instead. Ids are compared by position, and the stored list was sorted
        // in place by SettingFrameSet, so only the same ids in the same sorted order count as
        // unchanged.
        if (_petInventory != null)
        {
            if (_petInventory.Count == msg.petInventory.Count)
            {
                for (int i = 0; i < msg.petInventory.Count; i++)
                {
                    if (_petInventory[i].id != msg.petInventory[i].id)
                    {
                        bChanged = true;
                        break;
                    }
                }
            }
            else
            {
                bChanged = true;
            }
        }

        if (_minimonFrames == null || bChanged)
        {
            Logger.Log("InitFrameSet");
            InitFrameSet(msg.petInventory);
            // The message's list itself is kept, not a copy, and SettingFrameSet sorts this same
            // list below.
            _petInventory = msg.petInventory;
        }

        _lstInventory = msg.itemInventory;

        // The sale mark is shown only while the price event is on.
        _saleMark.SetActive(msg.onPriceEvent);
        _price.Text = msg.price.ToString();

        SettingFrameSet(msg.petInventory);

        // Select marks come on once every frame holds its pet.
        ShowSelectMark(true);
    }

    /// <summary>
    /// Returns the deck to its empty state and unlocks input through SetButtonEnable(true). It does
    /// not give back the five reserved copies; OnCancelDeck does that before calling here.
    /// </summary>
    void InitFusionDeck()
    {
        _minimonID = (int)0;
        if (null != _minimonBase)
        {
            Destroy(_minimonBase.gameObject);
        }
        _minimonCancelBtn.controlIsEnabled = false;
        _minimonCancelBtn.gameObject.SetActive(false);

        _deckLightAni.animation.Stop();
        _deckLightAni.SetActive(false);
        _star.SetActive(false);

        _evolveDeckAni.animation.Stop();
        _evolveDeckAni.SetActive(false);

        _minimonDeck.SetActive(false);

        for (int i = 0; i < _materialBG.Length; i++)
        {
            _materialBG[i].PlayAnim(0);
            _materialCount[i].gameObject.SetActive(false);
            _materialIcon[i].gameObject.SetActive(false);
            _ballAni[i].animation.Stop();
            _ballAni[i].SetActive(false);
            _starAni[i].emit = false;
            _materialAni[i].animation.Stop();
            // Restores the scale that a played material animation may have left changed.
            _materialAni[i].transform.localScale = Vector3.one;
        }

        // Called with no count, so the default description is shown.
        SetDescription();

        SetButtonEnable(true);
    }

    /// <summary>
    /// Picks the text from the number of satisfied materials: 4 gives the ready text, 0 the default
    /// text, and any other value (1 to 3, or 5 and up) the not-enough-material text.
    /// </summary>
    void SetDescription(int evolveConditionCnt = (int)0)
    {
        if (evolveConditionCnt == (int)(EVOLUTION_MINIMON_COUNT - 1))
        {
            _desc.Text = StringValues.MinimonEvolutionReady;
            _descShadow.Text = StringValues.MinimonEvolutionReady;
        }
        else if (evolveConditionCnt == (int)0)
        {
            _desc.Text = StringValues.MinimonEvolutionDesc;
            _descShadow.Text = StringValues.MinimonEvolutionDesc;
        }
        else
        {
            _desc.Text = StringValues.EvolutionNotEnoughMaterial;
            _descShadow.Text = StringValues.EvolutionNotEnoughMaterial;
        }
    }

    /// <summary>
    /// Rebuilds the list with one leading item from prefabItems[0], then rows of frames. Example:
    /// 10 pets give CeilToInt(10 / 4f) = 3 rows; with four frames per row that is 12 slots, the
    /// last two are hidden, and so is any slot whose pet id does not fit _frame.
    /// </summary>
    public void InitFrameSet(List<XXP_TELRERO_V41_0_PetSlot> petInventory)
    {
        _list.ClearList(true);
        _list.CreateItem(_list.prefabItems[0].item);
        _frame = new MinimonFrame[MinimonManager.Instance.GetMinimonCount()];

        // The 4f forces float division; integer division would give 2 for 10 pets and drop the
        // partial row.
        int frameSetCount = Mathf.CeilToInt(petInventory.Count / 4f);
        Logger.LogWarning("minimon count = " + petInventory.Count + ", frameSet Count = " + frameSetCount);
        _minimonFrames = new MinimonFrameListItem[frameSetCount];

        int count = 0;

        for (int i = 0; i < _minimonFrames.Length; i++)
        {
            _minimonFrames[i] = _list.CreateItem(_minimonFrameListItem.gameObject) as MinimonFrameListItem;
            for (int j = 0; j < _minimonFrames[i].frames.Length; j++)
            {
                if (count < petInventory.Count && petInventory[count].id < _frame.Length)
                {
                    _frame[petInventory[count].id] = _minimonFrames[i].frames[j];
                }
                else
                {
                    _minimonFrames[i].frames[j].gameObject.SetActive(false);
                }
                // count rises for every slot, hidden or not, so slot k of the grid always maps to
                // pet k.
                count++;
            }
        }
    }

    /// <summary>
    /// Sorts the given list in place with SortMinimon, then hands each pet to the next frame in row
    /// order, stopping once pets run out.
    /// </summary>
    public void SettingFrameSet(List<XXP_TELRERO_V41_0_PetSlot> petInventory)
    {
        int count = 0;
        petInventory.Sort(SortMinimon);
        for (int i = 0; i < _minimonFrames.Length; i++)
        {
            for (int j = 0; j < _minimonFrames[i].frames.Length; j++)
            {
                if (count >= petInventory.Count)
                    break;

                _minimonFrames[i].frames[j].DoActiveTask(() =>
                    {
                        _minimonFrames[i].frames[j].InitMinimonFrame(petInventory[count], true, false);
                    });

                count++;
            }
        }

        // The list camera is refreshed and scrolled back to the top after its content changed.
        _list.UpdateCamera();
        _list.ScrollListTo(0);
    }

    /// <summary>
    /// Orders by petCount descending, then id descending. Example: (count 3, id 2), (7, 1), (3, 5)
    /// sort to (7, 1), (3, 5), (3, 2).
    /// </summary>
    private int SortMinimon(XXP_TELRERO_V41_0_PetSlot lhs, XXP_TELRERO_V41_0_PetSlot rhs)
    {
        int comp = rhs.petCount.CompareTo(lhs.petCount);
        if (comp == 0)
        {
            return rhs.id.CompareTo(lhs.id);
        }
        return comp;
    }

    public void OnMinimonSelect(int minimonIndex, int starLevel, MinimonFrame frame)
    {
        Speaker.instance.Play(SoundTags.Button);

        // Choosing the minimon already on the deck returns early, so five more copies are not
        // taken from the same frame; the sound still plays.
        if (_minimonID == minimonIndex)
            return;

        // Cancelling first gives back the previous minimon's five copies before the new one is
        // set.
        OnCancelDeck();

        SetMinimonDeck(minimonIndex, starLevel, frame);
    }

    /// <summary>
    /// Needs at least five copies in the frame; with fewer a dialog is shown and the deck stays
    /// empty, as OnCancelDeck already cleared it. Otherwise five copies are reserved, e.g. a count
    /// of 7 shows 2 while the minimon is on the deck.
    /// </summary>
    private void SetMinimonDeck(int minimonIndex, int starLevel, MinimonFrame frame)
    {
        Logger.Log("SetMinimonDeck _minimonFrame.count = " + frame.count);
        if (frame.count < 5)
        {
            Logger.Log("EvolutionNotEnoughPet!!!");
            ShowOkayDialog(StringValues.EvolutionNotEnoughPet, null, null);
            return;
        }

        _minimonID = minimonIndex;
        _minimonFrame = frame;
        _minimonFrame.count -= 5;
        Logger.Log("_minimonFrame.count = " + _minimonFrame.count);

        if (null != _minimonBase)
        {
            Destroy(_minimonBase.gameObject);
        }

        _minimonDeck.SetActive(true);
        _minimonBase = MinimonManager.Instance.CreateMinimon(_minimonID, _minimonDeck.transform);
        _minimonBase.transform.localPosition = new Vector3(0, 0, -1);
        _minimonBase.name = "Minimon";

        _minimonCancelBtn.controlIsEnabled = true;
        _minimonCancelBtn.gameObject.SetActive(true);

        _deckLightAni.animation.Play();
        _deckLightAni.SetActive(true);
        _star.SetActive(true);

        Logger.Log("frame._lstMaterialInfo.Count = " + frame._lstMaterialInfo.Count);

        // Counts the materials whose owned amount meets the price; this count chooses the
        // description.
        int grantCount = 0;
        for (int i = 0; i < frame._lstMaterialInfo.Count; i++)
        {
            Logger.Log("frame._lstMaterialInfo[i].materialType = " + frame._lstMaterialInfo[i].materialType + " count = " + frame._lstMaterialInfo[i].priceCount);
            int materialIndex = frame._lstMaterialInfo[i].materialType;
            int priceCount = (int)frame._lstMaterialInfo[i].priceCount;
            int getCount = 0;
            // Only the owned amount takes the first colour tag when it is short; the slash and
            // price always use the default tag. Example: own 3, need 5 gives
            // "[#FFF752]3[#FFFEE1]/5".
            string countStr = "[#FFFEE1]";
            switch (materialIndex)
            {
                case (int)MaterialType.MAT_TP_TREASURECHEST:
                    getCount = LpLobbyControl.instance.treasureChest;

                    countStr = (getCount < priceCount) ? "[#FFF752]" : "[#FFFEE1]";
                    _materialCount[0].Text = countStr + getCount + "[#FFFEE1]/" + priceCount;
                    _materialCount[0].gameObject.SetActive(true);

                    _materialCountShadow[0].Text = _materialCount[0].Text;
                    _materialIcon[0].gameObject.SetActive(true);
                    _materialBG[0].PlayAnim((LpLobbyControl.instance.treasureChest >= priceCount) ? 1 : 0);
                    break;
                case (int)MaterialType.MAT_TP_TREASUREKEY:
                    getCount = LpLobbyControl.instance.treasureKey;

                    countStr = (getCount < priceCount) ? "[#FFF752]" : "[#FFFEE1]";
                    _materialCount[1].Text = countStr + getCount + "[#FFFEE1]/" + priceCount;
                    _materialCount[1].gameObject.SetActive(true);

                    _materialCountShadow[1].Text = _materialCount[1].Text;
                    _materialIcon[1].gameObject.SetActive(true);
                    _materialBG[1].PlayAnim((LpLobbyControl.instance.treasureKey >= priceCount) ? 1 : 0);
                    break;
                case (int)MaterialType.MAT_TP_POPCOIN:
                    getCount = LpLobbyControl.instance.popcoins;

                    countStr = (getCount < priceCount) ? "[#FFF752]" : "[#FFFEE1]";
                    _materialCount[2].Text = countStr + getCount + "[#FFFEE1]/" + priceCount;
                    _materialCount[2].gameObject.SetActive(true);

                    _materialCountShadow[2].Text = _materialCount[2].Text;
                    _materialIcon[2].gameObject.SetActive(true);
                    _materialBG[2].PlayAnim((LpLobbyControl.instance.popcoins >= priceCount) ? 1 : 0);
                    break;
                case (int)MaterialType.MAT_TP_LASTSPURT:
                // Every item material shares slot 3; minus 100 picks both the inventory entry and
                // the icon frame. If several item materials are listed, the last one written stays
                // in the slot.
                case (int)MaterialType.MAT_TP_MULTIPLE_SCORE:
                case (int)MaterialType.MAT_TP_EASYCOMBO:
                case (int)MaterialType.MAT_TP_COLOR_SPLASH:
                case (int)MaterialType.MAT_TP_TIME_PLUS:
                case (int)MaterialType.MAT_TP_COMBINATION:
                case (int)MaterialType.MAT_TP_SPECIAL_CANDY:
                    // With no inventory entry for the item, getCount stays 0, so the material
                    // counts as short.
                    if (_lstInventory.Count > materialIndex - 100)
                    {
                        getCount = _lstInventory[materialIndex - 100];
                    }
                    countStr = (getCount < priceCount) ? "[#FFF752]" : "[#FFFEE1]";
                    _materialCount[3].Text = countStr + getCount + "[#FFFEE1]/" + priceCount;
                    _materialCount[3].gameObject.SetActive(true);

                    _materialCountShadow[3].Text = _materialCount[3].Text;
                    _materialIcon[3].gameObject.SetActive(true);
                    _materialIcon[3].PlayAnim(materialIndex - 100);
                    _materialBG[3].PlayAnim((getCount >= priceCount) ? 1 : 0);
                    break;
            }

            if (getCount >= priceCount)
            {
                grantCount++;
            }
        }

        // Select marks are hidden while a minimon is on the deck.
        ShowSelectMark(false);
        SetDescription(grantCount);
    }

    private void ShowSelectMark(bool bShow)
    {
        for (int i = 0; i < _minimonFrames.Length; i++)
        {
            for (int j = 0; j < _minimonFrames[i].frames.Length; j++)
            {
                _minimonFrames[i].frames[j].SetSelectEvolutionMark(bShow);
            }
        }
    }
    /// <summary>
    /// Resets the deck and brings the select marks back.
    /// </summary>
    public void ClearMinimonDeck()
    {
        InitFusionDeck();
        ShowSelectMark(true);
    }

    /// <summary>
    /// The implicit bool test on the frame is false when it is null or destroyed. Because
    /// InitFusionDeck sets _minimonID to 0, a second cancel adds nothing back.
    /// </summary>
    public void OnCancelDeck()
    {
        if ((_minimonID != 0) && _minimonFrame)
        {
            _minimonFrame.count += 5;
        }
        ClearMinimonDeck();
    }

    public void OnCancelButtonClicked()
    {
        Speaker.instance.Play(SoundTags.Close);

        OnCancelDeck();
    }

    /// <summary>
    /// Checks each material in list order and stops at the first shortfall with a dialog naming
    /// that material. If all pass, it sends the request with the user number and pet id and locks
    /// input.
    /// </summary>
    public void OnEvolutionButtonClicked()
    {
        Logger.Log("OnEvolutionButtonClicked");
        Speaker.instance.Play(SoundTags.Button);

        if (_minimonID == 0)
        {
            ShowOkayDialog(StringValues.SelectEvolutionPet, null, null);
            return;
        }

        for (int i = 0; i < _minimonFrame._lstMaterialInfo.Count; i++)
        {
            int materialIndex = _minimonFrame._lstMaterialInfo[i].materialType;
            int priceCount = (int)_minimonFrame._lstMaterialInfo[i].priceCount;
            switch (materialIndex)
            {
                case (int)MaterialType.MAT_TP_TREASURECHEST:
                    if (LpLobbyControl.instance.treasureChest < priceCount)
                    {
                        ShowOkayDialog(string.Format(StringValues.EvolutionNotEnoughItem, StringValues.TreasureChest), null, null);
                        return;
                    }
                    break;
                case (int)MaterialType.MAT_TP_TREASUREKEY:
                    if (LpLobbyControl.instance.treasureKey < priceCount)
                    {
                        ShowOkayDialog(string.Format(StringValues.EvolutionNotEnoughItem, StringValues.TreasureKey), null, null);
                        return;
                    }
                    break;
                case (int)MaterialType.MAT_TP_POPCOIN:
                    if (LpLobbyControl.instance.popcoins < priceCount)
                    {
                        ShowOkayDialog(string.Format(StringValues.EvolutionNotEnoughItem, StringValues.PopCoin), null, null);
                        return;
                    }
                    break;
                case (int)MaterialType.MAT_TP_LASTSPURT:
                    // The item checks read the inventory only when it has an entry for the item;
                    // with no entry the check does not stop the request.
                    if (_lstInventory.Count > materialIndex - 100 && _lstInventory[materialIndex - 100] < priceCount)
                    {
                        ShowOkayDialog(string.Format(StringValues.EvolutionNotEnoughItem, StringValues.LastSpurt), null, null);
                        return;
                    }
                    break;
                case (int)MaterialType.MAT_TP_MULTIPLE_SCORE:
                    if (_lstInventory.Count > materialIndex - 100 && _lstInventory[materialIndex - 100] < priceCount)
                    {
                        ShowOkayDialog(string.Format(StringValues.EvolutionNotEnoughItem, StringValues.Multiplier), null, null);
                        return;
                    }
                    break;
                case (int)MaterialType.MAT_TP_EASYCOMBO:
                    if (_lstInventory.Count > materialIndex - 100 && _lstInventory[materialIndex - 100] < priceCount)
                    {
                        ShowOkayDialog(string.Format(StringValues.EvolutionNotEnoughItem, StringValues.EasyCombo), null, null);
                        return;
                    }
                    break;
                case (int)MaterialType.MAT_TP_COLOR_SPLASH:
                    if (_lstInventory.Count > materialIndex - 100 && _lstInventory[materialIndex - 100] < priceCount)
                    {
                        ShowOkayDialog(string.Format(StringValues.EvolutionNotEnoughItem, StringValues.ColorSplash), null, null);
                        return;
                    }
                    break;
                case (int)MaterialType.MAT_TP_TIME_PLUS:
                    if (_lstInventory.Count > materialIndex - 100 && _lstInventory[materialIndex - 100] < priceCount)
                    {
                        ShowOkayDialog(string.Format(StringValues.EvolutionNotEnoughItem, StringValues.TimePlus), null, null);
                        return;
                    }
                    break;
                case (int)MaterialType.MAT_TP_COMBINATION:
                    if (_lstInventory.Count > materialIndex - 100 && _lstInventory[materialIndex - 100] < priceCount)
                    {
                        ShowOkayDialog(string.Format(StringValues.EvolutionNotEnoughItem, StringValues.Combination), null, null);
                        return;
                    }
                    break;
                case (int)MaterialType.MAT_TP_SPECIAL_CANDY:
                    if (_lstInventory.Count > materialIndex - 100 && _lstInventory[materialIndex - 100] < priceCount)
                    {
                        ShowOkayDialog(string.Format(StringValues.EvolutionNotEnoughItem, StringValues.SuperCandy), null, null);
                        return;
                    }
                    break;
            }
        }

        // A reconnect is tried when no lobby is joined; the relay below is sent either way.
        if (caramel.joinedLobby == null)
        {
            RetryConnect();
        }

        LobbyRelay(MakeMessage(typeof(XXP_LINEPANGPANG_V41_0_EvolvePetToS),
            "userNo", (long)caramel.user._number,
            "petId", (ushort)_minimonID
            ));

        // Input stays locked through the result animation until ShowResultPopup calls
        // InitFusionDeck, which unlocks it.
        SetButtonEnable(false);
    }

    /// <summary>
    /// Kept for ShowResultPopup, which Invoke calls by name and so cannot take the result as an
    /// argument.
    /// </summary>
    private XXP_LINEPANGPANG_V41_0_HatchPetResultInfo _info = null;
    public void OnEvolutionResult(XXP_LINEPANGPANG_V41_0_HatchPetResultInfo info)
    {
        Logger.Log("OnEvolutionResult");

        _info = info;
        StartCoroutine(ShowEvolutionResult(info));
    }

    /// <summary>
    /// Waits one frame, then plays the material animations and waits the length of the first one's
    /// clip. It then shows the ball and star effects for 0.2 seconds less than the first ball clip,
    /// shakes the model, and plays the deck animation. Each wait uses the clip of element 0 only.
    /// </summary>
    private IEnumerator ShowEvolutionResult(XXP_LINEPANGPANG_V41_0_HatchPetResultInfo info)
    {
        yield return null;

        Speaker.instance.Play(SoundTags.Evolution);

        for (int i = 0; i < _materialAni.Length; i++)
        {
            _materialAni[i].animation.Play();
        }

        yield return new WaitForSeconds(_materialAni[0].animation.clip.length);

        for (int i = 0; i < _ballAni.Length; i++)
        {
            _ballAni[i].SetActive(true);
            _ballAni[i].animation.Play();
            _starAni[i].emit = true;
        }

        yield return new WaitForSeconds(_ballAni[0].animation.clip.length - 0.2f);

        for (int i = 0; i < _ballAni.Length; i++)
        {
            _ballAni[i].SetActive(false);
            _ballAni[i].animation.Stop();
            _starAni[i].emit = false;
        }

        // When the shake ends, the callback plays the deck animation and schedules the popup 0.1
        // seconds after that clip's length.
        Shake.Do(_minimonBase.gameObject, new Vector3(6, 0, 0), 4f, 0.5f, 0, null, (empty) =>
        {
            _evolveDeckAni.SetActive(true);
            _evolveDeckAni.animation.Play();
            // Invoke finds the method by its string name, so renaming ShowResultPopup breaks this
            // call.
            Invoke("ShowResultPopup", _evolveDeckAni.animation.clip.length + 0.1f);
        });
    }

    /// <summary>
    /// Puts the popup under this object at z -10, fills it from the stored result, then resets the
    /// deck. The five copies taken at selection are not added back, and input is unlocked.
    /// </summary>
    private void ShowResultPopup()
    {
        if (null != _resultPopup)
        {
            _resultPopup.gameObject.SetActive(true);
            _resultPopup.transform.parent = this.transform;
            _resultPopup.transform.localPosition = new Vector3(0, 0, -10.0f);

            _resultPopup.SetMinimonResult(_info.petIDResult, _info.petGrade, (int)_info.petCount, _info.isEvolvable, _info.evolvedPetId, false);
        }

        InitFusionDeck();
    }

    /// <summary>
    /// Returns to the messages screen when the lobby came from there; otherwise it asks for the pet
    /// main screen again.
    /// </summary>
    public void OnEvolutionCloseButtonClicked()
    {
        Speaker.instance.Play(SoundTags.Close);
        if (LpLobbyControl.instance.previousState == LobbyState.Messages)
        {
            LpLobbyControl.instance.OnMessageButtonClicked();
        }
        else
        {
            LpLobbyControl.instance.RequestPetMain();
        }
    }

    /// <summary>
    /// Locks or unlocks the UIManager's input together with the evolution button, so both are
    /// always in the same state.
    /// </summary>
    public void SetButtonEnable(bool enable)
    {
        if (enable)
        {
            UIManager.instance.UnlockInput();
        }
        else
        {
            UIManager.instance.LockInput();
        }

        _evolutionButton.controlIsEnabled = enable;
    }
}
