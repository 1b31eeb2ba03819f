/*
 * Runs a weekly mission screen with one slot per weekday plus a bonus slot. Init shows a loading
 * state and asks the server for the main data. OnDailyMissionMain then fills in the week range,
 * remaining time, day statuses and bonus rubies, and selects today. Selecting a day shows the
 * cached mission record or requests it, queueing the day so that OnDailyMission can match replies
 * in order. The receive button asks for a reward only for a completed mission whose reward is
 * untaken, and OnDailyMissionReward turns the result code into a dialog. OnDisable clears the
 * cache, so the next opening fetches fresh records.
 */
using UnityEngine;
using System.Collections.Generic;
using XDR;

public class DailyQuestControl : CaramelBehaviour {
	/// <summary>
	/// Indexed by eDailyQuest value, so the list order must follow the enum values.
	/// </summary>
	public	List<DayQuest>		_states;

	public	int					_today;					//오늘 날짜.
	public	SpriteText			_thisWeek;				//이번 주 날짜 ( ex 00.00 ~ 00.00 )
	public	SpriteText			_remainingTime;			//남은 시간 ( ex 00시간 ... )
    /// <summary>
    /// Seconds left today, as sent by the server; nothing here counts it down, so the label only
    /// changes when it is redrawn.
    /// </summary>
    int _remainSec = 0;
	public	GlobalText			_explainMission;		//이번 미션 설명 ( ex 루비를 4개 얻어라! )
	public	PackedSprite		_imgReward;				//이번 미션 리워드 이미지
	public	SpriteText			_rewardAmount;			//이번 미션 리워드 갯수 ( ex x3 )
	public	UIProgressBar		_prgBarQuest;			//진척 ProgressBar
	public	GlobalSprite		_gspBarClear;			//진척 : 달성 또는 실패
	public	GameObject			_prgAchivement;			//진척도 표기, 아리스트에서 코드로 숨기는 것을 원하는 포맷.
	public	SpriteText			_prgAchivementCur;		//진척도 표기, 달성(현재 count)
	public	SpriteText			_prgAchivementGoal;		//진척도 표기, 목표(goal)
	public	UIButton			_btnReCeive;			//받기 버튼
	public	PackedSprite		_pspBtnReceive;			//받기 버튼의 이미지 색처리.
	public	GlobalSprite		_gspTextReceive;		//완료, 기간만료 등의 텍스트 출력.
    
    public	GameObject		_loading;
    public	GameObject		_contents;

	public  GameObject      _missionInfo;
	public	GameObject		_bonusInfo;

	public	PackedSprite	_gspWeekOfDay;

	/// <summary>
	/// Cache of mission records indexed by eDailyQuest value; a null slot means that day's record
	/// has not been fetched yet.
	/// </summary>
	public  XXP_LINEPANGPANG_V6_DailyMission[]	_dailyMission = new XXP_LINEPANGPANG_V6_DailyMission[8];
	public  MissionCard[]	_missionCard;
	/// <summary>
	/// Stays Err until the main reply arrives; the receive handler ignores clicks while it is Err.
	/// </summary>
	eDailyQuest _selectDay = eDailyQuest.Err;
	// Days whose mission request is awaiting a reply, in the order they were sent.
	Queue<eDailyQuest> _pendingDays = new Queue<eDailyQuest>();

    /// <summary>
    /// Empties the cache so that reopening the screen fetches every record again.
    /// </summary>
    void OnDisable()
    {
        for (int i = 0; i < _dailyMission.Length; i++)
        {
            if (null != _dailyMission[i])
            {
                _dailyMission[i] = null;
            }
        }
    }

	public void Init() {
        _loading.SetActive( true );
		_contents.SetActive( false );
		_gspBarClear.Hide( true );

        if (null == caramel.joinedLobby)
        {
            RetryConnect();
        }
		LobbyRelay(
			CaramelBehaviour.MakeMessage(
                typeof(XXP_TELRERO_V8_2_DailyMissionMainToS),
				"userNo", (long)caramel.user._number
			)
		);
	}

