/*
 * Shows a single reward as an icon built from child sprites. PerformRewardIcon maps the numeric
 * reward type to one of three display kinds, turns on only that kind's objects, then fills them
 * in. Item rewards freeze the item sprite on a frame chosen from the reward code and show an "X"
 * count. Frame and minimon rewards replace the child object with a new instance from FrameManager
 * or MinimonManager, placed at the old scale and position. The last type and parameter are kept so
 * the instance GetItemNameAndCount can build the matching localized label later.
 */
using UnityEngine;

public class RewardIcon : MonoBehaviour
{
    // シーン上にいると思われるオブジェクトに対しては _をPrefixとして付けます。
    // これによってSerializedFieldかどうかを判断しやすくなります
    public PackedSprite _item;
    public PackedSprite _frame;
    public PackedSprite _frameBackground;
    /// <summary>
    /// Process_Frame and Process_Minimon replace the objects behind _frame and _minimon at runtime,
    /// so after those runs these fields point to the newly created objects.
    /// </summary>
    public MinimonBase _minimon;
    public SpriteText _count;

    /// <summary>
    /// Both factors are 1.0, so frame and minimon icons end at unit scale, the same as the reset in
    /// PerformRewardIcon.
    /// </summary>
    private const float FRAME_SCALE_FACTOR = 1.0f;
    private const float MINIMON_SCALE_FACTOR = 1.0f;

    public enum IconType
    {
        /// <summary>
        /// INVALID marks reward types that GetIconType does not recognise; PerformRewardIcon then
        /// skips both activation and type processing.
        /// </summary>
        ICON_TYPE_INVALID = -1,
        ICON_TYPE_ITEM,
        ICON_TYPE_FRAME,
        ICON_TYPE_MINIMON,
    }

    private IconType _iconType = IconType.ICON_TYPE_ITEM;
    /// <summary>
    /// Raw type and parameter from the last PerformRewardIcon call, read by the parameterless
    /// GetItemNameAndCount; before any call both are 0.
    /// </summary>
    private int _rewardType;
    private uint _rewardPrm = 0;

    /// <summary>
    /// レワードの種別とアイテム数を渡して、アイコンを生成する
    /// </summary>
    /// <param name="rewardType"></param>
    /// <param name="rewardPrm"></param>
    public void PerformRewardIcon(int rewardType, uint rewardPrm)
    {
        // Scale is reset first because the frame and minimon paths set it through their factors;
        // item icons keep this unit scale.
        transform.localScale = Vector3.one;

        // These are stored before the type check, so an unrecognised reward is still remembered
        // for the label.
        _rewardType = rewardType;
        _rewardPrm = rewardPrm;

        // 報酬種類をタイプ化
        _iconType = GetIconType(rewardType);

        // For an invalid type the child objects keep whatever active state they had from earlier
        // use. Activation runs before type processing, and the frame and minimon paths then
        // destroy and recreate the object that was just activated.
        if (_iconType != IconType.ICON_TYPE_INVALID)
        {
            // そのタイプに対応する子ゲームオブジェクトをアクティベート
            PerformGameObjectActivation(_iconType);

            // タイプ固有の処理を実行
            ProcessEachType(_iconType, rewardType, rewardPrm);
        }
    }

    /// <summary>
    /// タイプ固有の処理本体
    /// </summary>
    /// <param name="iconType"></param>
    /// <param name="rewardType"></param>
    /// <param name="rewardPrm"></param>
    private void ProcessEachType(IconType iconType, int rewardType, uint rewardPrm)
    {
        switch (iconType)
        {
            case IconType.ICON_TYPE_ITEM:
                Process_Item(rewardType, rewardPrm);
                break;
            case IconType.ICON_TYPE_FRAME:
                Process_Frame(rewardPrm);
                break;
            case IconType.ICON_TYPE_MINIMON:
                Process_Minimon(rewardPrm);
                break;
        }
    }

