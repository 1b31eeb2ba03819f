/*
 * One-shot reaction that spawns a leader or helper minimon through the stage controls, parents it
 * under the stage, positions it and starts its selection animation followed by another clip. Only
 * the leader plays its minimon sound, and the leader shifts left when a helper is set.
 */
using UnityEngine;

namespace Skills
{
    public class ShowPlayMinimon : Stage.IReaction
    {
        private MinimonList _minimon;
        private MinimonBase _minimonBase;
        private bool _leader = true;

        public ShowPlayMinimon(MinimonList minimon, bool leader = true)
        {
            _minimon = minimon;
            _leader = leader;
        }

        public void React(Stage s)
        {
            if (_leader)
            {
                _minimonBase = s.controls.InitShowPlayMinimon(_minimon);
            }
            else
            {
                _minimonBase = s.controls.InitShowPlayHelpMinimon(_minimon);
            }

            // A null result from the controls skips all setup, but the reaction still removes
            // itself.
            if (null != _minimonBase)
            {
                _minimonBase.gameObject.SetActive(true);
                _minimonBase.gameObject.transform.parent = s.transform;
                if (_leader)
                {
                    MinimonManager.Instance.PlayMinimonSound(_minimon);
                    // With a helper set, the leader sits at x 490 instead of 567, the spot the
                    // helper itself takes.
                    if (s.controls.helpMinimon == MinimonList.None)
                    {
                        _minimonBase.transform.localPosition = new Vector3(567f, -760f, -200f);
                    }
                    else
                    {
                        _minimonBase.transform.localPosition = new Vector3(490f, -760f, -200f);
                    }
                }
                else
                {
                    _minimonBase.transform.localPosition = new Vector3(567f, -760f, -200f);
                }
                _minimonBase.animation.Play("Minimon_select");
                // Queues a crossfade to the first clip in the animation's enumeration order that
                // is not Minimon_select, so it follows once the select clip ends.
                foreach (AnimationState state in _minimonBase.animation)
                {
                    if (state.name == "Minimon_select")
                    {
                        continue;
                    }
                    _minimonBase.animation.CrossFadeQueued(state.name);
                    break;
                }
            }
            s.Remove(this);
        }
    }
}
