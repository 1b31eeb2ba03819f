/*
 * Drives the weekly mission screen. Init shows a loader and requests the weekly summary.
 * OnDailyMissionMain fills the seven day cells (locks, today flag, stars, star total), sets up the
 * bonus cell at index 7 and shows today's mission. Day clicks in DayOfMission request one day's
 * info, which arrives in OnDailyMissionInfo. Both paths end in SetWeeklyMissionInfo. It selects
 * the matching cell and either fills progress, time and rewards for a day, or highlights the
 * reached bonus card for index 7. Start only adjusts two label positions per language.
 */
using UnityEngine;

public class DailyMissionControl : CaramelBehaviour
{
	public GameObject _loading;
    public GameObject _mission;
    public GameObject _bonusInfo;
    public GameObject _DayOfInfo;
    /// <summary>
    /// Indices 0 to 6 are week days and index 7 is the bonus cell, so at least eight entries are
    /// needed.
    /// </summary>
    public DayOfMission[] _dayofmissions;
    public PackedSprite _missionDayTitle;
    public SpriteText _missionDate;
    public GameObject _numberOfCollectObject;
    public GameObject _starCountHapObject;
    public SpriteText _starCountHap;
    public UIProgressBar _missionProgress;
    public SpriteText[] _missionGoals;
    public PackedSprite[] _missionRewardIcons;
    public SpriteText[] _missionRewardCounts;
    public SpriteText _goalDesc;
    public SpriteText _leftTime;
    /// <summary>
    /// Six star sprites in three groups: index 0 lights at one star, 1 and 2 at two stars, 3 to 5
    /// at three stars.
    /// </summary>
    public PackedSprite[] _curStars;
    public SpriteText[] _curPoint;
    public PackedSprite[] _bonusMissionCards;
    public PackedSprite[] _arrows;
    
    [SerializeField]
    public int _cur = 0;
    
	/// <summary>
	/// Only the label positions change per language. Spanish and every language not listed share
	/// the same values.
	/// </summary>
	private void Start()
	{
		var lang = LPUIManager.language;
        if (lang == SystemLanguage.Japanese)
        {
            _numberOfCollectObject.transform.localPosition = new Vector3(-48.21765f, -59.70532f, -2f);
            _starCountHapObject.transform.localPosition = new Vector3(53.396f, -59.36792f, -2f);
        }
		else if(lang == SystemLanguage.Chinese)
        {
            _numberOfCollectObject.transform.localPosition = new Vector3(-48.21765f, -60.40167f, -2f);
            _starCountHapObject.transform.localPosition = new Vector3(95.46619f, -59.36792f, -2f);
        }
		else if(lang == SystemLanguage.Thai)
        {
            _numberOfCollectObject.transform.localPosition = new Vector3(-48.21765f, -58.13776f, -2f);
            _starCountHapObject.transform.localPosition = new Vector3(113.1898f, -59.36792f, -2f);
        }
		else if(lang == SystemLanguage.Spanish)
        {
            _numberOfCollectObject.transform.localPosition = new Vector3(-48.21765f, -61.05847f, -2f);
            _starCountHapObject.transform.localPosition = new Vector3(123.1199f, -59.36792f, -2f);
        }
		else
        {
            _numberOfCollectObject.transform.localPosition = new Vector3(-48.21765f, -61.05847f, -2f);
            _starCountHapObject.transform.localPosition = new Vector3(123.1199f, -59.36792f, -2f);
        }
	}
	
	/// <summary>
	/// Shows the loader until OnDailyMissionMain hides it. If there is no joined lobby, it retries
	/// the connection before relaying the request.
	/// </summary>
	public void Init ()
	{
		_loading.SetActive(true);
		_mission.SetActive(false);
		if (CaramelBehaviour.caramel.joinedLobby == null) {
			CaramelBehaviour.RetryConnect();
		}
		CaramelBehaviour.LobbyRelay(CaramelBehaviour.MakeMessage(typeof(XXP_TELRERO_V24_WeeklyMissionMainToS), "userNo", (long)CaramelBehaviour.caramel.user._number));
	}
	
	public void OnDailyMissionInfo(XXP_LINEPANGPANG_V24_WeeklyMissionInfoToC msg)
	{
		Logger.Log ("XXP_LINEPANGPANG_V24_WeeklyMissionInfoToC");
		// A nonzero errCode shows the error dialog and leaves the current panel unchanged.
		if (msg.errCode != 0)
		{
			CaramelBehaviour.ShowErrorDialog(msg.errCode);
			return;
		}
		SetWeeklyMissionInfo(msg.missionInfo);
	}