    /// <summary>
    /// アイテムを表示する処理
    /// </summary>
    /// <param name="rewardType"></param>
    /// <param name="rewardCount"></param>
    private void Process_Item(int rewardType, uint rewardCount)
    {
        // Ruby is the fallback. Any code not listed below, and code 800 with a parameter other
        // than 1, 2 or 3, shows the Ruby frame.
        eQuestReward index = eQuestReward.Ruby;

        switch (rewardType)
        {
            case 1: index = eQuestReward.Ruby; break;
            case 2: index = eQuestReward.Heart; break;
            case 3: index = eQuestReward.Key; break;
            case 4: index = eQuestReward.PopCoin; break;
            case 100: index = eQuestReward.LastBonus; break;
            case 101: index = eQuestReward.Multiple; break;
            case 102: index = eQuestReward.EasyCombo; break;
            case 105: index = eQuestReward.Combination; break;
            case 103: index = eQuestReward.Splash; break;
            case 104: index = eQuestReward.TimePlus; break;
            case 106: index = eQuestReward.SuperCandy; break;
            // Code 800 uses the parameter as a tier, not a count: 1 is silver, 2 gold and 3
            // platinum. The count is then forced to 1, so type 800 with parameter 2 shows the gold
            // coupon with "X1".
            case 800:
                // 特殊判定
                if (rewardCount == 1)
                {
                    index = eQuestReward.MinimonCoupon_Silver;
                }
                else if (rewardCount == 2)
                {
                    index = eQuestReward.MinimonCoupon_Gold;
                }
                else if (rewardCount == 3)
                {
                    index = eQuestReward.MinimonCoupon_Platinum;
                }
                rewardCount = 1;
                _item.transform.localScale = _item.transform.localScale;
                break;
            case 801:
                index = eQuestReward.MinimonCoupon_Silver;
                _item.transform.localScale = _item.transform.localScale;
                break;
            case 802:
                index = eQuestReward.MinimonCoupon_Gold;
                _item.transform.localScale = _item.transform.localScale;
                break;
            case 803:
                index = eQuestReward.MinimonCoupon_Platinum;
                _item.transform.localScale = _item.transform.localScale;
                break;
            case 5:
                index = eQuestReward.BlockCookie;
                _item.transform.localScale = _item.transform.localScale;
                break;
        }

        // Starting animation 0, jumping to the frame numbered by the eQuestReward value and then
        // pausing leaves the sprite fixed on that single frame.
        _item.PlayAnim(0);
        _item.SetCurFrame((int)index);
        _item.PauseAnim();

        // For example, a count of 5 gives "X5".
        string rewardText = "X" + rewardCount.ToString();
        _count.Text = rewardText;

        // These z offsets are applied to the current position. Each further call on the same icon
        // therefore pushes the item and the count another 0.05 and 0.06 along negative z, and the
        // count always ends 0.01 further than the item.
        Vector3 pos = _item.transform.localPosition;
        pos.z -= 0.05f;
        _item.transform.localPosition = pos;

        Vector3 countPos = _count.transform.localPosition;
        countPos.z -= 0.06f;
        _count.transform.localPosition = countPos;
    }

    /// <summary>
    /// フレームを表示する処理
    /// </summary>
    /// <param name="frameIndex"></param>
    private void Process_Frame(uint frameIndex)
    {
        // The old frame's scale and position are captured so the replacement takes its place. z is
        // lowered by 0.1, and because oldPos comes from the previous frame, this offset builds up
        // on repeated calls.
        Vector3 oldScale = _frame.transform.localScale;
        Vector3 oldPos = _frame.transform.localPosition;
        oldPos.z -= 0.1f;

        if (null != _frame)
        {
            // DestroyImmediate removes the old frame at once, before the new one is created under
            // the same parent.
            DestroyImmediate(_frame.gameObject);
        }

        _frame = FrameManager.Instance.CreateFrame((int)frameIndex, gameObject.transform);
        _frame.transform.localScale = oldScale;
        _frame.transform.localPosition = oldPos;

        // Turning off playAnimOnStart keeps the new frame still instead of animating when it
        // starts.
        _frame.playAnimOnStart = false;

        this.transform.localScale = Vector3.one * FRAME_SCALE_FACTOR;
    }

    /// <summary>
    /// ミニモンを表示する処理
    /// </summary>
    private void Process_Minimon(uint minimonIndex)
    {
        // This follows the same replace-in-place steps as Process_Frame but without a z offset, so
        // repeated calls keep the minimon at its original position.
        Vector3 oldScale = _minimon.transform.localScale;
        Vector3 oldPos = _minimon.transform.localPosition;

        if (null != _minimon)
        {
            DestroyImmediate(_minimon.gameObject);
        }

        _minimon = MinimonManager.Instance.CreateMinimon((int)minimonIndex, this.transform);
        _minimon.transform.localScale = oldScale;
        _minimon.transform.localPosition = oldPos;

        // Only the first Animation found in the new minimon's hierarchy is stopped; a minimon
        // without one is left as created.
        Animation minimonAnim = _minimon.GetComponentInChildren<Animation>();
        if (null != minimonAnim) minimonAnim.Stop();

        this.transform.localScale = Vector3.one * MINIMON_SCALE_FACTOR;
    }

