/*
 * Shows one day cell (or the bonus cell, day 7) of the weekly mission screen. InitDayOfWeek and
 * SetStars decide _state: Bonus for day 7, and Clear or Fail from the star grade. SetDefaultState
 * redraws from that state. SelectMission swaps in the selected frames, and the _curSel flag stops
 * a click on the already selected cell from sending a new request. Sprite frames use a language
 * column: 0 for Japanese, 1 for the rest.
 */
using UnityEngine;

public class DayOfMission : CaramelBehaviour
{
    public UIButton _button;
    public PackedSprite _missionBG;
    public PackedSprite _dayOfWeekName;

    public PackedSprite[] _stars;
    public PackedSprite _clearFail;

    public GameObject _unLock;
    public GameObject _lock;

    private MissionState _state;
    private int _thisDayOfWeek;

    public bool _isToday;
    private bool _curSel;

    /// <summary>
    /// A locked cell shows the lock object and disables its button, so MissionClicked cannot fire
    /// for it.
    /// </summary>
    public void SetLock(bool isLock)
    {
        if (isLock)
        {
            _lock.SetActive(true);
            _unLock.SetActive(false);
            _button.controlIsEnabled = false;
        }
        else
        {
            _lock.SetActive(false);
            _unLock.SetActive(true);
            _button.controlIsEnabled = true;
        }
    }

    /// <summary>
    /// Only day 7 sets a state here. Other days get theirs from SetStars.
    /// </summary>
    public void InitDayOfWeek(int dayOfWeek)
    {
        _thisDayOfWeek = dayOfWeek;
        if (dayOfWeek == 7)
        {
            _state = MissionState.Bonus;
        }
    }

    /// <summary>
    /// Any grade above 0 counts as Clear. All stars reset to frame 0, then grade 2 lights stars 0
    /// and 1, and only grade 3 lights all three.
    /// </summary>
    public void SetStars(int grade)
    {
        if (grade > 0)
        {
            _state = MissionState.Clear;
        }
        else
        {
            _state = MissionState.Fail;
        }

        for (var i = 0; i < _stars.Length; i++)
        {
            _stars[i].PlayAnim(0);
        }
        if (grade >= 1)
        {
            _stars[0].PlayAnim(1);
        }
        if (grade >= 2)
        {
            _stars[1].PlayAnim(1);
        }
        if (grade == 3)
        {
            _stars[2].PlayAnim(1);
        }
        SetDefaultState();
    }

    public void SetDefaultState()
    {
        // Clears the selection, so the next click on this cell sends a request again.
        SetState(_state);
        _curSel = false;
    }

    public void SelectMission()
    {
        _curSel = true;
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

        // The bonus cell uses frame set 1 when selected, and day cells use set 2.
        if (_thisDayOfWeek == 7)
        {
            _dayOfWeekName.SetFrame(1, langFrame);
            _dayOfWeekName.PauseAnim();
            _missionBG.PlayAnim(1);
        }
        else
        {
            _dayOfWeekName.SetFrame(2, langFrame);
            _dayOfWeekName.PauseAnim();
            _missionBG.PlayAnim(2);
        }

    }

    public void SetState(MissionState state)
    {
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
        switch (state)
        {
            case MissionState.Clear:
                _clearFail.gameObject.SetActive(true);
                _dayOfWeekName.SetFrame(1, langFrame);
                _dayOfWeekName.PauseAnim();

                _clearFail.SetFrame(1, langFrame);
                _clearFail.PauseAnim();
                _missionBG.PlayAnim(1);
                break;
            case MissionState.Fail:
                // A failed cell for today hides the clear or fail marker; past failed days show
                // it.
                if (_isToday)
                {
                    _clearFail.gameObject.SetActive(false);
                }
                else
                {
                    _clearFail.gameObject.SetActive(true);
                }
                _dayOfWeekName.SetFrame(0, langFrame);
                _dayOfWeekName.PauseAnim();

                _clearFail.SetFrame(0, langFrame);
                _clearFail.PauseAnim();
                _missionBG.PlayAnim(0);
                break;
            // Bonus leaves the clear or fail marker as it was and uses the base frames.
            case MissionState.Bonus:
                _dayOfWeekName.SetFrame(0, langFrame);
                _dayOfWeekName.PauseAnim();
                _missionBG.PlayAnim(0);
                break;
        }
    }

    public void MissionClicked()
    {
        Logger.Log("mission clicked :" + _thisDayOfWeek);
        Speaker.instance.Play(SoundTags.Button);
        // A click on the cell already selected plays the sound but sends nothing.
        if (this._curSel)
        {
            return;
        }
        if (CaramelBehaviour.caramel.joinedLobby == null)
        {
            CaramelBehaviour.RetryConnect();
        }
        // The request sends the day index as an sbyte. The reply reaches
        // DailyMissionControl.OnDailyMissionInfo, which then selects this cell.
        CaramelBehaviour.LobbyRelay(CaramelBehaviour.MakeMessage(typeof(XXP_LINEPANGPANG_V24_WeeklyMissionInfoToS), "userNo", (long)CaramelBehaviour.caramel.user._number, "dayOfWeek", (sbyte)_thisDayOfWeek));
    }
}