    public void OnDailyMissionMain(XXP_LINEPANGPANG_V24_WeeklyMissionMainToC msg)
    {
        Logger.Log("XXP_LINEPANGPANG_V24_WeeklyMissionMainToC");
        if (msg.errCode != 0)
        {
            CaramelBehaviour.ShowErrorDialog(msg.errCode);
            return;
        }
		_loading.SetActive(false);
        _mission.SetActive(true);
		
		// Japanese omits the "(GMT+9)" suffix. Months 3, 3 and days 5, 11 give "03/05 ~ 03/11
		// (GMT+9)".
		if(LPUIManager.language == SystemLanguage.Japanese)
			_missionDate.Text = string.Format("{0:00}/{1:00} ~ {2:00}/{3:00}", msg.startMon, msg.startDay, msg.endMon, msg.endDay);
		else
			_missionDate.Text = string.Format("{0:00}/{1:00} ~ {2:00}/{3:00} (GMT+9)", msg.startMon, msg.startDay, msg.endMon, msg.endDay);
		
        int todayOfWeek = msg.todayOfWeek;
        int hap = 0;
        // Days after todayOfWeek are locked. With todayOfWeek 2, cells 0 to 2 are open and 3
        // onward are locked.
        for (int i = 0; i < msg.missionStar.Length; i++)
        {
            _dayofmissions[i].InitDayOfWeek(i);
            if (todayOfWeek < i)
            {
                _dayofmissions[i].SetLock(true);
            }
            else
            {
                _dayofmissions[i].SetLock(false);
            }
            if (todayOfWeek == i)
            {
                // _isToday must be set before SetStars, because SetStars calls SetDefaultState,
                // which reads it to hide today's clear or fail marker.
                _dayofmissions[i]._isToday = true;
            }
            else
            {
                _dayofmissions[i]._isToday = false;
            }
            var star = msg.missionStar[i];
            _dayofmissions[i].SetStars(star);
            // hap totals all stars of the week. With stars {3,2,0}, it shows 5.
            hap += star;
        }
        _starCountHap.Text = hap.ToString();

        // The bonus cell is not part of the loop, so it is set up separately; InitDayOfWeek(7)
        // gives it the Bonus state.
        _dayofmissions[7].InitDayOfWeek(7);

        SetWeeklyMissionInfo(msg.todayMission);
    }

	public void DayOfWeekButtonClicked(int selectDay)
    {
    }
	
	/// <summary>
	/// The bonus index 7 swaps in the bonus panel. Any other day shows the day panel, with its
	/// title frame taken from the day index and a language column (0 for Japanese, 1 for the rest).
	/// Then only the chosen cell is selected, and every other cell returns to its default look.
	/// </summary>
	public void SelectMission(int selectDay)
    {
        if (selectDay == 7)
        {
            _bonusInfo.SetActive(true);
            _DayOfInfo.SetActive(false);
        }
        else
        {
            _bonusInfo.SetActive(false);
            _DayOfInfo.SetActive(true);

            bool isKor = (LPUIManager.language == SystemLanguage.Japanese);
            int langFrame;
            if (isKor)
            {
                langFrame = 0;
            }
            else
            {
                langFrame = 1;
            }
            _missionDayTitle.SetFrame(selectDay, langFrame);
            _missionDayTitle.PauseAnim();
        }
        for (var i = 0; i < _dayofmissions.Length; i++)
        {
            if (i == selectDay)
            {
                _dayofmissions[i].SelectMission();
            }
            else
            {
                _dayofmissions[i].SetDefaultState();
            }
        }
    }

    /// <summary>
    /// Splits the bar into three equal thirds, one per goal. With goal {100,200,400} and cur 300,
    /// the second branch gives (100/200)/3 + 2/3 ≈ 0.833 and 2 stars. With cur 50, it gives
    /// 50/100/3 ≈ 0.167 and 0 stars. The branch order keeps the uint subtraction non-negative,
    /// since cur is at least the lower goal.
    /// </summary>
    float SetMissionProgress(uint[] goal, uint cur)
    {
        _missionGoals[0].Text = goal[0].ToString("N0");
        _missionGoals[1].Text = goal[1].ToString("N0");
        _missionGoals[2].Text = goal[2].ToString("N0");

        float progress = 0f;
        int starCount = 0;
        if(goal[2] <= cur)
        {
            progress = 1f;
            starCount = 3;
        }
        else if(goal[1] <= cur)
        {
            var mm = goal[2] - goal[1];
            var bb = cur - goal[1];
            progress = (float)bb / (float)mm / 3f + ((float)2f / (float)3f);
            starCount = 2;
        }
        else if(goal[0] <= cur)
        {
            var mm = goal[1] - goal[0];
            var bb = cur - goal[0];
            progress = (float)bb / (float)mm / 3f + ((float)1f / (float)3f);
            starCount = 1;
        }
        else
        {
            progress = (float)cur / (float)goal[0] / 3f;
            starCount = 0;
        }
        _missionProgress.Value = progress;
		
		// Frame 1 is a lit star and frame 0 is unlit. Every group is set each time, so stale stars
		// from an earlier day are cleared.
		if(starCount >= 1)
           _curStars[0].PlayAnim(1);
		else
           _curStars[0].PlayAnim(0);

        if (starCount >= 2)
        {
            _curStars[1].PlayAnim(1);
            _curStars[2].PlayAnim(1);
        }
        else
        {
            _curStars[1].PlayAnim(0);
            _curStars[2].PlayAnim(0);
        }

        if (starCount >= 3)
        {
            _curStars[3].PlayAnim(1);
            _curStars[4].PlayAnim(1);
            _curStars[5].PlayAnim(1);
        }
        else
        {
            _curStars[3].PlayAnim(0);
            _curStars[4].PlayAnim(0);
            _curStars[5].PlayAnim(0);
        }

        return progress;
    }

