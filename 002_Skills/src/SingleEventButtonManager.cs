/*
 * Shows the lobby's single-event buttons and stacks them vertically. ActivateEventButton first
 * hides every serialized button and rebuilds _buttonList in a fixed order. It then turns on at
 * most one quest-collection button (numbers 1 to 6), at most one block-collection button (types 1
 * to 15) and the lucky-pocket button, according to its flags. LetsSortButton then places the
 * active buttons one above another, starting at StartPivotY. StartPivotY should be set before
 * ActivateEventButton is called, because the sort reads it at that moment.
 */
using System.Collections.Generic;
using UnityEngine;

public class SingleEventButtonManager : MonoBehaviour
{
    /// <summary>
    /// Quest-collection buttons, chosen by nQuestCollection 1 to 6 in the order they are declared
    /// here.
    /// </summary>
    [SerializeField] private GameObject _questCollection_Christmas;
    [SerializeField] private GameObject _questCollection_Valentine;
    [SerializeField] private GameObject _questCollection_GreenFestival;
    [SerializeField] private GameObject _questCollection_RoseFestival;
    [SerializeField] private GameObject _questCollection_JulyEvent;
    [SerializeField] private GameObject _QuestCollection_SambaCarnival;

    /// <summary>
    /// Block-collection buttons, whose type numbers do not fully follow this declaration order (see
    /// ActivateEventButton).
    /// </summary>
    [SerializeField] private GameObject _blockCollection_Whiteday;
    [SerializeField] private GameObject _blockCollection_CherryBlossom;
    [SerializeField] private GameObject _blockCollection_Halloween;
    [SerializeField] private GameObject _blockCollection_Cosmos;
    /// <summary>
    /// The lucky-pocket button is declared among the block buttons but is added last to
    /// _buttonList, so when active it gets the highest position.
    /// </summary>
    [SerializeField] private GameObject _luckyPocketEventButton;
    [SerializeField] private GameObject _blockCollection_Harvest;
    [SerializeField] private GameObject _blockCollection_NewYear;
    [SerializeField] private GameObject _blockCollection_LoveHeart;
    [SerializeField] private GameObject _blockCollection_Steampunk;
    [SerializeField] private GameObject _blockCollection_Travel;
    [SerializeField] private GameObject _blockCollection_Earth;
    [SerializeField] private GameObject _blockCollection_Idol;
    [SerializeField] private GameObject _blockCollection_Space;
    [SerializeField] private GameObject _blockCollection_5th;
    [SerializeField] private GameObject _blockCollection_SnowFight;
    [SerializeField] private GameObject _blockCollection_DogYear;


    /// <summary>
    /// Rebuilt on every DeactivateAllButtons call; its order is the stacking order LetsSortButton
    /// uses.
    /// </summary>
    private List<GameObject> _buttonList = new List<GameObject>();

    /// <summary>
    /// Set to true whenever any of the three flags passed to ActivateEventButton is true, even if
    /// the given number matches no button.
    /// </summary>
    private bool m_bIsActiveSingleEvent;

    public bool pIsActiveSingleEvent
    {
        get { return m_bIsActiveSingleEvent; }
    }

