/*
 * Replays the attached sprite's animation check on every enable, if a sprite is set, until
 * StopAnimation turns that off permanently.
 */
using UnityEngine;

public class MinimonBase : MonoBehaviour {
    public MinimonPackedSprite _minimon;

    bool _animation = true;

    void OnEnable() {
        if (_animation && null != _minimon) {
            _minimon.PlayAnimationCheck();
        }
    }

    public void StopAnimation() {
        _animation = false;
    }
}
