/*
 * Moves a sprite between a lowered idle spot and a raised playing spot as game states change, and
 * plays a matching animation on the way. Assigning state runs the handler for the new value. Most
 * handlers stop any running move and any pending return before starting a new one. After a combo
 * the sprite comes back down on its own, either after a delay or when an animation ends. Moves
 * read the positions when they start, so Reset only affects moves that begin after it runs.
 */
using UnityEngine;

public class Brown : PackedSprite
{
    public enum State
    {
        Idle,
        Fever,
        Hurry,
        Combo,
    }

    /// <summary>
    /// Backing field for state; writing it directly skips the handlers.
    /// </summary>
    public State _state;
    bool destinationAdjusted;

    public float duration = .5f;
    /// <summary>
    /// Raised spot, with y at -387 until Reset lowers it.
    /// </summary>
    public Vector3 playingPos = new Vector3(0, -130f + -257f, -50);
    /// <summary>
    /// Lowered spot, with y at -560, where the sprite rests when idle.
    /// </summary>
    public Vector3 idlingPos = new Vector3(0, -130f + -430, -50);

    /// <summary>
    /// The move in progress, if any; completion callbacks set it to null so later handlers find
    /// nothing to stop.
    /// </summary>
    AnimatePosition _anim;

    public State state
    {
        get { return _state; }
        set
        {
            // The handler runs before _state is updated, and it runs again even when the value is
            // unchanged.
            switch (value)
            {
                case State.Idle: OnIdle(); break;
                case State.Fever: OnFever(); break;
                case State.Hurry: OnHurryup(); break;
                case State.Combo: OnCombo(); break;
            }
            _state = value;
        }
    }

    public override void Start()
    {
        base.Start();
    }

    public void Reset()
    {
        // The adjustment runs at most once, so repeated calls do not keep lowering the playing
        // spot; the early returns for a missing stage or camera leave the flag clear so a later
        // call can retry.
        if (destinationAdjusted) return;

        StageControl stage = StageControl.instance;
        if (!stage) return;

        Camera camera = stage._stage._camera;
        if (!camera) return;

        // Lowers the playing spot by how far the camera's half-height exceeds 480; an orthographic
        // size of 568 gives 88, which moves y from -387 to -475, and smaller sizes change nothing.
        float adjust = camera.orthographicSize - 480f;
        if (adjust > 0)
            playingPos.y -= adjust;
        destinationAdjusted = true;
    }

    void OnIdle()
    {
        Logger.Log("brown - onidle");
        // Cancels a pending return from a combo so it cannot start a second move after this one.
        if (IsInvoking("OnBrownArrived"))
            CancelInvoke("OnBrownArrived");
        if (_anim != null) _anim.Stop();
        _anim = AnimatePosition.Do(gameObject, EZAnimation.ANIM_MODE.To, idlingPos, EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.Linear), duration, 0, null, (anim) =>
        {
            _anim = null;
            RevertToStatic();
        });
    }

    void OnCombo()
    {
        // No combo display during fever or in the last five seconds of play.
        if (Scoreboard.instance.feverEnabled || StageControl.instance.remains < 5.0f)
            return;

        if (_anim != null) _anim.Stop();
        if (IsInvoking("OnBrownArrived"))
            CancelInvoke("OnBrownArrived");

        // Plain combo art is used unless the raid event is open and the hyper block type is
        // anything other than -4.
        if (!LpLobbyControl.instance.isOpenRaidRedWhite ||
            (StageControl.instance.raidRedWhiteHyperBlockType == -4))
        {
            base.SetFrame("combo", 0);
        }
        else
        {
            base.SetFrame("combo_event", 0);
        }

        // Once the sprite is raised, the plain variant returns after a fixed second, while the
        // event variant waits for its animation to end.
        _anim = AnimatePosition.Do(gameObject, EZAnimation.ANIM_MODE.To, playingPos, EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.Linear), duration, 0f, null, (anim) =>
        {
            if (!LpLobbyControl.instance.isOpenRaidRedWhite ||
                 (StageControl.instance.raidRedWhiteHyperBlockType == -4))
            {
                PlayAnim("combo");
                Invoke("OnBrownArrived", 1.0f);
            }
            else
            {
                PlayAnim("combo_event");
                SetAnimCompleteDelegate(OnFinishEventComboAnim);
            }
        });
    }

    void OnBrownArrived()
    {
        // Checks again, because fever or the final seconds may have begun during the one-second
        // wait.
        if (Scoreboard.instance.feverEnabled || StageControl.instance.remains < 5.0f)
            return;

        _anim = AnimatePosition.Do(gameObject, EZAnimation.ANIM_MODE.To, idlingPos, EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.Linear), duration, 0f, null, (ani) =>
        {
            _anim = null;
        });
    }

    void OnFinishEventComboAnim(SpriteBase sprite)
    {
        if (Scoreboard.instance.feverEnabled || StageControl.instance.remains < 5.0f)
            return;

        base.SetFrame("combo_event", 0);
        _anim = AnimatePosition.Do(gameObject, EZAnimation.ANIM_MODE.To, idlingPos, EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.Linear), duration, 0f, null, (ani) =>
        {
            _anim = null;
        });
        // Clears the callback so later animations on this sprite do not trigger another return.
        SetAnimCompleteDelegate(null);
    }

    void OnFever()
    {
        // Unlike combo, only the time left is checked here, so fever takes over a sprite that is
        // raised for a combo.
        if (StageControl.instance.remains < 5.0f)
            return;

        if (_anim != null) _anim.Stop();
        if (IsInvoking("OnBrownArrived"))
            CancelInvoke("OnBrownArrived");
        PlayAnim("fever");
        _anim = AnimatePosition.Do(gameObject, EZAnimation.ANIM_MODE.To, playingPos, EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.Linear), duration, 0f, null, (anim) =>
        {
            _anim = null;
        });
    }

    void OnHurryup()
    {
        Logger.Log("brown - onhurryup");
        // Hurry-up has no guard, so it always interrupts whatever move is running.
        if (_anim != null) _anim.Stop();
        if (IsInvoking("OnBrownArrived"))
            CancelInvoke("OnBrownArrived");
        PlayAnim("timeup");
        _anim = AnimatePosition.Do(gameObject, EZAnimation.ANIM_MODE.To, playingPos, EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.Linear), duration, 0f, null, (anim) =>
        {
            _anim = null;
        });
    }
}