    /// <summary>
    /// Hiding every button before the list is rebuilt gives each ActivateEventButton call a blank
    /// start, so buttons shown by an earlier call do not stay visible. Calling gameObject on a
    /// GameObject returns the object itself.
    /// </summary>
    private void DeactivateAllButtons()
    {
        _questCollection_Christmas.gameObject.SetActive(false); 
        _questCollection_Valentine.gameObject.SetActive(false);
        _questCollection_GreenFestival.gameObject.SetActive(false);
        _questCollection_RoseFestival.gameObject.SetActive(false);
        _questCollection_JulyEvent.gameObject.SetActive(false);
        _QuestCollection_SambaCarnival.gameObject.SetActive(false);

        _blockCollection_Whiteday.gameObject.SetActive(false);
        _blockCollection_CherryBlossom.gameObject.SetActive(false);
        _blockCollection_Halloween.gameObject.SetActive(false);
        _blockCollection_Cosmos.gameObject.SetActive(false);
        _blockCollection_Harvest.gameObject.SetActive(false);
        _blockCollection_NewYear.gameObject.SetActive(false);
        _blockCollection_LoveHeart.gameObject.SetActive(false);
        _blockCollection_Steampunk.gameObject.SetActive(false);
        _blockCollection_Travel.gameObject.SetActive(false);
        _blockCollection_Earth.gameObject.SetActive(false);
        _blockCollection_Idol.gameObject.SetActive(false);
        _blockCollection_Space.gameObject.SetActive(false);
        _blockCollection_5th.gameObject.SetActive(false);
        _blockCollection_SnowFight.gameObject.SetActive(false);
        _blockCollection_DogYear.gameObject.SetActive(false);
        _luckyPocketEventButton.gameObject.SetActive(false);

        // Clearing first keeps repeated calls from adding the same buttons again, which would make
        // LetsSortButton place them more than once. Halloween is added before Cosmos although
        // Cosmos has the lower type number, so add order, not type number, decides the stacking.
        _buttonList.Clear();

        _buttonList.Add(_questCollection_Christmas);
        _buttonList.Add(_questCollection_Valentine);
        _buttonList.Add(_questCollection_GreenFestival);
        _buttonList.Add(_questCollection_RoseFestival);
        _buttonList.Add(_questCollection_JulyEvent);
        _buttonList.Add(_QuestCollection_SambaCarnival);

        _buttonList.Add(_blockCollection_Whiteday);
        _buttonList.Add(_blockCollection_CherryBlossom);
        _buttonList.Add(_blockCollection_Halloween);
        _buttonList.Add(_blockCollection_Cosmos);
        _buttonList.Add(_blockCollection_Harvest);
        _buttonList.Add(_blockCollection_NewYear);
        _buttonList.Add(_blockCollection_LoveHeart);
        _buttonList.Add(_blockCollection_Steampunk);
        _buttonList.Add(_blockCollection_Travel);
        _buttonList.Add(_blockCollection_Earth);
        _buttonList.Add(_blockCollection_Idol);
        _buttonList.Add(_blockCollection_Space);
        _buttonList.Add(_blockCollection_5th);
        _buttonList.Add(_blockCollection_SnowFight);
        _buttonList.Add(_blockCollection_DogYear);

        _buttonList.Add(_luckyPocketEventButton);
    }