	/// <summary>
	/// The checks run in order, so completion wins over everything, and a completed bonus shows
	/// clear. Example with _today 2 and nothing completed: days 0 and 1 show fail, day 2 failToday,
	/// days 3 to 6 locking, and the bonus slot shows bonus.
	/// </summary>
	void SetImgDaily( bool[] isCompleted ) {
		for ( int i = 0; i < isCompleted.Length; ++i ) {
			if ( true == isCompleted[ i ] ) {
				_states[ i ].SetStatus( eDailyQuestStatus.clear );
			} else if ( i == (int)eDailyQuest.Bonus ) {
				_states[ i ].SetStatus( eDailyQuestStatus.bonus );
			} else if ( _today > i ) {
				_states[ i ].SetStatus( eDailyQuestStatus.fail );
			} else if ( _today == i ) {
				_states[ i ].SetStatus( eDailyQuestStatus.failToday );
			} else { 
				_states[ i ].SetStatus( eDailyQuestStatus.locking );
			}
		}
    }

	void InitDailyQuestMain( XXP_TELRERO_V8_2_DailyMissionMainToC toc ) {
		SetTextThisWeek( toc.startMonth, toc.startDay, toc.endMonth, toc.endDay );
		_today = toc.todayOfWeek;
		// Today's record comes with the main reply, so it is cached before the day is selected and
		// needs no extra request.
		_selectDay = (eDailyQuest)_today;

		_dailyMission[ (int)_selectDay ] = toc.todayMission;
		SetImgDaily( toc.isCompleted );
        _remainSec = (int)toc.remainSec;
        SetTextRemainingTime( _remainSec );

		// Exactly three bonus cards are filled, so bonusCashCount needs at least three entries.
		for ( int i = 0; i < 3; ++i ) {
			_missionCard[ i ].SetRubyAmount( toc.bonusCashCount[ i ] );
		}

		// Selecting today through its click handler also plays the button sound and shows today's
		// cached record; a value outside 0 to 7 selects nothing.
		switch ( _today ) {
		case 0: OnClickedBtn_Daily_Mon(); break;
		case 1: OnClickedBtn_Daily_Tue(); break;
		case 2: OnClickedBtn_Daily_Wed(); break;
		case 3: OnClickedBtn_Daily_Thu(); break;
		case 4: OnClickedBtn_Daily_Fri(); break;
		case 5: OnClickedBtn_Daily_Sat(); break;
		case 6: OnClickedBtn_Daily_Sun(); break;
		case 7: OnClickedBtn_Daily_Bonus(); break;
		}
	}

