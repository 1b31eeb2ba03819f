/*
 * Drives the Samba Carnival collection-event screen on top of QuestCollectionEvent2. InitializeUI
 * loads per-reward reveal flags from PlayerPrefs and hides every outfit. It then lets the base
 * build the rewards and sets the shine effect and blinking stars from the server's mission number.
 * The reward-state overrides tint each reward. A completed reward either shows its outfit at once
 * or, the first time, saves its flag and runs a reveal chain: fade, fly a prop to the outfit, play
 * a fragment animation, then show the outfit. Spawned props are kept in a list so OnDisable can
 * destroy any that are still alive.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class LpQuestCollectionEvent_SambaCarnival : QuestCollectionEvent2
{
    #region Enum Define
    /// <summary>
    /// Mission numbers are zero-based: ONE is 0, FIVE is 4, EIGHT is 7 and NONE is -1. They are
    /// only compared against msg.missionNo.
    /// </summary>
    private enum ELpQuestCollectionMissionType
    {
        NONE = -1,
        ONE,
        TWO,
        THREE,
        FOUR,
        FIVE,
        SIX,
        SEVEN,
        EIGHT,
        COUNT	
    }

    private enum ELpQuestCollectionRewardState
    {
        NONE    = -1,
        INCOMPLETE,
        COMPLETE,
        COUNT
    }
    #endregion

    #region Constant Define
        /// <summary>
        /// Reward indexes go straight into m_bIsShowWearingEffect and _ClothesArray, so both need
        /// at least this many entries.
        /// </summary>
        private const int MISSION_COUNT     =   8;
    #endregion

    /// <summary>
    /// One outfit object per reward index, shown once that reward is completed.
    /// </summary>
    [SerializeField] GameObject[]   _ClothesArray = null;
    /// <summary>
    /// SetActiveBlinkStar reads slots 0, 1, 2, 4 and 5 directly for mission numbers TWO and THREE,
    /// so this array needs at least six entries.
    /// </summary>
    [SerializeField] GameObject[]   _BlinkStar = null;

    [SerializeField] GlobalText     _EventDescription = null;

    [SerializeField] PackedSprite   _NormalShine = null;
    [SerializeField] PackedSprite   _RainbowShine = null;

    [SerializeField] GameObject     _FragmentPrefab = null;
    [SerializeField] GameObject     _RewardPropPrefab = null;

    #region Member Variable
    /// <summary>
    /// Per reward index, true once its reveal has started. The flags are stored under the
    /// PlayerPrefs key "WearOpen" as comma-joined bool strings, such as "True,False,...".
    /// </summary>
    bool[]	m_bIsShowWearingEffect;
    #endregion

    /// <summary>
    /// Reward props and fragments still alive from a reveal; ClearRewardProp destroys whatever
    /// remains.
    /// </summary>
    private List<GameObject> m_kRewardPropList = null;
    
    #region Monobehaviour	
    void Awake()
    {
        if(null == m_kRewardPropList)
            m_kRewardPropList = new List<GameObject>();
    }
    #endregion

    #region Override Member Function
    /// <summary>
    /// The flags are loaded before anything else because OnRewardStateCompleted indexes
    /// m_bIsShowWearingEffect.
    /// </summary>
    public override void InitializeUI(XXP_LINEPANGPANG_V31_7_QuestCollectionEventMainToC msg, int missionCount = 0)
    {
        InitWearOpenData();
        // Hides every outfit first; an outfit reappears when its completed reward is shown, after
        // the reveal the first time.
        SetActiveClothes(0);

        // The missionCount argument is ignored; the base always receives MISSION_COUNT.
        base.InitializeUI(msg, MISSION_COUNT);

        if(null != _EventDescription && null != Bootstrap.instance)
        {
            string sTextData = Bootstrap.instance.GetUIText(ELpUITextGuid.TEXT_SAMBA_DESC);
            _EventDescription.Text = sTextData;
        }

        int nTotalMissionNo = msg.missionNo;
        SetAcitveEventEffect(nTotalMissionNo);
        SetActiveBlinkStar(nTotalMissionNo);
    }

    protected override void OnRewardStateIncompleted(QuestCollectionEventReward go, int index)
    {
        base.OnRewardStateIncompleted(go, index);
        // Incomplete and in-progress rewards get the same fixed tint and BG state 0; completed
        // rewards switch to state 1.
        go.SetBGColor(new Color(0.3137255f, 0.3137255f, 0.3137255f));
        go.SetBGState(0);
    }

    protected override void OnRewardStateInprogress(QuestCollectionEventReward go, int index)
    {
        base.OnRewardStateInprogress(go, index); 
        go.SetBGColor(new Color(0.3137255f, 0.3137255f, 0.3137255f));
        go.SetBGState(0);
    }

    protected override void OnRewardStateCompleted(QuestCollectionEventReward go, int index)
    {
        base.OnRewardStateCompleted(go, index);
        go.SetBGState(1);
        // The reveal was already played in an earlier session or call, so the outfit is shown
        // directly with no animation.
        if(m_bIsShowWearingEffect[index])
        {
            if(null != _ClothesArray[index])
                _ClothesArray[index].SetActive(true);
            return;
        }
        // The flag is set and saved before the animation starts. If the screen closes mid-reveal,
        // the next open shows the outfit through the branch above and does not replay.
        m_bIsShowWearingEffect[index] = true;
        SaveWearOpenData();

        StartCoroutine(ShowWearOpenDirection(go, index));
    }
    #endregion

    #region Private Member Function
    /// <summary>
    /// Runs two steps in sequence: the reward base fades to white over 1 second, then a prop flies
    /// from the reward base to the outfit's world position over 0.5 seconds.
    /// </summary>
    private IEnumerator ShowWearOpenDirection(QuestCollectionEventReward kcEvent, int nIndex)
    {
        PackedSprite a_kcRewardBase = kcEvent.GetRewardBase();
        Vector3 a_vRewardBasePosition = kcEvent.GetRewardBasePosition();

        Vector3 a_vTargetPosition = _ClothesArray[nIndex].transform.position;

        yield return StartCoroutine(FadeInColor(a_kcRewardBase, new Color(1f, 1f, 1f), 1f));
        
        yield return StartCoroutine(MoveReward(a_vRewardBasePosition, a_vTargetPosition, 0.5f, nIndex));
    }

    private IEnumerator FadeInColor(PackedSprite kcSprite, Color kTargetColor, float fDuration)
    {
        Color a_kCurrColor = kcSprite.Color;
        float a_fElapsedTime = 0f;

        // Elapsed time is a 0..1 fraction. Each frame adds deltaTime / fDuration, so a 1-second
        // fade at 60 fps adds about 0.0167 per frame and lasts about 60 frames. Color.Lerp clamps
        // t, so overshooting on the last frame does no harm.
        while(a_fElapsedTime < 1.0f)
        {
            a_fElapsedTime += Time.deltaTime / fDuration;
            kcSprite.Color = Color.Lerp(a_kCurrColor, kTargetColor, a_fElapsedTime);

            yield return null;
        }

        // Ends on plain white whatever kTargetColor was.
        kcSprite.Color = new Color(1f, 1f, 1f);
        yield break;
    }

    private IEnumerator MoveReward(Vector3 vStart, Vector3 vTarget, float fDuration, int nIndex)
    {
        GameObject a_kRewardObject = Instantiate(_RewardPropPrefab) as GameObject;

        a_kRewardObject.transform.position = vStart;
        a_kRewardObject.transform.parent = this.transform;

        Vector3 a_vRewardLocalPosition = a_kRewardObject.transform.localPosition;
        // Sets a local depth of -0.5 under this object. It is repeated inside the loop because
        // setting the world position overwrites z.
        a_vRewardLocalPosition.z = -0.5f;
        a_kRewardObject.transform.localPosition = a_vRewardLocalPosition;

        // The prop is tracked so OnDisable can destroy it if the reveal does not finish.
        m_kRewardPropList.Add(a_kRewardObject);

        PackedSprite a_kRewardSprite = a_kRewardObject.GetComponent<PackedSprite>();
        if(null != a_kRewardSprite)
        {
            // Animation 0 is started only to select frame nIndex and is then paused, so the prop
            // shows the picture for this reward index.
            a_kRewardSprite.PlayAnim(0);
            a_kRewardSprite.SetCurFrame(nIndex);
            a_kRewardSprite.PauseAnim();
        }

        Vector3 a_vCurrPos = vStart;
        float a_fElapsedTime = 0f;

        while(a_fElapsedTime < 1.0f)
        {
            a_fElapsedTime += Time.deltaTime / fDuration;
            // Vector3.Slerp treats both positions as vectors and interpolates their angle and
            // length, so the prop follows an arc rather than a straight line. It clamps t at 1, so
            // the prop ends exactly on the target.
            a_kRewardObject.transform.position = Vector3.Slerp(a_vCurrPos, vTarget, a_fElapsedTime);

            a_vRewardLocalPosition = a_kRewardObject.transform.localPosition;
            a_vRewardLocalPosition.z = -0.5f;
            a_kRewardObject.transform.localPosition = a_vRewardLocalPosition;
            yield return null;
        }

        // On arrival the prop is removed from the list and destroyed, and a fragment effect takes
        // its place at the target.
        m_kRewardPropList.Remove(a_kRewardObject);
        m_kRewardPropList.TrimExcess();
        Destroy(a_kRewardObject); a_kRewardObject = null;

        GameObject a_kFragment = Instantiate(_FragmentPrefab, vTarget, Quaternion.identity) as GameObject;
        a_kFragment.transform.parent = this.transform;
        m_kRewardPropList.Add(a_kFragment);

        PackedSprite a_kcPackedSprite = a_kFragment.GetComponent<PackedSprite>();
        if(null != a_kcPackedSprite)
        {
            // When the fragment animation ends, this delegate removes and destroys the fragment
            // and only then shows the outfit. Without a PackedSprite no delegate is set, and the
            // fragment stays until ClearRewardProp.
            a_kcPackedSprite.SetAnimCompleteDelegate(
                (SpriteBase s) =>
                {
                    m_kRewardPropList.Remove(a_kFragment);
                    m_kRewardPropList.TrimExcess();
                    Destroy(a_kFragment); a_kFragment = null;
                    
                    if(null != _ClothesArray[nIndex])
                    {
                        _ClothesArray[nIndex].SetActive(true);
                    }
                });

            a_kcPackedSprite.PlayAnim(0);
        }
    }

    /// <summary>
    /// 특정 보상 획득 시에 연출을 해주기 위해서 PlayerPrefs에 저장된 데이타를 읽어옴.
    /// </summary>
    private void InitWearOpenData()
    {
                    // The flags are created once and kept across InitializeUI calls; stored values
                    // then overwrite them by position.
                    if(null == m_bIsShowWearingEffect)
                    {
                                m_bIsShowWearingEffect = new bool[MISSION_COUNT];
                                for(int i = 0; i < m_bIsShowWearingEffect.Length; i++)
                                {
                                                m_bIsShowWearingEffect[i] = false;
                                }
                    }

                    // A missing or unparsable entry is skipped and leaves the existing flag
                    // unchanged.
                    string[] strOpenData = PlayerPrefs.GetString("WearOpen").Split(',');
                    if(null == strOpenData || 0 >= strOpenData.Length)
                                    return;

                    int nDataSize = strOpenData.Length;
                    for(int i = 0; i < nDataSize; i++)
                    {
                                    bool isWearOpen = false;
                                    if(false == bool.TryParse(strOpenData[i], out isWearOpen))
                                                    continue;

                                    m_bIsShowWearingEffect[i] = isWearOpen;
                    }
    }

    private void SaveWearOpenData()
    {
        // Writes all flags in index order, matching how InitWearOpenData reads them back by
        // position. PlayerPrefs.Save writes them out straight away.
        string[] strOpenData = new string[m_bIsShowWearingEffect.Length];
        for(int i = 0; i < strOpenData.Length; i++)
            strOpenData[i] = m_bIsShowWearingEffect[i].ToString();

        PlayerPrefs.SetString("WearOpen", string.Join(",", strOpenData));
        PlayerPrefs.Save();
    }

    /// <summary>
    /// 현재 미션이 몇 단계 진행되었는지 알려주는 미션번호를 받아서 이펙트 시어를 활성화 혹은 비활성화.
    /// </summary>
    private void SetAcitveEventEffect(int nMissionNo)
    {
        // Both shines are switched off first, so mission numbers below FIVE, or unknown ones, show
        // neither.
        if(null != _NormalShine)
            _NormalShine.gameObject.SetActive(false);

        if(null != _RainbowShine)
            _RainbowShine.gameObject.SetActive(false);

        switch(nMissionNo)
        {
            case (int)ELpQuestCollectionMissionType.NONE:
            case (int)ELpQuestCollectionMissionType.ONE:        {                                                                       }   break;
            case (int)ELpQuestCollectionMissionType.TWO:        {                                                                       }   break;
            case (int)ELpQuestCollectionMissionType.THREE:      {                                                                       }   break;
            case (int)ELpQuestCollectionMissionType.FOUR:       {                                                                       }   break;
            case (int)ELpQuestCollectionMissionType.FIVE:       
            {
                // The normal shine grows with progress: scale 1 at FIVE (missionNo 4), 1.5 at SIX
                // and 2 at SEVEN. EIGHT (missionNo 7) switches to the rainbow shine at scale 3.5.
                if(null != _NormalShine)
                {
                    _NormalShine.gameObject.SetActive(true);
                    _NormalShine.transform.localScale = Vector3.one;
                }
            }
            break;
            case (int)ELpQuestCollectionMissionType.SIX:        
            { 
                if(null != _NormalShine)
                { 
                    _NormalShine.gameObject.SetActive(true); 
                    _NormalShine.transform.localScale = Vector3.one * 1.5f;
                }
            }
            break;
            case (int)ELpQuestCollectionMissionType.SEVEN:      
            {
                if(null != _NormalShine)
                {
                    _NormalShine.gameObject.SetActive(true);
                    _NormalShine.transform.localScale = Vector3.one * 2f;
                }
            }
            break;
            case (int)ELpQuestCollectionMissionType.EIGHT:      
            {
                if(null != _RainbowShine)
                {
                    _RainbowShine.gameObject.SetActive(true); 
                    _RainbowShine.transform.localScale = Vector3.one * 3.5f;
                }
            }
            break;
            default:
                break;
        }
    }

    private void SetActiveBlinkStar(int nMissionNo)
    {
        // ONE (0) hides all stars, TWO (1) lights stars 0, 2 and 5, and THREE (2) adds stars 1 and
        // 4. Every other value lights all stars, including NONE and values from FOUR up.
        if(nMissionNo == (int)ELpQuestCollectionMissionType.ONE)
        {
            SetActiveBlinkStarAll(false);
        }
        else if(nMissionNo == (int)ELpQuestCollectionMissionType.TWO)
        {
            SetAcitveBlinkStar(_BlinkStar[0], true);
            SetAcitveBlinkStar(_BlinkStar[2], true);
            SetAcitveBlinkStar(_BlinkStar[5], true);

        }
        else if(nMissionNo == (int)ELpQuestCollectionMissionType.THREE)
        {
            SetAcitveBlinkStar(_BlinkStar[0], true);
            SetAcitveBlinkStar(_BlinkStar[2], true);
            SetAcitveBlinkStar(_BlinkStar[5], true);

            SetAcitveBlinkStar(_BlinkStar[1], true);
            SetAcitveBlinkStar(_BlinkStar[4], true);
        }
        else
        {
            SetActiveBlinkStarAll(true);
        }
    }

    private void SetAcitveBlinkStar(GameObject kBlinkStar, bool bIsActive)
    {
        if(null == kBlinkStar)
            return;

        kBlinkStar.SetActive(bIsActive);
        if(bIsActive)
        {
            // Each star gets a random blend weight from 0 to 1 on its "score_star" state, so stars
            // do not all play at the same strength.
            Animation kComponent = kBlinkStar.GetComponent<Animation>();
            kComponent["score_star"].weight = UnityEngine.Random.Range(0f, 1f);
            kComponent.Play();
        }
    }

    private void SetActiveBlinkStarAll(bool bIsActive)
    {
        if(null == _BlinkStar || 0 >= _BlinkStar.Length)
            return;

        int nBlinkStarCount = _BlinkStar.Length;
        for(int i = 0; i < nBlinkStarCount; i++)
        {
            GameObject kBlinkStar = _BlinkStar[i];
            SetAcitveBlinkStar(kBlinkStar, bIsActive);
        }
    }

    /// <summary>
    /// Shows outfits whose index is below nMissionNo and hides the rest; with 0 all are hidden. If
    /// nMissionNo is larger than the array length, nothing changes.
    /// </summary>
    private void SetActiveClothes(int nMissionNo)
    {
        if(null == _ClothesArray)
            return;

        if(0 >= _ClothesArray.Length)
            return;

        int nClothCount = _ClothesArray.Length;
        if(nClothCount < nMissionNo)
            return;

        for(int i = 0; i < nClothCount; i++)
        {
            GameObject kcObject = _ClothesArray[i];
            if(i < nMissionNo)
            {
                kcObject.SetActive(true);
            }
            else
            {
                kcObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Destroys the props and fragments left by an unfinished reveal.
    /// </summary>
    void OnDisable()
    {
        ClearRewardProp(); 
    }

    private void ClearRewardProp()
    {
        if(null == m_kRewardPropList)
            return;

        // Entries already destroyed compare equal to null and are skipped. The list is then
        // emptied.
        int a_nCount = m_kRewardPropList.Count;
        for(int i = 0; i < a_nCount; i++)
        {
            GameObject go = m_kRewardPropList[i];
            if (go != null)
            {
                GameObject.Destroy(go);
                go = null;
            }
        }

        m_kRewardPropList.Clear();
        m_kRewardPropList.TrimExcess();
    }
    #endregion
    
    #region Getter Function
    #endregion

}
