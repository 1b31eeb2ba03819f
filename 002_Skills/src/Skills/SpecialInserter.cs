/*
 * Passive stage reactions that add special jewels over time. SpecialInserter and its two
 * subclasses mark one unequipped jewel each time elapsed passes the next fixed threshold.
 * SpecialCandy turns the board's eligible jewels into big Hyper3 jewels one per frame, then
 * reverts them one at a time while the stage timer runs. CheerUpHyperBlockInserter hyperizes a
 * jewel at random thresholds and slides an animation across it. Each removes itself from the stage
 * when it has nothing left to do.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace Skills
{
    class MultiplierInserter : SpecialInserter
    {
        public MultiplierInserter()
            :base(Equipment.Multiplier)
        {
            // Thresholds must be ascending, since React only looks at the first one.
            _thresholds.Add(15f);
            _thresholds.Add(30f);
        }
    }

    class TimePlusInserter : SpecialInserter
    {
        public TimePlusInserter()
            : base(Equipment.TimePlus)
        {
            _thresholds.Add(10f);
            _thresholds.Add(30f);
        }
    }

    class SpecialInserter : RandomSelector, Stage.IPassive
    {
        Equipment _equipment;

        protected List<float> _thresholds = new List<float>();

        public SpecialInserter(Equipment e)
        {
            _equipment = e;
        }

        public float elapsed
        {
            get
            {
                return StageControl.instance.elapsed;
            }
        }

        public void PutSpecials()
        {
            Collect(_jewels);

            while (_jewels.Count > 0)
            {
                var jewel = Select();
                // Keeps drawing until a jewel with no equipment comes up; only that one is marked.
                if ((!jewel) || (jewel.equipped != Equipment.None))
                {
                    continue;
                }

                jewel.PutMark(_equipment);
                break;
            }
        }

        public void React(Stage s)
        {
            if (_thresholds.Count == 0)
            {
                s.Remove(this as Stage.IPassive);
                return;
            }

            // Only the front threshold is compared and one mark is placed per crossing, so at
            // elapsed 31 the 15 and 30 entries fire on consecutive calls.
            if (elapsed > _thresholds[0])
            {
                _thresholds.RemoveAt(0);
                PutSpecials();
            }
        }
    }

    class SpecialCandy : RandomSelector, Stage.IPassive
    {
        System.Action<Stage> _proceed;
        /// <summary>
        /// Own clock for reverting, separate from the stage's elapsed time.
        /// </summary>
        float elapsed = 0f;

        public SpecialCandy()
            : base(false)
        {
            // _proceed holds the current step: CollectJewels, then a no-op while the board walk
            // runs, then TickClock.
            _proceed = CollectJewels;
        }

        public void React(Stage s)
        {
            _proceed(s);
        }

        void CollectJewels(Stage s)
        {
            // The walk starts once; React does nothing until it swaps in TickClock.
            _proceed = delegate { };
            s.StartCoroutine(MakeBigHeads(s));
        }

        IEnumerator MakeBigHeads(Stage s)
        {
            for (int col = 0; col < 7; col++)
            {
                for (int row = 0; row < 7; row++)
                {
                    var jewel = Jewel.board[col, row];
                    // Empty or invalid cells are skipped without yielding, so only real jewels
                    // cost a frame.
                    if ((!jewel) || (jewel.invalid))
                    {
                        continue;
                    }

                    const Equipment invalids =
                        Equipment.Hyper |
                        Equipment.Minimon;

                    // Jewels already carrying a hyper or minimon bit are left alone; the rest
                    // become Hyper3, show the stage's random category frame and are tracked for
                    // reverting.
                    if ((jewel.equipped & invalids) == 0)
                    {
                        jewel.category = Jewel.Category.Hyper3;
                        jewel.Hyperize(Equipment.Hyper3);
                        jewel.sprite.SetCurFrame((int)s.randomCategory);
                        _jewels.Add(jewel);
                    }

                    yield return null;
                }
            }
            _proceed = TickClock;
        }

        void TickClock(Stage s)
        {
            // The clock advances only while the stage timer runs and the stopwatch is off;
            // otherwise the step returns before the removal check.
            if ((s.updatingTimer) && (!s.stopWatchEnabled))
            {
                elapsed += Time.deltaTime;
            }
            else
            {
                return;
            }

            // Each time more than 1 has passed, destroyed jewels and jewels without Hyper3 are
            // dropped, then one random remaining jewel is reverted and the clock restarts.
            if (elapsed > 1f)
            {
                for (int i = _jewels.Count - 1; i >= 0; i--)
                {
                    var jewel = _jewels[i];
                    if ((!jewel) || ((jewel.equipped & Equipment.Hyper3) == 0))
                    {
                        _jewels.RemoveAt(i);
                    }
                }

                while (_jewels.Count > 0)
                {
                    var jewel = this.Select();
                    if ((!jewel) || ((jewel.equipped & Equipment.Hyper3) == 0))
                    {
                        continue;
                    }

                    jewel.ChangeBigToNormal();
                    break;
                }

                elapsed = 0f;
            }

            // Once no tracked jewel remains, including when the walk found none, the candy leaves
            // the stage.
            if (_jewels.Count == 0)
            {
                s.Remove(this as Stage.IPassive);
            }
        }
    }

    class CheerUpHyperBlockInserter : RandomSelector, Stage.IPassive
    {
        private float GetUsefulThreshold()
        {
            // Redraws between 5 and 55 until IsUsefulThreshold accepts the value.
            while (true)
            {
                float threshold = UnityEngine.Random.Range(5f, 55f);
                if (IsUsefulThreshold(threshold))
                {
                    return threshold;
                }
            }
        }

        private bool IsUsefulThreshold(float threshold)
        {
            // A candidate is accepted when the list is empty or at least one stored threshold lies
            // more than 1 away from it; with only 20 stored, 20.5 is rejected and 25 accepted.
            if (_thresholds.Count != 0)
            {
                for (int i = 0; i < _thresholds.Count; ++i)
                {
                    if(UnityEngine.Mathf.Abs(_thresholds[i] - threshold) > 1.0f)
                    {
                        return true;
                    }
                }
            }
            else
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// _thresholds and _equipments are parallel lists: entry i fires Hyper1 or Hyper2 at
        /// threshold i, and both are removed together.
        /// </summary>
        protected List<float> _thresholds = new List<float>();
        protected List<Equipment> _equipments = new List<Equipment>();

        public CheerUpHyperBlockInserter(
            ushort cheerUpHyperBlock4,
            ushort cheerUpHyperBlock5)
        {
            for (ushort count = 0; count < cheerUpHyperBlock4; ++count)
            {
                _thresholds.Add(GetUsefulThreshold());
                _equipments.Add(Equipment.Hyper1);
            }
            for (ushort count = 0; count < cheerUpHyperBlock5; ++count)
            {
                _thresholds.Add(GetUsefulThreshold());
                _equipments.Add(Equipment.Hyper2);
            }

            _animationObject = StageControl.instance._cheerUpHyperBlock;
        }

        public float elapsed
        {
            get
            {
                return StageControl.instance.elapsed;
            }
        }

        public void PutSpecials(Stage kcStage, Equipment eJewelEquipment)
        {
            Collect(_jewels);

            while (_jewels.Count > 0)
            {
                var jewel = Select();
                if ((!jewel) || (jewel.equipped != Equipment.None))
                {
                    continue;
                }

                // Without the animation object the chosen jewel is left unchanged, but the loop
                // still ends after one draw.
                if (null != _animationObject)
                {
                    // The jewel is recolored to the stage's configured block type before being
                    // hyperized.
                    jewel.SetBasicBlockCategory((Jewel.Category)kcStage.controls.raidRedWhiteHyperBlockType);
                    jewel.Hyperize(eJewelEquipment);
                    Scoreboard.instance.HyperizeCount();
                    Speaker.instance.Play(SoundTags.MinimonHyper1);
                    _animationObject.gameObject.SetActive(true);

                    // The object enters from x 800 at the jewel's height and stops on it; when
                    // that ends, a second slide carries it to x -800, stopping the first animation
                    // if still running, and it is then parked there and hidden.
                    UnityEngine.Vector3 startPos = 
                        new UnityEngine.Vector3(800.0f, jewel.transform.localPosition.y, -200.0f);
                    _animationObject.transform.parent = jewel.transform.parent;
                    _animationObject.transform.localPosition = startPos;
                    UnityEngine.Vector3 endPos = jewel.transform.localPosition;
                    endPos.z = startPos.z;
                    AnimatePosition.Do(
                        _animationObject.gameObject, 
                        EZAnimation.ANIM_MODE.To,
                        startPos,
                        endPos, 
                        EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.EaseOutCirc),
                        0.7f, 
                        0.0f, 
                        null, 
                        (anim) => 
                        {
                            // startPos and endPos are captured variables, so these writes also
                            // change what the final callback uses.
                            startPos = endPos;
                            endPos.x = -800.0f;
                            AnimatePosition.Do(
                                _animationObject.gameObject,
                                EZAnimation.ANIM_MODE.To,
                                startPos,
                                endPos,
                                EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.EaseOutCirc),
                                0.7f,
                                0.0f,
                                (EZAnimation anim2) => 
                                {
                                    if( anim.running )
                                    {
                                        anim.Stop();
                                    }
                                },
                                (EZAnimation anim2) =>
                                {
                                    _animationObject.transform.localPosition = endPos;
                                    _animationObject.gameObject.SetActive(false);
                                });
                        });
                }

                break;
            }
        }

        private PackedSprite _animationObject;

        public void React(Stage kcStage)
        {
            if (_thresholds.Count == 0)
            {
                kcStage.Remove(this as Stage.IPassive);
                return;
            }

            // The first threshold in list order that elapsed has passed fires, and its equipment
            // entry is removed at the same index.
            for (int i = 0; i < _thresholds.Count; ++i)
            {
                if (elapsed > _thresholds[i])
                {
                    PutSpecials(kcStage, _equipments[i]);

                    _thresholds.RemoveAt(i);
                    _equipments.RemoveAt(i);
                    break;
                }
            }
        }
    }
}