	void InitSelectQuest( XXP_LINEPANGPANG_V6_DailyMission toc ) {
		UnvisibleAllDayBorder();
		VisibleBorder( _selectDay );


		// The bonus slot shows the three milestone cards and marks only the highest one reached: a
		// cur of 7 marks the third card, 5 or 6 the second, 3 or 4 the first, and anything lower
		// marks none.
		if ( _selectDay == eDailyQuest.Bonus ) {
			if ( false == _bonusInfo.activeSelf ){ _bonusInfo.SetActive( true ); }
			if ( true == _missionInfo.activeSelf ){ _missionInfo.SetActive( false ); }

			foreach( MissionCard mission in _missionCard ) {
				mission.SetComplete( false );
			}

			if ( toc.cur == 7 ) {
				_missionCard[ 2 ].SetComplete( true );
			} else if ( toc.cur >= 5 ) {
				_missionCard[ 1 ].SetComplete( true );
			} else if ( toc.cur >= 3 ) {
				_missionCard[ 0 ].SetComplete( true );
			}
		} else {
			if ( false == _missionInfo.activeSelf ){ _missionInfo.SetActive( true ); }
			if ( true == _bonusInfo.activeSelf ){ _bonusInfo.SetActive( false ); }

			_gspBarClear.Hide( true );
			_prgAchivement.gameObject.SetActive( false );

			// Only today shows the countdown; any other weekday shows the terminated text.
			if ( _today == (int)_selectDay ) {
				// day
				SetTextRemainingTime( _remainSec );
			} else if ( _selectDay == eDailyQuest.Bonus ) {
				// bonus
				_remainingTime.Text = StringValues.Bonus;
			} else {
				// terminated
				_remainingTime.Text = StringValues.Terminated;
			}

			// The day's animation is chosen by its index; frame 0 is then held for Japanese and
			// frame 1 for other languages.
			_gspWeekOfDay.PlayAnim ( (int)_selectDay );
			int frame = LPUIManager.language == SystemLanguage.Japanese ? 0 : 1;
			_gspWeekOfDay.SetCurFrame( frame );
			_gspWeekOfDay.PauseAnim();

			_explainMission.Text = toc.title;
			_rewardAmount.Text = toc.rewardCount.ToString();
			SetRewardImg( toc.rewardType );

			// A goal of 0 leaves the bar empty instead of dividing by zero; cur 3 with goal 4
			// gives 0.75.
			float prgValue = 0;
			if ( toc.goal > 0 ) {
				prgValue = (float)toc.cur / (float)toc.goal;
			}
			_prgBarQuest.Value = prgValue;

			// When cur equals goal, the numbers are hidden and the clear mark shows; any other
			// value, including cur above goal, shows cur and goal.
			if ( toc.cur != toc.goal ) {
				_prgAchivement.gameObject.SetActive( true );
				_prgAchivementCur.Text = toc.cur.ToString( "N0" );
				_prgAchivementGoal.Text = toc.goal.ToString( "N0" );
			} else {
				_gspBarClear.Hide( false );
			}

			// The button looks active only for a completed mission whose reward has not been
			// taken.
			if ( true == toc.isCompleted && false == toc.isRewarded ) {
				SetReceiveButtonImg( true );
			} else {
				SetReceiveButtonImg( false );
			}

            _btnReCeive.SetControlState(UIButton.CONTROL_STATE.NORMAL);

			// Text animation 1 marks a rewarded mission. Animation 2 marks a past day left
			// uncompleted and also disables the button. Animation 0 covers every other case.
			if ( true == toc.isRewarded ) {
				_gspTextReceive.PlayAnim(1);
			} else if ( false == toc.isCompleted && _today > (int)_selectDay ) {
				_gspTextReceive.PlayAnim(2);
				// disable btn
				_btnReCeive.SetControlState(UIButton.CONTROL_STATE.DISABLED);
			} else {
				_gspTextReceive.PlayAnim(0);
			}
			frame = LPUIManager.language == SystemLanguage.Japanese ? 0 : 1;
			_gspTextReceive.SetCurFrame( frame );
			_gspTextReceive.PauseAnim();
		}
	}

	void SetReceiveButtonImg( bool enable ) {
		if ( true == enable ) {
			// start
			_pspBtnReceive.PlayAnim(1);
			_pspBtnReceive.PauseAnim();
		} else {
			// stop
			_pspBtnReceive.PlayAnim(0);
			_pspBtnReceive.PauseAnim();
		}
	}

	void SetRewardImg( int type ) {
		eQuestReward	reward = eQuestReward.Ruby;
		_imgReward.PlayAnim(0);
		switch( type ) {
		case 1: reward = eQuestReward.Ruby; break;
		case 2: reward = eQuestReward.Heart; break;
		case 3: reward = eQuestReward.Key; break;
		case 100: reward = eQuestReward.LastBonus; break;
		case 101: reward = eQuestReward.Multiple; break;
		case 102: reward = eQuestReward.EasyCombo; break;
		case 103: reward = eQuestReward.Splash; break;
		case 104: reward = eQuestReward.TimePlus; break;
		case 105: reward = eQuestReward.Combination; break;
		case 106: reward = eQuestReward.SuperCandy; break;
		case 4: reward = eQuestReward.PopCoin; break;
		}
		_imgReward.SetCurFrame( (int)reward );
		_imgReward.PauseAnim();
        if (reward == eQuestReward.Key)
        {
            _imgReward.transform.localScale = new Vector3( 0.75f, 0.75f, 1f);
            _imgReward.transform.localPosition = new Vector3( _imgReward.transform.localPosition.x, 5.39f, _imgReward.transform.localPosition.z);
        }
        else
        {
            _imgReward.transform.localScale = new Vector3(1f, 1f, 1f);
            _imgReward.transform.localPosition = new Vector3(_imgReward.transform.localPosition.x, -0.83f, _imgReward.transform.localPosition.z);
        }
	}

