/*
 * A passive stage reaction that, each time the stage's elapsed time passes one of its thresholds,
 * picks one random jewel with no equipment and gives it a special. By default, for Hyper, Hyper3
 * and Mission a minimon sprite flies to the jewel and the effect is applied from its animation
 * callback; other equipment is marked at once. Subclasses fill _thresholds and may replace the
 * selection rule or the effect, and the reaction removes itself from the stage once all thresholds
 * are used.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace Skills
{
    class MinimonInserter : RandomSelector, Stage.IPassive
    {
        private Equipment _equipment;
        private MinimonState _minimonState;
        private MinimonList _minimon;
        protected List<float> _thresholds = new List<float>();

        public MinimonInserter(Equipment e, MinimonState minimonState)
        {
            _equipment = e;
            _minimonState = minimonState;
            // The first help slot flies the help minimon; every other state uses the lead minimon.
            if (_minimonState == MinimonState.LeadMinimon)
            {
                _minimon = StageControl.instance.minimon;
            }
            else if (_minimonState == MinimonState.HelpMinimon1)
            {
                _minimon = StageControl.instance.helpMinimon;
            }
            else
            {
                _minimon = StageControl.instance.minimon;
            }
        }

        protected virtual void OnJewelSelected(Jewel j) { }

        private static Equipment[] _hyperList = { Equipment.Hyper1, Equipment.Hyper3, Equipment.Hyper2 };
        private static Equipment[] _itemList = { Equipment.Multiplier, Equipment.ColorSplash, Equipment.TimePlus };

        public float elapsed
        {
            get { return StageControl.instance.elapsed; }
        }

        public void PutSpecials(Stage s)
        {
            Collect(_jewels);
            // Draws until a jewel with no equipment turns up and acts on that jewel only.
            while (_jewels.Count > 0)
            {
                Jewel j = Select();
                if (!j || j.equipped != Equipment.None)
                {
                    continue;
                }

                OnSkillExecuted(s, j);
                break;
            }
        }

        protected void FlyMinimonToTargetJewel(Stage s, Jewel j, Action<Jewel> d)
        {
            Fly flyMinimon = s.minimonfly.MinimonFlyAcquire(_minimon);
            // If no flying object is available nothing happens and d is not called.
            if (null != flyMinimon.go)
            {
                Vector3 MINIMON_START_POS = new Vector3(567f, -760f, -200);
                // The lead minimon starts further left when a help minimon is also present.
                if (_minimonState == MinimonState.LeadMinimon)
                {
                    if (s.controls.helpMinimon == MinimonList.None)
                    {
                        MINIMON_START_POS = new Vector3(567f, -760f, -200f);
                    }
                    else
                    {
                        MINIMON_START_POS = new Vector3(490f, -760f, -200f);
                    }
                }
                else if (_minimonState == MinimonState.HelpMinimon1)
                {
                    MINIMON_START_POS = new Vector3(567f, -760f, -200);
                }

                // Sharing the jewel's parent lets the jewel's local position serve as the target,
                // and copying z keeps the flight in one depth plane.
                flyMinimon.go.transform.parent = j.transform.parent;
                flyMinimon.go.transform.localPosition = MINIMON_START_POS;
                Vector3 jpos = j.transform.localPosition;
                jpos.z = MINIMON_START_POS.z;

                float burstDelay = 0.7f;
                AnimatePosition.Do(
                    (GameObject)flyMinimon,
                    EZAnimation.ANIM_MODE.FromTo,
                    MINIMON_START_POS,
                    jpos,
                    EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.ExponentialOut),
                    burstDelay,
                    0f,
                    anim =>
                    {
                        // The first callback plays the sound and particles and applies d to the
                        // jewel; the second resets the object and hands it back through Release.
                        Speaker.instance.Play(SoundTags.MinimonHyper1);
                        flyMinimon.flyMinimon._particle.Play();
                        if (null != d)
                        {
                            d(j);
                        }
                    },
                    anim =>
                    {
                        Speaker.instance.Play(SoundTags.MinimonHyper2);
                        flyMinimon.flyMinimon._particle.Clear();
                        flyMinimon.go.transform.localPosition = MINIMON_START_POS;
                        s.minimonfly.Release(flyMinimon.go);
                    }
                );
            }
        }

        protected void PutJewelEquipMark(Jewel j, Equipment e)
        {
            j.PutMark(e);
        }

        protected void DefaultSkillAction(Jewel j)
        {
            // Hyper picks one of three hyper kinds with equal odds, Mission one of three item
            // marks, Hyper3 gives Hyper3; any other equipment does nothing here.
            if (_equipment == Equipment.Hyper)
            {
                Equipment equip = _hyperList[UnityEngine.Random.Range(0, _hyperList.Length)];
                j.Hyperize(equip);
                Scoreboard.instance.HyperizeCount();
            }
            else if (_equipment == Equipment.Mission)
            {
                Equipment eqItem = _itemList[UnityEngine.Random.Range(0, _itemList.Length)];
                j.PutMark(eqItem);
            }
            else if (_equipment == Equipment.Hyper3)
            {
                j.Hyperize(Equipment.Hyper3);
                Scoreboard.instance.HyperizeCount();
            }
        }

        protected virtual void OnSkillExecuted(Stage s, Jewel j)
        {
            if (_equipment == Equipment.Hyper ||
                _equipment == Equipment.Mission ||
                _equipment == Equipment.Hyper3)
            {
                FlyMinimonToTargetJewel(s, j, DefaultSkillAction);
            }
            else
            {
                PutJewelEquipMark(j, _equipment);
            }
        }

        public void React(Stage s)
        {
            if (_thresholds.Count == 0)
            {
                s.Remove(this);
                return;
            }

            // Thresholds are checked in list order and at most one special is placed per call:
            // with [40, 12] and elapsed 13, 12 is removed and one jewel is changed while 40 waits.
            for (int i = 0; i < _thresholds.Count; ++i)
            {
                if (elapsed > _thresholds[i])
                {
                    _thresholds.RemoveAt(i);
                    PutSpecials(s);
                    break;
                }
            }
        }
    }
}
