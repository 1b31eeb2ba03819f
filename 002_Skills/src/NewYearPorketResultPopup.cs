/*
 * Shows the lucky pocket popup in one of two modes recorded in _popupType. SetGainLuckyBag (mode
 * 0) shows a received pocket with its image, count and message, and SetPorketOpenReward (mode 1)
 * shows the reward from opening one through the reward icon. On OK, mode 1 just closes, while mode
 * 0 may first reopen the event screen through the lobby control. Closing deactivates the popup and
 * moves it under "/popups", undoing the reparenting NewYearEvent.OpenRewardToC does. MakeFrame and
 * MakeMinimon build child objects that SetPorketOpenReward later destroys.
 */
using UnityEngine;

public class NewYearPorketResultPopup : PackedSprite
{
    public PackedSprite _luckyBag;
    public PackedSprite _luckyBagText;
    public PackedSprite _luckyBagBrown;

    public GameObject _porketReward;
    public SpriteText _itemCount;
    public Transform _rewardTransform;
    public PackedSprite _itemAndRuby;
    public PackedSprite _frameBG;
    PackedSprite _frame;
    MinimonBase _minimon;
    public SpriteText _description_main;
    public SpriteText _description_main_shadow;
    public GameObject _description_sub;
    int _popupType; // 0: gain popup, 1: open popup
    public RewardIcon _rewardIcon;

    void OnCloseButtonClicked()
    {
        Logger.Log("OnCloseButtonClicked");
        Speaker.instance.Play(SoundTags.Close);
        gameObject.SetActive(false);
        // If "/popups" is missing the popup stays hidden under its current parent.
        GameObject popupRoot = GameObject.Find("/popups");
        if (null != popupRoot)
        {
            transform.parent = popupRoot.transform;
        }
    }
    void OnOkButtonClicekd()
    {
        Logger.Log("OnOkButtonClicekd");
        if (_popupType == 1)
            OnCloseButtonClicked();
        else
        {
            // In gain mode the event screen is opened only when there is no game root or it is
            // inactive.
            if (CaramelBehaviour.gameRoot == null || CaramelBehaviour.gameRoot.activeSelf == false)
                LpLobbyControl.instance.LuckyPocketEventButtonClicked();

            gameObject.SetActive(false);
            GameObject popupRoot = GameObject.Find("/popups");
            if (null != popupRoot)
            {
                transform.parent = popupRoot.transform;
            }
        }
    }