    /// <summary>
    /// 表示するタイプ以外を非表示にする処理
    /// </summary>
    /// <param name="iconType"></param>
    private void PerformGameObjectActivation(IconType iconType)
    {
        // Each case turns on exactly one group and turns off the rest, and _frameBackground is
        // hidden in every case. INVALID has no case, but PerformRewardIcon never passes it.
        switch (iconType)
        {
            case IconType.ICON_TYPE_ITEM:
                _item.gameObject.SetActive(true);
                _count.gameObject.SetActive(true);
                _frame.gameObject.SetActive(false);
                _frameBackground.gameObject.SetActive(false);
                _minimon.gameObject.SetActive(false);
                break;
            case IconType.ICON_TYPE_FRAME:
                _item.gameObject.SetActive(false);
                _count.gameObject.SetActive(false);
                _frame.gameObject.SetActive(true);
                _frameBackground.gameObject.SetActive(false);
                _minimon.gameObject.SetActive(false);
                break;
            case IconType.ICON_TYPE_MINIMON:
                _item.gameObject.SetActive(false);
                _count.gameObject.SetActive(false);
                _frame.gameObject.SetActive(false);
                _frameBackground.gameObject.SetActive(false);
                _minimon.gameObject.SetActive(true);
                break;
        }
    }


    /// <summary>
    /// 報酬種別からアイコンの種別を返す関数
    /// </summary>
    /// <param name="itemType"></param>
    /// <returns></returns>
    public static IconType GetIconType(int itemType)
    {
        // The int is cast straight to CommonRewardItemType. Any value that matches no case below,
        // including values outside the enum, returns ICON_TYPE_INVALID.
        CommonRewardItemType rewardType = (CommonRewardItemType)itemType;

        switch (rewardType)
        {
            // アイテムアイコン
            case CommonRewardItemType.REWARD_TYPE_ITEM_LASTSPURT:
            case CommonRewardItemType.REWARD_TYPE_ITEM_MUTIPLIER:
            case CommonRewardItemType.REWARD_TYPE_ITEM_EASYCOMBO:
            case CommonRewardItemType.REWARD_TYPE_ITEM_COLORSPLASH:
            case CommonRewardItemType.REWARD_TYPE_ITEM_TIMEPLUS:
            case CommonRewardItemType.REWARD_TYPE_ITEM_COMBINATION:
            case CommonRewardItemType.REWARD_TYPE_ITEM_SUPERCANDY:
            case CommonRewardItemType.REWARD_TYPE_ITEM_RUBY:
            case CommonRewardItemType.REWARD_TYPE_ITEM_HEART:
            case CommonRewardItemType.REWARD_TYPE_ITEM_TREASUREKEY:
            case CommonRewardItemType.REWARD_TYPE_ITEM_POPCOIN:
            case CommonRewardItemType.REWARD_TYPE_ITEM_BLOCK_COOKIE:
            // The PET_GOTCHA types are drawn through the item path, not the minimon path.
            case CommonRewardItemType.REWARD_TYPE_PET_GOTCHA:
            case CommonRewardItemType.REWARD_TYPE_PET_GOTCHA_SILVER:
            case CommonRewardItemType.REWARD_TYPE_PET_GOTCHA_GOLD:
            case CommonRewardItemType.REWARD_TYPE_PET_GOTCHA_PLATINUM:
                return IconType.ICON_TYPE_ITEM;

            // 額縁アイコン
            case CommonRewardItemType.REWARD_TYPE_ITEM_FRAME:
                return IconType.ICON_TYPE_FRAME;

            // ミニモンアイコン
            case CommonRewardItemType.REWARD_TYPE_PET:
                return IconType.ICON_TYPE_MINIMON;
        }
        return IconType.ICON_TYPE_INVALID;
    }

