/*
 * Shows the hatch rate list for one of four sources: silver, gold, platinum or fusion. Each source
 * has its own scroll list, row array and cached pet list. Every InitMinimonRateList overload sorts
 * the message's pet list, lets InitFrameSet rebuild or reuse the rows, and fills the slots with
 * SettingFrameSet. It then scrolls to the top and shows only the matching description and list.
 * The type recorded by EnableDescription decides which rate request OnInfoButtonClicked relays,
 * and the fusion view hides the info button.
 */
using UnityEngine;
using System.Collections.Generic;

public class HatchMinimonInfo : CaramelBehaviour
{
    /// <summary>
    /// Set in Awake, so it holds whichever instance woke last.
    /// </summary>
    public static HatchMinimonInfo instance { get; private set; }
    void Awake() { instance = this; }

    public UIScrollList     _list_Silver;
    public UIScrollList     _list_Gold;
    public UIScrollList     _list_Platinum;
    public UIScrollList     _list_Fusion;

    public MinimonFrameListItem _minimonFrameListItem;

    MinimonFrameListItem[]      _minimonFrames_Silver = null;
    MinimonFrameListItem[]      _minimonFrames_Gold = null;
    MinimonFrameListItem[]      _minimonFrames_Platinum = null;
    MinimonFrameListItem[]      _minimonFrames_Fusion = null;

    /// <summary>
    /// Holds the last pet list each view was built from. InitFrameSet keeps a reference to the
    /// message's list rather than a copy, and compares the next list against it to decide whether
    /// the rows must be rebuilt.
    /// </summary>
    List<XXP_TELRERO_V41_0_GotchaPetInfo>      _petinfoListOld_Silver = null;
    List<XXP_TELRERO_V41_0_GotchaPetInfo>      _petinfoListOld_Gold = null;
    List<XXP_TELRERO_V41_0_GotchaPetInfo>      _petinfoListOld_Platinum = null;
    List<XXP_TELRERO_V41_0_GotchaPetInfo>      _petinfoListOld_Fusion = null;

    public GlobalSprite _description_Silver;
    public GlobalSprite _description_Gold;
    public GlobalSprite _description_Platinum;
    public GlobalSprite _description_Fusion;
    public GameObject _infoButton;

    public enum EMinimonInfoType
    {
        SILVER_TYPE,
        GOLD_TYPE,
        PLATINUM_TYPE,
        FUSION_TYPE,
        MAX
    }
    /// <summary>
    /// Stays MAX until a list is first shown; EnableDescription updates it and OnInfoButtonClicked
    /// reads it.
    /// </summary>
    EMinimonInfoType m_eMinimonInfoType = EMinimonInfoType.MAX;

    public void OnCloseButtonClicked()
    {
        LpLobbyControl.instance.OnCloseCommonLobbyState();
    }

    public void InitMinimonRateList( XXP_TELRERO_V41_0_SilverHatchPetRateListToC msg )
    {
        // The sort works in place on the message's list and must run before InitFrameSet, because
        // the reuse test compares ids position by position.
        msg.petinfoList.Sort(_minimonComparer);

        InitFrameSet(msg.petinfoList, ref _petinfoListOld_Silver, _list_Silver, ref  _minimonFrames_Silver);
        SettingFrameSet(msg.petinfoList, _minimonFrames_Silver);

        RefreshScrollList(_list_Silver);
        EnableDescription(EMinimonInfoType.SILVER_TYPE);
        EnableList(EMinimonInfoType.SILVER_TYPE);
    }

    public void InitMinimonRateList( XXP_LINEPANGPANG_V41_0_GoldHatchPetRateListToC msg )
    {
        msg.petinfoList.Sort(_minimonComparer);

        InitFrameSet(msg.petinfoList, ref _petinfoListOld_Gold, _list_Gold, ref _minimonFrames_Gold);
        SettingFrameSet(msg.petinfoList, _minimonFrames_Gold);        

        RefreshScrollList(_list_Gold);
        EnableDescription(EMinimonInfoType.GOLD_TYPE);
        EnableList(EMinimonInfoType.GOLD_TYPE);
    }

    public void InitMinimonRateList( XXP_LINEPANGPANG_V41_0_PlatinumHatchPetRateListToC msg)
    {
        msg.petinfoList.Sort(_minimonComparer);

        InitFrameSet(msg.petinfoList, ref _petinfoListOld_Platinum, _list_Platinum, ref _minimonFrames_Platinum);
        SettingFrameSet(msg.petinfoList, _minimonFrames_Platinum);

        RefreshScrollList(_list_Platinum);
        EnableDescription(EMinimonInfoType.PLATINUM_TYPE);
        EnableList(EMinimonInfoType.PLATINUM_TYPE);
    }

