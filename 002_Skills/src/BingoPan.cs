/*
 * Shows one bingo board cell holding a minimon, either in the form made by
 * MinimonManager.CreateShadow or in its full form, and plays the reveal when the cell opens.
 * SetShadowMinimon and SetActiveMinimon replace whatever the cell shows and store the minimon in
 * _minimon. OpenBingo reads that stored value, so one of the Set methods must run first. OpenBingo
 * plays the shared effect from MinimonBigo. _OpenBingo then waits for the effect's clip to end,
 * builds the full minimon with a spring scale and hands control back through
 * MinimonBigo.AfterShowAction.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class BingoPan : MonoBehaviour
{
    public PackedSprite _fragment;
    public PackedSprite _panOn;

    private MinimonBase _shadowMinimon;
    private MinimonBase _activeMinimon;

    /// <summary>
    /// The last minimon passed to a Set call; _OpenBingo rebuilds the cell from it.
    /// </summary>
    private MinimonList _minimon;

    public void ShowFragment()
    {
        if (!_fragment.gameObject.activeSelf)
        {
            _fragment.gameObject.SetActive(true);
        }
        _fragment.PlayAnim(0);
        // The fragment hides itself when its animation ends, so it is only visible while playing.
        _fragment.SetAnimCompleteDelegate((SpriteBase s) => 
        { 
            _fragment.gameObject.SetActive(false); 
        });
    }

    /// <summary>
    /// Destroys both forms, so after the next Set call the cell shows at most one minimon.
    /// </summary>
    private void ClearMinimon()
    {
        if (null != _shadowMinimon)
        {
            Destroy(_shadowMinimon.gameObject);
        }
        if (null != _activeMinimon)
        {
            Destroy(_activeMinimon.gameObject);
        }
    }

    public void SetShadowMinimon(MinimonList minimon)
    {
        ClearMinimon();
        _minimon = minimon;
        _shadowMinimon = MinimonManager.Instance.CreateShadow(minimon, transform);
        // The same z offset and 0.7 scale are used in all three placements; 0.7 is also where the
        // spring in _OpenBingo comes to rest.
        _shadowMinimon.transform.localPosition = new Vector3(0, 0, -4.0f);
        _shadowMinimon.transform.localScale = new Vector3(0.7f, 0.7f, 1.0f);
        // Removing the Animation component and stopping playback leaves the minimon in a still
        // pose.
        Destroy(_shadowMinimon.animation);
        _shadowMinimon.StopAnimation();

        // _panOn is off while a shadow is shown and on for a revealed minimon.
        _panOn.gameObject.SetActive(false);
    }

    public void SetActiveMinimon(MinimonList minimon)
    {
        ClearMinimon();
        _minimon = minimon;
        _activeMinimon = MinimonManager.Instance.CreateMinimon(minimon, transform);
        _activeMinimon.transform.localPosition = new Vector3(0, 0, -4.0f);
        _activeMinimon.transform.localScale = new Vector3(0.7f, 0.7f, 1.0f);
        Destroy(_activeMinimon.animation);
        _activeMinimon.StopAnimation();

        _panOn.gameObject.SetActive(true);
    }

    /// <summary>
    /// duration is the effect clip's length, passed in by OpenBingo, so the swap happens only after
    /// the effect has played.
    /// </summary>
    private IEnumerator _OpenBingo(GameObject newOneEffect, float duration)
    {
        yield return new WaitForSeconds(duration);
        newOneEffect.SetActive(false);
        ClearMinimon();
        _activeMinimon = MinimonManager.Instance.CreateMinimon(_minimon, transform);
        _activeMinimon.transform.localPosition = new Vector3(0, 0, -4.0f);
        _activeMinimon.transform.localScale = new Vector3(0.7f, 0.7f, 1.0f);
        Destroy(_activeMinimon.animation);
        _activeMinimon.StopAnimation();

        // Shrinks from 1.2 to the resting 0.7 over 0.3 s with a spring ease, no delay and an empty
        // completion callback.
        AnimateScale.Do(_activeMinimon.gameObject, EZAnimation.ANIM_MODE.FromTo,
                new Vector3(1.2f, 1.2f), new Vector3(0.7f, 0.7f),
                EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.Spring),
                0.3f, 0.0f, (EZAnimation ss) => { }, null);

        // Waiting the same 0.3 s lets the scale finish before MinimonBigo continues.
        yield return new WaitForSeconds(0.3f);
        MinimonBigo.instance.AfterShowAction();
        yield return null;
    }

    public void OpenBingo()
    {
        var newOneEffect = MinimonBigo.instance._newOneEffect;

        var pos = transform.position;
        // Places the effect at this cell with z lowered by 3; the minimon itself sits at local z
        // -4.
        pos.z -= 3f;
        newOneEffect.transform.position = pos;
        
        newOneEffect.gameObject.SetActive(true);
        newOneEffect.animation.Play();

        _panOn.gameObject.SetActive(true);

        // Removes the shadow at once, so only the effect shows until _OpenBingo builds the full
        // minimon.
        ClearMinimon();
        StartCoroutine(_OpenBingo(newOneEffect.gameObject, newOneEffect.animation.clip.length));
    }
}