    /// <summary>
    /// Each flag is checked on its own, so a quest button, a block button and the lucky-pocket
    /// button can all be shown together. Each int argument is read only when its flag is true.
    /// </summary>
    public void ActivateEventButton(
        bool bIsOpenQuestCollectionEvent, int nQuestCollection,
        bool bIsOpenBlockCollectionEvent, int nBlockCollectionType,
        bool bIsLuckyPocket)
    {
        DeactivateAllButtons();

        if (true == bIsOpenQuestCollectionEvent)
        {
            // Numbers outside 1 to 6 turn on no quest button but still mark an event as active
            // below.
            if (nQuestCollection == 1)
            {
                _questCollection_Christmas.gameObject.SetActive(true);
            }
            if (nQuestCollection == 2)
            {
                _questCollection_Valentine.gameObject.SetActive(true);
            }
            if (nQuestCollection == 3)
            {
                _questCollection_GreenFestival.gameObject.SetActive(true);
            }
            if (nQuestCollection == 4)
            {
                _questCollection_RoseFestival.gameObject.SetActive(true);
            }
            if (nQuestCollection == 5)
            {
                _questCollection_JulyEvent.gameObject.SetActive(true);
            }
            if (nQuestCollection == 6)
            {
                _QuestCollection_SambaCarnival.gameObject.SetActive(true);
            }
            
            m_bIsActiveSingleEvent = true;
        }
        
        if (true == bIsOpenBlockCollectionEvent)
        {
            // Type 3 maps to Cosmos and type 4 maps to Halloween; types outside 1 to 15 show
            // nothing.
            if (nBlockCollectionType == 1)
            {
                _blockCollection_Whiteday.gameObject.SetActive(true);
            }
            if (nBlockCollectionType == 2)
            {
                _blockCollection_CherryBlossom.gameObject.SetActive(true);
            }
            if (nBlockCollectionType == 3)
            {
                _blockCollection_Cosmos.gameObject.SetActive(true);
            }
            if (nBlockCollectionType == 4)
            {
                _blockCollection_Halloween.gameObject.SetActive(true);
            }
            if (nBlockCollectionType == 5)
            {
                _blockCollection_Harvest.gameObject.SetActive(true);
            }
            if (nBlockCollectionType == 6)
            {
                _blockCollection_NewYear.gameObject.SetActive(true);
            }
            if (nBlockCollectionType == 7)
            {
                _blockCollection_LoveHeart.gameObject.SetActive(true);
            }
            if (nBlockCollectionType == 8)
            {
                _blockCollection_Steampunk.gameObject.SetActive(true);
            }
            if (nBlockCollectionType == 9)
            {
                _blockCollection_Travel.gameObject.SetActive(true);
            }
            if (nBlockCollectionType == 10)
            {
                _blockCollection_Earth.gameObject.SetActive(true);
            }
            if (nBlockCollectionType == 11)
            {
                _blockCollection_Idol.gameObject.SetActive(true);
            }
            if (nBlockCollectionType == 12)
            {
                _blockCollection_Space.gameObject.SetActive(true);
            }
            if (nBlockCollectionType == 13)
            {
                _blockCollection_5th.gameObject.SetActive(true);
            }
            if (nBlockCollectionType == 14)
            {
                _blockCollection_SnowFight.gameObject.SetActive(true);
            }
            if (nBlockCollectionType == 15)
            {
                _blockCollection_DogYear.gameObject.SetActive(true);
            }
            m_bIsActiveSingleEvent = true;

        }

        if (true == bIsLuckyPocket)
        {
            _luckyPocketEventButton.gameObject.SetActive(true);
            m_bIsActiveSingleEvent = true;

        }

        // Sorting must run after activation, because LetsSortButton skips buttons whose activeSelf
        // is false.
        LetsSortButton();
    }

    /// <summary>
    /// Base y for the first active button; the getter is private, so other classes can only set
    /// this value.
    /// </summary>
    float m_fStartPivotY;
    public float StartPivotY
    {
        private get { return m_fStartPivotY; }
        set{m_fStartPivotY = value;}
    }
    /// <summary>
    /// Local y of the last button placed by the most recent sort; it keeps its old value when no
    /// button is active.
    /// </summary>
    float m_fUpperPivotY;
    public float pUpperPivotY
    {
        get{ return m_fUpperPivotY; }
    }

    /// <summary>
    /// The gap between two neighbours is half the lower button's height plus half the upper
    /// button's height. Each height is read from the first UIButton found in that button's
    /// hierarchy, and is 0 if there is none. Example with StartPivotY 0 and active heights 40 and
    /// 60: the first button goes to y 0 and fPivot becomes 20; the second adds 30 to reach 50, is
    /// placed there, and pUpperPivotY becomes 50.
    /// </summary>
    private void LetsSortButton()
    {
        float fPivot = m_fStartPivotY;

        // False until the first active button is placed, so that button sits exactly at the start
        // pivot instead of half its height above it.
        bool bIsSecondRustCalc = false;

        for (int i = 0; i < _buttonList.Count; ++i)
        {
            if( _buttonList[i].gameObject.activeSelf )
            {
                float buttonHeight = 0f;
                UIButton cButton = _buttonList[i].GetComponentInChildren<UIButton>();
                if(cButton != null)
                {
                    buttonHeight = cButton.ImageSize.y;
                }

                if( bIsSecondRustCalc == true )
                    fPivot += buttonHeight* 0.5f;

                // Only y changes; each button keeps its local x and z.
                Vector3 vecPos = _buttonList[i].transform.localPosition;
                vecPos.y = fPivot;
                _buttonList[i].transform.localPosition = vecPos;

                m_fUpperPivotY = fPivot;

                fPivot += buttonHeight* 0.5f;

                bIsSecondRustCalc = true;
            }
        }
    }
}
