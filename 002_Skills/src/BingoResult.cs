/*
 * Fills the bingo result panel with the minimon won: a large model with its sound, its name on
 * every name label, a "new" marker and a description chosen from index and isNew. The okay button
 * hides the panel, moves it under "/popups" if that object exists, and resumes the flow through
 * MinimonBigo.ShowAction.
 */
using UnityEngine;


public class BingoResult : MonoBehaviour
{
    private GameObject _minimon;
    public GlobalText[] _minimonName;
    public GameObject _newMinimon;
    public SpriteText[] _bingoDesc;

    /// <summary>
    /// index -1 selects the "not obtained" text whatever isNew is; otherwise isNew picks the new or
    /// duplicate text. Both description labels always get the same string.
    /// </summary>
    public void SetMinimonResult(int minimon, bool isNew, int index)
    {
        MakeMinimon(minimon);
        SetMinimonName(minimon);
        _newMinimon.SetActive(isNew);
        var text = string.Empty;
        if (index == -1)
        {
            text = StringValues.MinimonBingoGetNotDesc;
            _bingoDesc[0].Text = _bingoDesc[1].Text = text;
        }
        else if (isNew)
        {
            text = StringValues.MinimonBingoGetNewDesc;
            _bingoDesc[0].Text = _bingoDesc[1].Text = text;
        }
        else
        {
            text = StringValues.MinimonBingoGetDupDesc;
            _bingoDesc[0].Text = _bingoDesc[1].Text = text;
        }
    }

    void SetMinimonName(int minimon)
    {
        foreach(var name in _minimonName)
        {
            name.Text = MinimonManager.GetMinimonName((MinimonList)minimon);
        }
    }

    /// <summary>
    /// Replaces any previous model. CreateBigMinimon may give null, so placement is skipped in that
    /// case, but the sound still plays.
    /// </summary>
    void MakeMinimon(int minimon)
    {
        if (null != _minimon)
        {
            Destroy(_minimon);
        }
        _minimon = MinimonManager.Instance.CreateBigMinimon(minimon, transform);
        if (null != _minimon)
        {
            _minimon.transform.localPosition = new Vector3(320, -400, -2f);
            _minimon.transform.localScale = new Vector3(1.3f, 1.3f, 1.0f);
        }
        MinimonManager.Instance.PlayMinimonSound(minimon);
    }

    void OnOkayButtonClicked()
    {
        Logger.Log("BingoResult.OnOkayButtonClicked");
        gameObject.SetActive(false);
        var board = GameObject.Find("/popups");
        if (null != board)
        {
            // Reparenting happens only after the panel is deactivated, and is skipped when
            // "/popups" is not found.
            transform.parent = board.transform;
        }

        MinimonBigo.instance.ShowAction();
    }
}
