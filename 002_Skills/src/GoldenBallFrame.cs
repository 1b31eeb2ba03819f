/*
 * Holds the UI parts of one reward slot, plus an enum of reward kinds.
 */
using UnityEngine;

public class GoldenBallFrame : MonoBehaviour {

    public UIButton _mainButton = null;
    public PackedSprite _backPanel = null;
    public PackedSprite _rewardIcon = null;
    public SpriteText _rewardCount = null;
    public PackedSprite _received = null;
    public SpriteText _bellCount = null;
    int _bellCountInt = 0;
    public PackedSprite _rewardFrame = null;

    public int rewardIndex = -1;

    /// <summary>
    /// Only Ruby is numbered explicitly and the rest count up by one, so Heart is 1 and PopCoin is
    /// 10.
    /// </summary>
    public enum eChristMasReward
    {
        Ruby = 0,
        Heart,
        Splash,
        TimePlus,
        LastBonus,
        Multiple,
        EasyCombo,
        Combination,
        Key,
        SuperCandy,
        PopCoin,
    }
}