	void SetTextThisWeek( int startMonth, int startDay, int endMonth, int endDay ) {
		// Example: 3, 4, 3, 10 gives 03.04 ~ 03.10; non-Japanese layouts also append the GMT + 9
		// note.
		_thisWeek.Text = string.Format( "{0:00}.{1:00} ~ {2:00}.{3:00}", startMonth, startDay, endMonth, endDay );
		if ( LPUIManager.language != SystemLanguage.Japanese ) {
			_thisWeek.Text += " (GMT + 9)";
		}
	}

	/// <summary>
	/// Minutes are truncated and seconds dropped: 7384 seconds gives 2 hours and 3 minutes.
	/// </summary>
	void SetTextRemainingTime( int remainSec ) {
		int hour = remainSec / 3600;
		int remain = remainSec % 3600;
		int min = remain / 60;
		_remainingTime.Text = string.Format( StringValues.DailyMissionLeftTime, hour, min );
	}

	void UnvisibleAllDayBorder() {
		for ( int i = 0; i < _states.Count; ++i ) {
			if ( null != _states[ i ] ) {
				_states[ i ].VisibleBorder( false );
			}
		}
	}

	void VisibleBorder( eDailyQuest eDay ) {
		// The day's list entry must be non-null here, because it is used without a check.
		DayQuest dayQuest = _states[ (int)eDay ];
		dayQuest.VisibleBorder( true );
	}

	public void OnClickedBtn_Daily_Mon() {
		Speaker.instance.Play( SoundTags.Button );
		_selectDay = eDailyQuest.Mon;
		ClickedDay();
	}

	public void OnClickedBtn_Daily_Tue() {
		Speaker.instance.Play( SoundTags.Button );
		_selectDay = eDailyQuest.Tue;
		ClickedDay();
	}

	public void OnClickedBtn_Daily_Wed() {
        Speaker.instance.Play(SoundTags.Button);
		_selectDay = eDailyQuest.Wed;
		ClickedDay();
	}

	public void OnClickedBtn_Daily_Thu() {
        Speaker.instance.Play(SoundTags.Button);
		_selectDay = eDailyQuest.Thu;
		ClickedDay();
	}

	public void OnClickedBtn_Daily_Fri() {
        Speaker.instance.Play(SoundTags.Button);
		_selectDay = eDailyQuest.Fri;
		ClickedDay();
	}

	public void OnClickedBtn_Daily_Sat() {
        Speaker.instance.Play(SoundTags.Button);
		_selectDay = eDailyQuest.Sat;
		ClickedDay();
	}

	public void OnClickedBtn_Daily_Sun() {
        Speaker.instance.Play(SoundTags.Button);
		_selectDay = eDailyQuest.Sun;
		ClickedDay();
	}

	public void OnClickedBtn_Daily_Bonus() {
        Speaker.instance.Play(SoundTags.Button);
		_selectDay = eDailyQuest.Bonus;
		ClickedDay();
	}

	void ClickedDay() {
		// A cached record is shown at once; otherwise the day is queued before the request is
		// sent, so the reply can be matched to it.
		if ( null != _dailyMission[ (int)_selectDay ] ) {
			InitSelectQuest( _dailyMission[ (int)_selectDay ] );
		} else {
			if (null == caramel.joinedLobby)
			{
				RetryConnect();
				return;
			}
			_pendingDays.Enqueue( _selectDay );
			LobbyRelay(
				CaramelBehaviour.MakeMessage(
                    typeof( XXP_LINEPANGPANG_V6_DailyMissionToS ),
					"userNo", (long)caramel.user._number
					, "dayOfWeek", (byte)_selectDay
				)
			);
		}
	}