    public void InitMinimonRateList(XXP_TELRERO_V41_0_MinimonFusionResultInfoToC msg)
    {
        msg.minimonInfo.Sort(_minimonComparer);

        InitFrameSet(msg.minimonInfo, ref _petinfoListOld_Fusion, _list_Fusion, ref _minimonFrames_Fusion);
        SettingFrameSet(msg.minimonInfo, _minimonFrames_Fusion);

        RefreshScrollList(_list_Fusion);
        EnableDescription(EMinimonInfoType.FUSION_TYPE);
        EnableList(EMinimonInfoType.FUSION_TYPE);
    }

    void RefreshScrollList(UIScrollList inList)
    {
        inList.UpdateCamera();
        inList.ScrollListTo(0.0f);
    }

    /// <summary>
    /// Rebuilds the rows when none exist yet, or when the new list differs from the cached one in
    /// length or in any id at the same position; otherwise it keeps the existing rows. Either way,
    /// every slot is hidden at the end, so SettingFrameSet starts from an empty grid.
    /// </summary>
    public void InitFrameSet( List<XXP_TELRERO_V41_0_GotchaPetInfo> petinfoListNew, ref List<XXP_TELRERO_V41_0_GotchaPetInfo> petinfoListOld, UIScrollList inList, ref MinimonFrameListItem[] minimonFrames )
    {
        bool bIsUpdateArray = false;

        // With no cached list the flag stays false, so only a null row array forces the first
        // build.
        if ( petinfoListOld != null )
        {
            if (petinfoListNew.Count == petinfoListOld.Count)
            {
                for (int i = 0; i < petinfoListOld.Count; ++i)
                {
                    if (petinfoListNew[i].id != petinfoListOld[i].id)
                    {
                        bIsUpdateArray = true;
                        break;
                    }
                }
            }
            else
                bIsUpdateArray = true;
        }

        if (minimonFrames == null || bIsUpdateArray)
        {
            // After clearing, the first prefab item is added before the rows, so it comes first in
            // the list.
            inList.ClearList(true);

            inList.CreateItem( inList.prefabItems[0].item);

            float iPetCount = petinfoListNew.Count;
            // Rows hold four pets each, and the float division keeps the fraction for CeilToInt.
            // For example, 10 pets give 10 / 4 = 2.5, which rounds up to 3 rows with 2 slots left
            // over; integer division would give 2 rows and drop two pets.
            int frameLineCount = Mathf.CeilToInt(iPetCount / 4);

            if (minimonFrames != null && minimonFrames.Length > 0)
            {
                // Each old row item gets OnDestroy called and its reference dropped before the
                // array is replaced.
                for (int i = 0; i < minimonFrames.Length; ++i)
                {
                    minimonFrames[i].OnDestroy();

                    minimonFrames[i] = null;
                }
            }

            minimonFrames = new MinimonFrameListItem[frameLineCount];
            for (int i = 0; i < minimonFrames.Length; ++i)
            {
                minimonFrames[i] = inList.CreateItem(_minimonFrameListItem.gameObject) as MinimonFrameListItem;
            }

            petinfoListOld = petinfoListNew;
        }

        for (int frameLine = 0; frameLine < minimonFrames.Length; ++frameLine)
        {
            for (int i = 0; i < minimonFrames[frameLine].frames.Length; ++i)
                minimonFrames[frameLine].frames[i].gameObject.SetActive(false);
        }

        inList.UpdateCamera();
        inList.ScrollListTo(0.0f);
    }

    /// <summary>
    /// Fills the slots row by row in list order, one pet per slot, giving each slot's
    /// InitMinimonFrame call to DoActiveTask and then activating the slot. Slots past the last pet
    /// stay hidden, as InitFrameSet left them; with 10 pets in 3 rows of four, the last row shows
    /// two.
    /// </summary>
    public void SettingFrameSet(List<XXP_TELRERO_V41_0_GotchaPetInfo> petinfoList, MinimonFrameListItem[] minimonFrames)
    {
        int count = 0;
        for (int frameLine = 0; frameLine < minimonFrames.Length; ++frameLine)
        {
            for (int i = 0; i < minimonFrames[frameLine].frames.Length; ++i)
            {
                // This break leaves only the inner loop, and each later row breaks at once, so no
                // slot past the last pet is touched.
                if (count >= petinfoList.Count)
                    break;

                minimonFrames[frameLine].frames[i].DoActiveTask(() =>
                    {
                        minimonFrames[frameLine].frames[i].InitMinimonFrame(petinfoList[count], true, false);
                    });

                minimonFrames[frameLine].frames[i].gameObject.SetActive(true);                    
                
                ++count;
            }
        }
    }
    
    MinimonComparer _minimonComparer = new MinimonComparer();
    /// <summary>
    /// Orders pets by grade descending, then by id descending. For example, (grade 1, id 7), (3, 5)
    /// and (3, 9) sort to (3, 9), (3, 5), (1, 7).
    /// </summary>
    class MinimonComparer : IComparer<XXP_TELRERO_V41_0_GotchaPetInfo>
    {
        public int Compare(XXP_TELRERO_V41_0_GotchaPetInfo x, XXP_TELRERO_V41_0_GotchaPetInfo y)
        {
            if (y.grade != x.grade)
            {
                return (y.grade.CompareTo(x.grade));
            }

            return (y.id.CompareTo(x.id));
        }
    }

