/*
 * Drives one cell of a bingo board. It creates a shadow minimon and an active minimon as children,
 * makes itself clickable through a UIButton and a 99 by 99 BoxCollider, and SetState chooses which
 * of several looks it shows. The minimons exist only after InitBingoQuestUnit has created them,
 * and SetState uses them without null checks. COMPLETE plays LpBingoQuest's shared effect over the
 * cell; a coroutine then swaps to the active minimon and calls back into
 * LpBingoQuest.AfterShowAction. Clicks report the minimon type to LpBingoQuest, and disabling the
 * object resets the state to NONE.
 */
using UnityEngine;
using System.Collections;

//-----------------------------------------------------------------------------------------------------------
/** Desc. Bingo Quest에서 사용하는 Unit
 */
public class LpBingoQuestUnit : MonoBehaviour
{
    private const int FRAGMENT_ANIM_INDEX = 0;

    public PackedSprite _Fragment;
    public PackedSprite _LightUp;
    
    /// <summary>
    /// Both minimons are children of this transform, created in CreateMinimon and destroyed in
    /// ClearMinimon; SetState toggles which one is visible.
    /// </summary>
    private MinimonBase m_kcShadowMinimon = null;
    private MinimonBase m_kcActiveMinimon = null;

    private MinimonList m_eMinimonType = MinimonList.None;
    public MinimonList pMinimonType
    {
        get
        {
            return m_eMinimonType;
        }
    }
    
    /// <summary>
    /// Starts as NONE, so the first SetState with any other value is applied rather than skipped.
    /// </summary>
    private ELpBingoQuestUnitState m_eCurrUnitState = ELpBingoQuestUnitState.NONE;

    //---------------------------------------------------------------------------------------
    
    private const float UNIT_BUTTON_WIDTH   = 99;
    private const float UNIT_BUTTON_HEIGHT  = 99;

    private BoxCollider m_kBoxCollider      = null;
    private const string UNIT_BUTTON_METHOD = "OnClickUnit";
    private UIButton m_kcButton             = null;
    //---------------------------------------------------------------------------------------
    private void Awake()
    {
        // InitButton runs first so the UIButton exists before any state change enables or disables
        // it.
        InitButton(this);

        if(null == m_kBoxCollider)
        {
            m_kBoxCollider = gameObject.AddComponent<BoxCollider>();
        }
        else
        {
            m_kBoxCollider = gameObject.GetComponent<BoxCollider>();
        }
        
        // The two-argument Vector3 gives the collider zero depth over the same 99 by 99 area as
        // the button.
        m_kBoxCollider.size = new Vector3(UNIT_BUTTON_WIDTH, UNIT_BUTTON_HEIGHT);

        InitSelectSprite();
    }

    //---------------------------------------------------------------------------------------
    private void InitSelectSprite()
    {
    }

    //---------------------------------------------------------------------------------------
    private void CreateMinimon( MinimonList eMimimonType )
    {
        // The type is recorded before the manager check, so pMinimonType and clicks report the new
        // type even when no minimons could be created.
        m_eMinimonType = eMimimonType;

        // Minimons from an earlier call are destroyed first, so repeated initialisation does not
        // stack children.
        ClearMinimon();

        // Without a manager no minimons exist, so InitBingoQuestUnit stops before SetState.
        if(null == MinimonManager.Instance )
        {
            return;
        }
        
        CreateShadowMinimon(eMimimonType);
        CreateActiveMinimon(eMimimonType);
    }

    private void CreateShadowMinimon( MinimonList eMimimonType )
    {
        m_kcShadowMinimon = MinimonManager.Instance.CreateShadow(eMimimonType, transform);
        // Both minimons sit at local z -4 and 0.7 scale. Their Animation component is destroyed
        // and playback stopped, so they stay still until FinishCompleteEffect scales the active
        // one.
        m_kcShadowMinimon.transform.localPosition = new Vector3(0.0f, 0.0f, -4.0f);
        m_kcShadowMinimon.transform.localScale = new Vector3(0.7f, 0.7f, 1.0f);
        Destroy(m_kcShadowMinimon.animation);
        m_kcShadowMinimon.StopAnimation();
    }