    /// <summary>
    /// For a normal day, this fills the progress bar, current points, goal text, remaining time and
    /// rewards. Index 7 instead marks the highest bonus goal reached.
    /// </summary>
    public void SetWeeklyMissionInfo(XXP_TELRERO_V24_WeeklyMissionInfo msg)
    {
        SelectMission(msg.dayOfWeek);
        if (msg.dayOfWeek != 7)
        {
            SetMissionProgress(msg.goal, msg.cur);

            var text = msg.cur.ToString("N0");
            _curPoint[0].Text = _curPoint[1].Text = text;

            _goalDesc.Text = msg.goalDesc;
            if (msg.remainSec > 0)
            {
                // 7384 s gives 123 min, then 2 hours and 3 minutes; leftover seconds are dropped.
                var remainSec = (int)msg.remainSec;
                int time_min = remainSec / 60;
                int time_hour = time_min / 60;
                time_min %= 60;
                _leftTime.Text = string.Format(StringValues.WeeklyResetTime_HourMinute, time_hour, time_min);
            }
            else
            {
                _leftTime.Text = StringValues.Terminated;
            }

            string texKey = string.Empty;
            // Maps the reward type to an icon animation name. A type that is not listed leaves
            // texKey empty and is logged.
            switch ((DailyMissionRewardTp)msg.rewardType)
            {
                case DailyMissionRewardTp.DMRTP_CASH:
                    texKey = "ruby";
                    break;
                case DailyMissionRewardTp.DMRTP_HP:
                    texKey = "heart";
                    break;
                case DailyMissionRewardTp.DMRTP_INVEN_COLORSPLASH:
                    texKey = "slplash";
                    break;
                case DailyMissionRewardTp.DMRTP_INVEN_COMBINATION:
                    texKey = "combination";
                    break;
                case DailyMissionRewardTp.DMRTP_INVEN_EASYCOMBO:
                    texKey = "easycombo";
                    break;
                case DailyMissionRewardTp.DMRTP_INVEN_LASTSPURT:
                    texKey = "lastspurt";
                    break;
                case DailyMissionRewardTp.DMRTP_INVEN_MULTIPLIER:
                    texKey = "multiplier";
                    break;
                case DailyMissionRewardTp.DMRTP_INVEN_SPECIALCANDY:
                    texKey = "supercandy";
                    break;
                case DailyMissionRewardTp.DMRTP_INVEN_TIMEPLUS:
                    texKey = "timeplus";
                    break;
                case DailyMissionRewardTp.DMRTP_POPCOIN:
                    texKey = "popcoin";
                    break;
                case DailyMissionRewardTp.DMRTP_TREASUREKEY:
                    texKey = "key";
                    break;
            }
            if (texKey == string.Empty)
            {
                Logger.Log(msg.rewardType);
            }
            for (var i = 0; i < _missionRewardIcons.Length; i++)
            {
                _missionRewardIcons[i].PlayAnim(texKey);
            }
            for (var i = 0; i < _missionRewardCounts.Length; i++)
            {
                // Reads rewardCount by label index, so the message must carry at least as many
                // counts as there are count labels.
                _missionRewardCounts[i].Text = msg.rewardCount[i].ToString("N0");
            }
        }
        else
        {
            // Later goals overwrite earlier ones, so the highest goal reached wins. With goal
            // {3,10,20} and cur 12, curIndex is 1. With cur below every goal, it stays -1 and no
            // card is highlighted.
            var curIndex = -1;
            for(int i = 0 ; i < 3 ; i++)
            {
                if( msg.goal[i] <= msg.cur)
                {
                    curIndex = i;
                }
                // Every card and arrow is reset first, so only the reached one shows as active.
                _bonusMissionCards[i].PlayAnim(0);
                _arrows[i].gameObject.SetActive(false);
            }
            if(curIndex != -1)
            {
                _bonusMissionCards[curIndex].PlayAnim(1);
                _arrows[curIndex].gameObject.SetActive(true);
            }
        }
    }

    void OnInfoButtonClicked()
    {
        Logger.Log("OnInfoButtonClicked");
        CaramelBehaviour.controller.LaunchWeb(" ", StringValues.InfoDailyQuest);
    }

    void OnCloseButtonClicked()
    {
        // Closing goes through LpLobbyControl, as the bingo shop's close does.
        LpLobbyControl.instance.OnCloseCommonLobbyState();
    }
}