    public void SetGainLuckyBag(int porketType, int pocketCount, bool isNextBonus)
    {
        _popupType = 0;
        string compName = string.Empty;
        int soundIndex = -1;
        // Maps the pocket type to an image index from 0 to 4 and a display name.
        switch ((LuckyPocketType)porketType)
        {
            case LuckyPocketType.LP_TP_PLATINUM:
                soundIndex = 0;
                compName = StringValues.LuckyBagPla;
                break;
            case LuckyPocketType.LP_TP_GOLD:
                soundIndex = 1;
                compName = StringValues.LuckyBagGold;
                break;
            case LuckyPocketType.LP_TP_SILVER:
                soundIndex = 2;
                compName = StringValues.LuckyBagSilver;
                break;
            case LuckyPocketType.LP_TP_BRONZE:
                soundIndex = 3;
                compName = StringValues.LuckyBagBronze;
                break;
            case LuckyPocketType.LP_TP_LUCKY:
                soundIndex = 4;
                compName = StringValues.LuckyBagLucky;
                break;
        }
        // An unknown type logs an error and returns before the popup is shown, leaving it as it
        // was.
        if(soundIndex == -1) { Logger.LogError("SetGainLuckyBag Error"); return; }

        gameObject.SetActive(true);
        CaramelBehaviour.AdjustPosition(transform, 50f);
        _luckyBag.gameObject.SetActive(true);
        _rewardIcon.gameObject.SetActive(false);
        // Starts animation 0 at the per-type index and pauses at once, so the sprite holds that
        // one image.
        _luckyBag.PlayAnim(0, soundIndex);
        _luckyBag.PauseAnim();

        // Japanese uses the text-style image set, any other language the brown one, both picked by
        // the same index.
        if (LPUIManager.language == SystemLanguage.Japanese)
        {
            _luckyBagBrown.gameObject.SetActive(false);
            _luckyBagText.gameObject.SetActive(true);
            _luckyBagText.PlayAnim(0, soundIndex);
            _luckyBagText.PauseAnim();
        }
        else
        {
            _luckyBagText.gameObject.SetActive(false);
            _luckyBagBrown.gameObject.SetActive(true);
            _luckyBagBrown.PlayAnim(0, soundIndex);
            _luckyBagBrown.PauseAnim();
        }

        // A count of 3 reads "X3"; a count of 1 or less hides the label.
        if (pocketCount > 1)
        {
            _itemCount.Text = "X" + pocketCount.ToString();
            _itemCount.gameObject.SetActive(true);
        }
        else
            _itemCount.gameObject.SetActive(false);

        _description_main.Text = _description_main_shadow.Text = string.Format(StringValues.LuckyBagGet, compName);

        Vector3 textPos = _description_main.transform.localPosition;
        // With the bonus line shown, the main text sits at a higher fixed y so the two lines don't
        // overlap.
        if (isNextBonus == true)
        {
            _description_sub.SetActive(true);
            textPos.y = -71.52368f;
        }
        else
        {
            _description_sub.SetActive(false);
            textPos.y = -111.4558f;
        }
        _description_main.transform.localPosition = textPos;
    }

    public void SetPorketOpenReward(int rewardType, int rewardAmount)
    {
        _description_sub.SetActive(false);
        _popupType = 1;
        gameObject.SetActive(true);
        CaramelBehaviour.AdjustPosition(transform,10f);
        _luckyBag.gameObject.SetActive(false);
        // Resets the main text to the position used when there is no bonus line, since a gain
        // popup may have raised it.
        Vector3 textPos = _description_main.transform.localPosition;
        _description_sub.SetActive(false);
        textPos.y = -111.4558f;
        _description_main.transform.localPosition = textPos;
        // Clears any minimon or frame left from an earlier display before the reward icon is
        // shown.
        if (null != _minimon)
        {
            Destroy(_minimon.gameObject);
        }
        if (null != _frame)
        {
            Destroy(_frame.gameObject);
        }
        _frameBG.gameObject.SetActive(false);

        _rewardIcon.gameObject.SetActive(true);
        _rewardIcon.PerformRewardIcon(rewardType, (uint)rewardAmount);
        // The name is read only after PerformRewardIcon, so it reflects the reward just set.
        string _rewardName = _rewardIcon.GetItemNameAndCount();

        _description_main.Text = _description_main_shadow.Text = string.Format(StringValues.LuckyBagOpenReward, _rewardName);

        _itemCount.gameObject.SetActive(false);
    }

    void MakeFrame(int frameIndex)
    {
        if (_frame != null)
         {
              // The old frame is destroyed immediately so it is gone before the new one is created
              // under the same background.
              DestroyImmediate(_frame.gameObject);
         }
         _frame = FrameManager.Instance.CreateFrame(frameIndex, _frameBG.transform);
         // A z of -1 keeps the frame in front of its background.
         _frame.transform.localPosition = new Vector3(0, 0, -1);
         _frame.transform.localScale = Vector3.one;
    }

    void MakeMinimon(int minimon)
    {
        // The new minimon replaces the field, and it is placed and scaled to 1.5 only if creation
        // succeeded.
        _minimon = MinimonManager.Instance.CreateMinimon(minimon, _rewardTransform);
        if (null != _minimon)
        {
            _minimon.transform.localPosition = Vector3.zero;
            _minimon.transform.localScale = new Vector3(1.5f, 1.5f, 1f);
        }
        // The sound plays even when no minimon could be created.
        MinimonManager.Instance.PlayMinimonSound(minimon);
    }
}