    private void CreateActiveMinimon( MinimonList eMimimonType )
    {
        m_kcActiveMinimon = MinimonManager.Instance.CreateMinimon(eMimimonType, transform);
        m_kcActiveMinimon.transform.localPosition = new Vector3(0.0f, 0.0f, -4.0f);
        m_kcActiveMinimon.transform.localScale = new Vector3(0.7f, 0.7f, 1.0f);
        Destroy(m_kcActiveMinimon.animation);
        m_kcActiveMinimon.StopAnimation();
    }
    //---------------------------------------------------------------------------------------
    /** Desc. Unit 리셋
     */
    public void Reset()
    {
        m_eCurrUnitState = ELpBingoQuestUnitState.NONE;
    }

    //---------------------------------------------------------------------------------------
    /** Desc. Bingo Quest Unit 초기화
     *  @param eMinimonType 미니몬 타입
     *  @param eState 상태
     */
    public void InitBingoQuestUnit( MinimonList eMinimonType, ELpBingoQuestUnitState eState )
    {
        CreateMinimon(eMinimonType);
        // If either minimon is missing, the state is left unchanged, which keeps SetState from
        // dereferencing null.
        if(null == m_kcShadowMinimon || null == m_kcActiveMinimon)
        {
            return;
        }

        SetState(eState);
    }

    //---------------------------------------------------------------------------------------
    //빙고 유닛 프래그먼트 이펙트
    public void ShowFragment()
    {
		if(!_Fragment.gameObject.activeSelf)
		{
        	_Fragment.gameObject.SetActive(true);
		}

        // Animation index 0 is played on each call, and the completion delegate hides the fragment
        // again, so it is visible only while the effect plays.
        _Fragment.PlayAnim(FRAGMENT_ANIM_INDEX);
        _Fragment.SetAnimCompleteDelegate(
            delegate(SpriteBase s) 
		{
			_Fragment.gameObject.SetActive(false);
        });
    }

    private void ClearMinimon()
    {
        if ( null != m_kcShadowMinimon )
        {
            Destroy(m_kcShadowMinimon.gameObject);
            m_kcShadowMinimon = null;
        }
        
        if ( null != m_kcActiveMinimon )
        {
            Destroy(m_kcActiveMinimon.gameObject);
            m_kcActiveMinimon = null;
        }
    }

    //---------------------------------------------------------------------------------------
    /** DESC. Unit 상태를 변경한다.
     *  @param eState 변경할 상태
     */
    public void SetState(ELpBingoQuestUnitState eState)
    {
        // Repeating the current state is ignored, so calling SetState again does not restart the
        // COMPLETE effect. NONE, like any value without a case, only records the state.
        if(eState == m_eCurrUnitState)
        {
            return;
        }

        m_eCurrUnitState = eState;
        switch(m_eCurrUnitState)
        {
            // NORMAL shows the shadow and is the only state that leaves the button clickable.
            case(ELpBingoQuestUnitState.NORMAL):
                {
                    m_kcShadowMinimon.gameObject.SetActive(true);
                    m_kcActiveMinimon.gameObject.SetActive(false);
                    if(null != _LightUp)
                    {
                        _LightUp.gameObject.SetActive(false);
                    }

                    m_kcButton.controlIsEnabled = true;
                    break;
                }
            // SELECT looks the same as NORMAL but blocks further clicks.
            case(ELpBingoQuestUnitState.SELECT):
                {
                    m_kcShadowMinimon.gameObject.SetActive(true);
                    m_kcActiveMinimon.gameObject.SetActive(false);
                    if(null != _LightUp)
                    {
                        _LightUp.gameObject.SetActive(false);
                    }

                    m_kcButton.controlIsEnabled = false;
                    break;
                }
                
            case(ELpBingoQuestUnitState.FINISHED):
                {
                    m_kcShadowMinimon.gameObject.SetActive(false);
                    m_kcActiveMinimon.gameObject.SetActive(true);
                    if(null != _LightUp)
                    {
                        _LightUp.gameObject.SetActive(true);
                    }

                    m_kcButton.controlIsEnabled = false;
                    break;
                }

            
            // COMPLETE does not swap minimons at once; the shadow stays until FinishCompleteEffect
            // runs after the effect clip.
            case(ELpBingoQuestUnitState.COMPLETE):
                {
                    m_kcButton.controlIsEnabled = false;
                    if(null != _LightUp)
                    {
                        _LightUp.gameObject.SetActive(true);
                    }

                    // The effect is placed 3 lower on z than the cell, e.g. a unit at z 10 puts it
                    // at z 7.
                    Vector3 v = transform.position;
                    v.z -= 3;
                    PackedSprite newOne = LpBingoQuest.Instance.pNewOneEffect;
                    newOne.transform.position = v;
                    newOne.gameObject.SetActive(true);
                    newOne.animation.Play();
                    // The wait equals the clip length, so the swap starts as the effect animation
                    // ends.
                    float fDuration = newOne.animation.clip.length;
                    StartCoroutine(FinishCompleteEffect(newOne.gameObject, fDuration));
                    
                    break;
                }
        }
    }