    /// <summary>
    /// Records the view type and shows only its description. The fusion view also hides the info
    /// button, while MAX hides every description and leaves the info button as it was.
    /// </summary>
    void EnableDescription( EMinimonInfoType type )
    {
        m_eMinimonInfoType = type;
        switch ( type )
        {
            case EMinimonInfoType.SILVER_TYPE:
                _description_Silver.gameObject.SetActive(true);
                _description_Gold.gameObject.SetActive(false);
                _description_Platinum.gameObject.SetActive(false);
                _description_Fusion.gameObject.SetActive(false);
                _infoButton.SetActive(true);
                break;

            case EMinimonInfoType.GOLD_TYPE:
                _description_Silver.gameObject.SetActive(false);
                _description_Gold.gameObject.SetActive(true);
                _description_Platinum.gameObject.SetActive(false);
                _description_Fusion.gameObject.SetActive(false);
                _infoButton.SetActive(true);
                break;

            case EMinimonInfoType.PLATINUM_TYPE:
                _description_Silver.gameObject.SetActive(false);
                _description_Gold.gameObject.SetActive(false);
                _description_Platinum.gameObject.SetActive(true);
                _description_Fusion.gameObject.SetActive(false);
                _infoButton.SetActive(true);
                break;

            case EMinimonInfoType.FUSION_TYPE:
                _description_Silver.gameObject.SetActive(false);
                _description_Gold.gameObject.SetActive(false);
                _description_Platinum.gameObject.SetActive(false);
                _description_Fusion.gameObject.SetActive(true);
                _infoButton.SetActive(false);
                break;

            default:
                _description_Silver.gameObject.SetActive(false);
                _description_Gold.gameObject.SetActive(false);
                _description_Platinum.gameObject.SetActive(false);
                _description_Fusion.gameObject.SetActive(false);
                break;
        }
    }

    /// <summary>
    /// Shows only the scroll list for the given type; MAX hides all four.
    /// </summary>
    void EnableList( EMinimonInfoType type )
    {
        switch ( type )
        {
            case EMinimonInfoType.SILVER_TYPE:
                _list_Silver.gameObject.SetActive(true);
                _list_Gold.gameObject.SetActive(false);
                _list_Platinum.gameObject.SetActive(false);
                _list_Fusion.gameObject.SetActive(false);
                break;

            case EMinimonInfoType.GOLD_TYPE:
                _list_Silver.gameObject.SetActive(false);
                _list_Gold.gameObject.SetActive(true);
                _list_Platinum.gameObject.SetActive(false);
                _list_Fusion.gameObject.SetActive(false);
                break;

            case EMinimonInfoType.PLATINUM_TYPE:
                _list_Silver.gameObject.SetActive(false);
                _list_Gold.gameObject.SetActive(false);
                _list_Platinum.gameObject.SetActive(true);
                _list_Fusion.gameObject.SetActive(false);
                break;

            case EMinimonInfoType.FUSION_TYPE:
                _list_Silver.gameObject.SetActive(false);
                _list_Gold.gameObject.SetActive(false);
                _list_Platinum.gameObject.SetActive(false);
                _list_Fusion.gameObject.SetActive(true);
                break;

            default:
                _list_Silver.gameObject.SetActive(false);
                _list_Gold.gameObject.SetActive(false);
                _list_Platinum.gameObject.SetActive(false);
                _list_Fusion.gameObject.SetActive(false);
                break;
        }
    }

    /// <summary>
    /// If the lobby is flagged disconnected, this retries the connection and stops. Otherwise it
    /// relays the rate request for the recorded view type with the user number; fusion and MAX only
    /// log.
    /// </summary>
    public void OnInfoButtonClicked()
    {
        Speaker.instance.Play(SoundTags.Button);
        if (caramel.HasFlavor("Disconnected.Lobby")) { RetryConnect(); return; }

        switch (m_eMinimonInfoType)
        {
            case EMinimonInfoType.SILVER_TYPE:
                LobbyRelay(MakeMessage(typeof(XXP_LINEPANGPANG_V57_0_SilverMinimonGotchaRateToS),
                   "userNo", (long)caramel.user._number
                ));
                break;

            case EMinimonInfoType.GOLD_TYPE:
                LobbyRelay(MakeMessage(typeof(XXP_LINEPANGPANG_V57_0_GoldMinimonGotchaRateToS),
                   "userNo", (long)caramel.user._number
                ));
                break;

            case EMinimonInfoType.PLATINUM_TYPE:
                LobbyRelay(MakeMessage(typeof(XXP_LINEPANGPANG_V57_0_PlatinumMinimonGotchaRateToS),
                   "userNo", (long)caramel.user._number
                ));
                break;

            default:
                Logger.Log("InfoButton hasn't information!");
                break;
        }
   }
}
