/*
 * Draws one weekday tile of the weekly mission screen. SetStatus stores the status and sets the
 * background, day label, result mark, mission icon and button state. VisibleBorder later switches
 * between the selected look and the look of the stored status, so SetStatus must run first. Start
 * picks the English or Japanese sprite animations for the result mark and the day label.
 */
using UnityEngine;
using System.Collections;

public class DayQuest : MonoBehaviour {

	public UIButton3D		_button;

	public PackedSprite		_backState;		//각 상태에 대한 배경
	public PackedSprite		_clearFail;		//클리어시 PASS가 출력 될 영역, 실패시 판타지 영역.
	public PackedSprite		_dayOfWeek;		//월요일~
	public PackedSprite		_missionIcon;	// icon

	public GameObject		_star;

	/// <summary>
	/// Holds the enum's zero value until SetStatus runs; VisibleBorder(false) draws from it.
	/// </summary>
	private eDailyQuestStatus _status;
	
	void Start() {
		LanguageSetting();
	}

	void LanguageSetting() {
		// Every language other than Japanese uses the english animations.
		bool isEnglish = ( LPUIManager.language != SystemLanguage.Japanese );

		if ( isEnglish ) {
			_clearFail.PlayAnim("english");
			_clearFail.PauseAnim();
			_dayOfWeek.PlayAnim("english");
			_dayOfWeek.PauseAnim();
		} else {
			_clearFail.PlayAnim("japanese");
			_clearFail.PauseAnim();
			_dayOfWeek.PlayAnim("japanese");
			_dayOfWeek.PauseAnim();
		}
	}

	/// <summary>
	/// true draws the selected look; false redraws the stored status, and a status not listed in
	/// the switch leaves the tile as it is.
	/// </summary>
	public void VisibleBorder( bool show ) {
		if ( true == show ) {
			_backState.PlayAnim( "select" );
			_dayOfWeek.SetCurFrame( (int)eQuestStand.select );
		} else {
			switch ( _status ) {
			case eDailyQuestStatus.clear:
				_backState.PlayAnim( "clear" );
				_dayOfWeek.SetCurFrame( (int)eQuestStand.clear );
				break;
			case eDailyQuestStatus.locking:
				_backState.PlayAnim( "normal" );
				_dayOfWeek.SetCurFrame( (int)eQuestStand.@lock );
				break;
			case eDailyQuestStatus.fail:
			case eDailyQuestStatus.failToday:
			case eDailyQuestStatus.bonus:
				_backState.PlayAnim( "normal" );
				_dayOfWeek.SetCurFrame( (int)eQuestStand.normal );
				break;
			}
		}
	}

	// Star Animation Final ver
	IEnumerator _AnimateStar() {
        // The random delay of up to 2.5 seconds makes the stars on different tiles start at
        // different times.
        yield return new WaitForSeconds(Random.Range(0f, 2.5f));
        _star.animation.Play();
    }

	void StartAnimation() {
	}

	public void SetStatus( eDailyQuestStatus status ) {
		_status = status;
		// The star is hidden first and shown again only for clear and bonus.
		_star.SetActive(false);
		if ( eDailyQuestStatus.clear == _status ) { //클리어
			_clearFail.gameObject.SetActive(true);
			_clearFail.SetCurFrame(0);
			_dayOfWeek.SetCurFrame( (int)eQuestStand.clear );
			_backState.PlayAnim( "clear" );
            _missionIcon.PlayAnim("clear");

			//
			// Star animation!
			//
			_star.SetActive(true);

            // The coroutine runs on EZAnimator's instance rather than on this tile, so it is tied
            // to that object's lifetime, not this one's.
            EZAnimator.instance.StartCoroutine(_AnimateStar());

			_button.SetControlState( UIButton3D.CONTROL_STATE.NORMAL );
		} else if ( _status == eDailyQuestStatus.fail || _status == eDailyQuestStatus.failToday ) { // 실패.
            // failToday shows the in-progress icon with no result mark; a past failure shows the
            // fail icon and result frame 1.
            if (_status == eDailyQuestStatus.failToday)
            {
                _missionIcon.PlayAnim( "being" );
                _clearFail.gameObject.SetActive(false);
            }
            else 
            {
                _missionIcon.PlayAnim( "fail" );
                _clearFail.gameObject.SetActive(true);
				_clearFail.SetCurFrame(1);
            }
            _dayOfWeek.SetCurFrame((int)eQuestStand.normal);
            _backState.PlayAnim ("normal");
            _button.SetControlState(UIButton3D.CONTROL_STATE.NORMAL);
		} else if ( _status == eDailyQuestStatus.locking ) { // 잠김.
			_clearFail.gameObject.SetActive(false);
			_dayOfWeek.SetCurFrame( (int)eQuestStand.@lock );
			_backState.PlayAnim( "normal" );
			_missionIcon.PlayAnim( "lock" );
			// Locked is the only status that disables the tile's button.
			_button.SetControlState( UIButton3D.CONTROL_STATE.DISABLED );
		} else if ( _status == eDailyQuestStatus.bonus ) { // bonus.
			_clearFail.gameObject.SetActive(false);
			_dayOfWeek.SetCurFrame( (int)eQuestStand.normal );
			_backState.PlayAnim( "normal" );
			_button.SetControlState( UIButton3D.CONTROL_STATE.NORMAL );
            
            _star.SetActive( true );
            EZAnimator.instance.StartCoroutine(_AnimateStar());
		}
	}
}