    /** Desc. Unit 상태를 리턴
     *  retval m_eCurrUnitState
     */
    public ELpBingoQuestUnitState GetState()
    {
        return m_eCurrUnitState;
    }
    
    //---------------------------------------------------------------------------------------
    /** DESC. 유닛 버튼을 초기화 한다.
     *  @param kBehavior 버튼 전송할 스크립트
     */
    private void InitButton(MonoBehaviour kBehaviour)
    {
        // An existing UIButton is reused, otherwise one is added; either way it is sized 99 by 99
        // and set to call a method on this component by name.
        m_kcButton = GetComponent<UIButton>();
        if(null == m_kcButton)
        {
            m_kcButton = gameObject.AddComponent<UIButton>();
        }
        if( null != m_kcButton )
        {
            m_kcButton.width = UNIT_BUTTON_WIDTH;
            m_kcButton.height = UNIT_BUTTON_HEIGHT;
            m_kcButton.scriptWithMethodToInvoke = this;
            // The method is named by a string, so it must match OnClickUnit below.
            m_kcButton.methodToInvoke = UNIT_BUTTON_METHOD;
        }
    }

    private IEnumerator FinishCompleteEffect(GameObject kCompleteEFfect, float fDuration)
    {
        // If this GameObject is deactivated during either wait, Unity stops the coroutine and
        // AfterShowAction is not called.
        yield return new WaitForSeconds(fDuration);

        kCompleteEFfect.SetActive(false);
        m_kcShadowMinimon.gameObject.SetActive(false);
        m_kcActiveMinimon.gameObject.SetActive(true);
        // The active minimon is scaled from 1.2 down to its resting 0.7 over 0.3 seconds with no
        // delay; the next wait matches that duration, so AfterShowAction runs once the pop ends.
        AnimateScale.Do(
            m_kcActiveMinimon.gameObject,
            EZAnimation.ANIM_MODE.FromTo,
            new Vector3(1.2f, 1.2f),
            new Vector3(0.7f, 0.7f),
            EZAnimation.GetInterpolator((EZAnimation.EASING_TYPE)41),
            0.3f,
            0.0f,
            null,
            null
            );

        yield return new WaitForSeconds(0.3f);

        LpBingoQuest.Instance.AfterShowAction();

        yield return null;
    }

    //---------------------------------------------------------------------------------------
    private void OnClickUnit()
    {
        // Without an LpBingoQuest instance the click is ignored; otherwise the minimon type is
        // passed on as its uint value.
        if(null != LpBingoQuest.Instance)
        {
            LpBingoQuest.Instance.OnClickBingoUnit((uint)m_eMinimonType);
        }
    }

    private void OnDisable()
    {
        // Returning to NONE on disable means the next SetState after re-enabling is applied even
        // if it equals the unit's earlier state.
        Reset();
    }
}