	/// <summary>
	/// A record that has not been fetched is requested first. A fetched record is checked for
	/// rewarded, then for completed, before any reward request is sent.
	/// </summary>
	void OnClickedBtn_Receive() {
        Speaker.instance.Play(SoundTags.Button);
		if ( eDailyQuest.Err == _selectDay )
			return;

		if ( null == _dailyMission[ (int)_selectDay ] ) {
			if (null == caramel.joinedLobby)
			{
				RetryConnect();
				return;
			}
			_pendingDays.Enqueue( _selectDay );
			LobbyRelay(
				CaramelBehaviour.MakeMessage(
                    typeof( XXP_LINEPANGPANG_V6_DailyMissionToS ),
					"userNo", (long)caramel.user._number
					, "dayOfWeek", (byte)_selectDay
				)
			);
		} else {
			bool isCompleted = _dailyMission[ (int)_selectDay ].isCompleted;
			bool isRewarded = _dailyMission[ (int)_selectDay ].isRewarded;

			if ( isRewarded ) {
				ShowOkayDialog( StringValues.DailyMissionAlreadyReceive );
			} else if ( false == isCompleted ) {
                // For an uncompleted mission, today or the bonus shows the not-completed text, a
                // past day shows the invalid-day text, and a future day gets no dialog.
                if ((int)_selectDay == _today || _selectDay == eDailyQuest.Bonus)
                {
                    ShowOkayDialog(StringValues.DailyMissionNotCompleated);
                }
				else if ( (int)_selectDay < _today )
				{
                    ShowOkayDialog(StringValues.DailyMissionInvalidDayofWeek);
            }
			} else {
                
                // The loading view goes on and the button is disabled. Both are undone after 1.5
                // seconds, or sooner if a reward reply arrives first and cancels the timer.
                _loading.SetActive(true);
				_btnReCeive.SetControlState( UIButton.CONTROL_STATE.DISABLED );
				Invoke ( "EnableReceiveButton", 1.5f );
	            
                if (null == caramel.joinedLobby)
                {
                    RetryConnect();
                    return;
                }
				LobbyRelay(
					CaramelBehaviour.MakeMessage(
                        typeof( XXP_TELRERO_V9_4_DailyMissionRewardToS ),
						"userNo", (long)caramel.user._number
						, "dayOfWeek", (byte)_selectDay
					)
				);
			}
		}
	}

	void OnClickedBtn_Info() {
        Speaker.instance.Play(SoundTags.Button);
		CaramelBehaviour.controller.LaunchWeb( string.Empty, StringValues.InfoDailyQuest );
	}

	public void OnDailyMissionMain( XXP_TELRERO_V8_2_DailyMissionMainToC temp ) {
		_loading.SetActive( false );
		_contents.SetActive( true );
		InitDailyQuestMain( temp );
    }

	public void OnDailyMission( XXP_TELRERO_V6_DailyMissionToC temp ) {
		// Replies are matched to the queued days in first-in, first-out order; with an empty queue
		// the reply is taken as the selected day's. A record already cached is kept, but the reply
		// is still shown if its day is selected.
		eDailyQuest day = _pendingDays.Count > 0 ? _pendingDays.Dequeue() : _selectDay;
		if ( null == _dailyMission[ (int)day ] ) {
			_dailyMission[ (int)day ] = temp.dailyMission;
		}
		if ( day == _selectDay ) {
			InitSelectQuest( temp.dailyMission );
		}
    }

	void EnableReceiveButton() {
		_loading.SetActive( false );
		_btnReCeive.SetControlState( UIButton.CONTROL_STATE.NORMAL );
	}

	public void OnDailyMissionReward( XXP_TELRERO_V9_4_DailyMissionRewardToC toc ) {
		// Cancels the pending re-enable and runs it now, so loading ends as soon as the reply
		// arrives.
		if ( IsInvoking( "EnableReceiveButton" ) ) {
			CancelInvoke( "EnableReceiveButton" );
		}
		EnableReceiveButton();

		// Each known error code maps to its own message; an unknown code still opens the dialog,
		// with no mapped message.
		string str = string.Empty;
        if ( 131108 == toc.errCode ) { //미션을 완료하지 않았습니다.
            str = StringValues.DailyMissionNotCompleated;
        } else if ( 131111 == toc.errCode ) { //이미 보상을 획득하였습니다.
            str = StringValues.DailyMissionAlreadyReceive;
        } else if ( 131109 == toc.errCode ) { //해당 요일이 아닙니다.
            str = StringValues.DailyMissionInvalidDayofWeek;
        } else if ( 131133 == toc.errCode ) { //보상 보관량이 초과되었습니다.
            str = StringValues.ExceedRewardItem;
        } else if ( 0 == toc.errCode ) {
			// On success the cached record is marked rewarded locally and redrawn without fetching
			// it again.
			_dailyMission[ (int)_selectDay ].isRewarded = true;
			InitSelectQuest( _dailyMission[ (int)_selectDay ] );
			str = StringValues.DailyMissionRewardText; //보상이.. 추가되었습니다
		}
		ShowOkayDialog( str );
	}
}