    /// <summary>
    /// アイテム名と数を取得する関数
    /// </summary>
    /// <param name="rewardType"></param>
    /// <param name="rewardPrm"></param>
    /// <returns></returns>
    public static string GetItemNameAndCount(CommonRewardItemType rewardType, uint rewardPrm)
    {
        // Most cases insert rewardPrm into a localized plural format string. PET treats it as a
        // MinimonList index and returns that minimon's name, and FRAME passes it to
        // GemBoxItemFrame.
        switch (rewardType)
        {
            case CommonRewardItemType.REWARD_TYPE_ITEM_RUBY:
                return string.Format(StringValues.Plural_Ruby, rewardPrm);
            case CommonRewardItemType.REWARD_TYPE_ITEM_HEART:
                return string.Format(StringValues.Plural_Heart, rewardPrm);
            case CommonRewardItemType.REWARD_TYPE_ITEM_TREASUREKEY:
                return string.Format(StringValues.Plural_Key, rewardPrm);
            case CommonRewardItemType.REWARD_TYPE_ITEM_POPCOIN:
                return string.Format(StringValues.Plural_Popcoin, rewardPrm);
            case CommonRewardItemType.REWARD_TYPE_ITEM_BLOCK_COOKIE:
                return string.Format(StringValues.Plural_BlockCookie, rewardPrm);
            case CommonRewardItemType.REWARD_TYPE_ITEM_LASTSPURT:
                return string.Format(StringValues.Plural_LastSpurt, rewardPrm);
            case CommonRewardItemType.REWARD_TYPE_ITEM_MUTIPLIER:
                return string.Format(StringValues.Plural_Multiplier, rewardPrm);
            case CommonRewardItemType.REWARD_TYPE_ITEM_EASYCOMBO:
                return string.Format(StringValues.Plural_EasyCombo, rewardPrm);
            case CommonRewardItemType.REWARD_TYPE_ITEM_COLORSPLASH:
                return string.Format(StringValues.Plural_ColorSplash, rewardPrm);
            case CommonRewardItemType.REWARD_TYPE_ITEM_TIMEPLUS:
                return string.Format(StringValues.Plural_Timeplus, rewardPrm);
            case CommonRewardItemType.REWARD_TYPE_ITEM_COMBINATION:
                return string.Format(StringValues.Plural_Combination, rewardPrm);
            case CommonRewardItemType.REWARD_TYPE_ITEM_SUPERCANDY:
                return string.Format(StringValues.Plural_SuperCandy, rewardPrm);
            case CommonRewardItemType.REWARD_TYPE_PET:
                return MinimonManager.GetMinimonName((MinimonList)((int)rewardPrm));
            case CommonRewardItemType.REWARD_TYPE_PET_GOTCHA:
                // For PET_GOTCHA the parameter is a tier: 1, 2 and 3 select silver, gold and
                // platinum. Any other value inserts an empty string into the coupon text.
                string count = string.Empty;
                switch (rewardPrm)
                {
                    case 1: count = StringValues.String_Silver; break;
                    case 2: count = StringValues.String_Gold; break;
                    case 3: count = StringValues.String_Platinum; break;
                }
                return string.Format(StringValues.String_MinimonCoupon, count);
            case CommonRewardItemType.REWARD_TYPE_PET_GOTCHA_PLATINUM:
                return string.Format(StringValues.String_MinimonCoupon, StringValues.String_Platinum);
            case CommonRewardItemType.REWARD_TYPE_PET_GOTCHA_GOLD:
                return string.Format(StringValues.String_MinimonCoupon, StringValues.String_Gold);
            case CommonRewardItemType.REWARD_TYPE_PET_GOTCHA_SILVER:
                return string.Format(StringValues.String_MinimonCoupon, StringValues.String_Silver);
            case CommonRewardItemType.REWARD_TYPE_ITEM_FRAME:
                return string.Format(StringValues.GemBoxItemFrame, rewardPrm);
        }

        // Types without a case, such as an unrecognised value, give an empty string.
        return string.Empty;
    }
    
    /// <summary>
    /// アイテム名と数を取得する関数
    /// </summary>
    /// <returns></returns>
    public string GetItemNameAndCount()
    {
        // This uses the values cached by the last PerformRewardIcon call. Before any call both are
        // 0, so the result depends on what 0 casts to.
        return GetItemNameAndCount((CommonRewardItemType)_rewardType, _rewardPrm);
    }
}
