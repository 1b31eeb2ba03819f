/*
 * Fills a league ranking panel from two server messages: the league-entry message sets the
 * category, the panel state and the serial number, then the ranking message fills in the rank, the
 * score and the time until reset. The ranking overload reads the state stored by the entry
 * overload, so the entry message must be applied first. Setting the state calls Refresh, which
 * overwrites the reset-time text for ended and waiting leagues.
 */
using UnityEngine;
using System;

[ExecuteInEditMode]
public class LeagueRankingLabels : SpriteManager
{
    public enum Category
    {
        Score = 1,
        Mission
    }

    public enum PannelState
    {
        Playing = 1,
        Ended,
        Waiting,
    }
    

    public PackedSprite _title;
    public SpriteText _rank;
    public SpriteText _points;
    public PackedSprite _rankLabelPoints;
    public SpriteText _resetTime;
    public PackedSprite _weeklyLeagueLabel;
    public SpriteText _serialNumber;
    public GlobalText _missionObjective;
    public GameObject _scoreObjects;
    public GameObject _missionObjects;

    public PannelState _pannelState;
    [SerializeField]
    Category _category = Category.Score;

    public Category category
    {
        get
        {
            return _category;
        }
        // Score selects frame 0 and Mission selects frame 1 on both labels, and each shows only
        // its own object group; any other value is stored but changes nothing on screen.
        private set
        {
            _category = value;

            if (value == Category.Score)
            {
                _title.SetFrame(0, 0);
                _weeklyLeagueLabel.SetFrame(0, 0);
                _scoreObjects.SetActive(true);
                _missionObjects.SetActive(false);
            }
            else if (value == Category.Mission)
            {
                _title.SetFrame(0, 1);
                _weeklyLeagueLabel.SetFrame(0, 1);
                _scoreObjects.SetActive(false);
                _missionObjects.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Shows days and hours once a day or more remains, otherwise hours and minutes; for example
    /// 90061 seconds gives 1 day 1 hour, and 3700 gives 1 hour 1 minute.
    /// </summary>
    static void FormatRemainTime(SpriteText guide, long seconds)
    {
        var span = TimeSpan.FromSeconds(seconds);

        guide.Text = span.Days > 0 ?
            String.Format(StringValues.WeeklyResetTime_DayHour, span.Days, span.Hours) :
            String.Format(StringValues.WeeklyResetTime_HourMinute, span.Hours, span.Minutes);
    }

    public void SetInfo(XXP_TELRERO_V8_EnterLeagueToC msg)
    {
        category = (Category)msg.leagueCategory;

        if (LPUIManager.language == SystemLanguage.Japanese)
        {
            if (category == Category.Mission)
            {
                _rankLabelPoints.PlayAnim(1);
            }
            else
            {
                _rankLabelPoints.PlayAnim(0);
            }
        }

        leagueState = (LeagueState)msg.leagueState;
        // The "00" format pads to two digits, so 7 shows as "07".
        _serialNumber.Text = msg.leagueSeq.ToString("00");

        if (category == Category.Mission)
        {
            _missionObjective.Text = msg.leagueTitle;
        }
    }

    public void SetInfo(XXP_TELRERO_V41_0_LeagueRankingToC msg)
    {
        _rank.Text = msg.myRanking.ToString("N0");
        _points.Text = msg.myScore.ToString("N0");

        // Only a league in play shows a countdown, because Refresh has already written the ended
        // or calculating text for the other states.
        if (leagueState == LeagueState.LS_PLAY)
        {
            FormatRemainTime(_resetTime, msg.remainLeagueSec);
        }
    }

    /// <summary>
    /// Converts by numeric value, so LeagueState and PannelState must keep matching numbers.
    /// </summary>
    internal LeagueState leagueState
    {
        get
        {
            return (LeagueState)_pannelState;
        }
        set
        {
            _pannelState = (PannelState)value;
            Refresh();
        }
    }

    public void Refresh()
    {
        switch (_pannelState)
        {
            case PannelState.Playing:
                break;
            case PannelState.Ended:
                _resetTime.Text = StringValues.LeagueTerminated;
                break;
            case PannelState.Waiting:
                _resetTime.Text = StringValues.LeagueCalculating;
                break;
        }
    }

    /// <summary>
    /// Resets the counters also in the editor, because the class runs in edit mode.
    /// </summary>
    void Start()
    {
        _rank.Text = "0";
        _points.Text = "0";

        if (Application.isPlaying && (LPUIManager.language == SystemLanguage.Thai))
        {
            _resetTime.SetCharacterSize(25);
        }
    }
}
