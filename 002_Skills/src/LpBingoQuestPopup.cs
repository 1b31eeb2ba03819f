/*
 * Shows a one- or two-button popup. ShowPopup detaches it from its parent and uses the popup type
 * to decide whether the cancel button shows. It writes both description texts into their main and
 * shadow labels, stores the callbacks, and hands the transform to the Caramel controller's
 * notification queue at the lobby popup anchor. Each button handler plays a sound, calls
 * PumpNotification, runs its stored callback if there is one, and destroys the popup; OnDestroy
 * then drops both callback references.
 */
using System;
using UnityEngine;

public class LpBingoQuestPopup : MonoBehaviour 
{
    public SpriteText _MainDesc;
    public SpriteText _MainDescShadow;
    
    public SpriteText _SubDesc;
    public SpriteText _SubDescShadow;

    public GameObject _CancelButton;

    private Action m_kPositiveAction 	= null;
    private Action m_kNegativeAction 	= null;

    //---------------------------------------------------------------------------------------
    /** Desc. 팝업을 활성화 한다.
     *  @param eType 노티스, 컨펌 여부
     *  @param strMainDesc 상단 설명
     *  @param strSubDesc 하단 설명
     *  @param kPositive 확인 버튼
     *  @param kNegative 취소 버튼(확인 버튼이 있을 경우)
     */
    public void ShowPopup(ELpBingoQuestPopupType eType, string strMainDesc, string strSubDesc, 
        Action kPositive, Action kNegative)
    {
		// Setting the parent to null moves the popup to the scene root, so it no longer follows
		// the object it was created under and is not destroyed with it.
		gameObject.transform.parent = null;

        switch(eType)
        {
            case ELpBingoQuestPopupType.NOTICE:
                {
                    _CancelButton.SetActive(false);
                    break;
                }
            case ELpBingoQuestPopupType.CONFIRM:
                {
                    _CancelButton.SetActive(true);
                    break;
                }
            // NONE leaves the cancel button in whatever active state the prefab or an earlier call
            // left it.
            case ELpBingoQuestPopupType.NONE:
                {
                    break;
                }
        }

        SetDescription(_MainDesc, _MainDescShadow, strMainDesc);
        SetDescription(_SubDesc, _SubDescShadow, strSubDesc);

        // A null callback does not clear an earlier one, so a second ShowPopup call that passes
        // null keeps the previous action.
        if(null != kPositive)
        {
            m_kPositiveAction = kPositive;
        }

        if(null != kNegative)
        {
            m_kNegativeAction = kNegative;
        }
        
		// Only the anchor's x and y are kept; z is forced to 85 before the position is passed to
		// PushNotification.
		Vector3 v = LpLobbyControl.instance.PopupAnchor.position;
		v.z = 85.0f;
		Caramel.instance.controller.PushNotification(transform, v);

        // The popup is left inactive when ShowPopup returns.
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Main and shadow labels always receive the same string, so the shadow text matches the
    /// visible text.
    /// </summary>
    private void SetDescription(SpriteText kDescText, SpriteText kDescTextShadow, string strDesc)
    {
        kDescText.text = strDesc;
        kDescTextShadow.text = strDesc;
    }

    //---------------------------------------------------------------------------------------
    /*
    * 확인 버튼 클릭 시 
    * 액션이 있을 경우 실행 해준 뒤 팝업창을 닫음
    */
    private void OnClickPositiveButton()
    {
        Speaker.instance.Play(SoundTags.Popup);
        Caramel.instance.controller.PumpNotification();

        // The callback runs after PumpNotification and before Destroy; Unity defers Destroy to the
        // end of the frame, so the callback still sees a live popup.
        if( null != m_kPositiveAction )
        {
            m_kPositiveAction();
        }
        
        Destroy(gameObject);
    }

    //---------------------------------------------------------------------------------------
    /*
    * 취소 버튼 클릭 시
    * 액션이 있을 경우 실행 해준 뒤 팝업창을 닫음
    */
    private void OnClickNegativeButton()
    {
        Speaker.instance.Play(SoundTags.Close);
        Caramel.instance.controller.PumpNotification();

        if( null != m_kNegativeAction )
        {
            m_kNegativeAction();
        }

        Destroy(gameObject);
    }

    //---------------------------------------------------------------------------------------
    void OnDestroy()
    {
        if(null != m_kPositiveAction)
        {
            m_kPositiveAction = null;
        }

        if( null != m_kNegativeAction )
        {
            m_kNegativeAction = null;
        }
    }
}
