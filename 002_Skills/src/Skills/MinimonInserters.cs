/*
 * Concrete minimon inserters that differ in their equipment, how many thresholds they draw and in
 * what elapsed range, and, for the color variants, which jewel they prefer and what happens on
 * arrival.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Skills
{
    class MinimonColorSplashInserter : MinimonInserter
    {
        private Jewel.Category _targetCategory = Jewel.Category.None;

        public MinimonColorSplashInserter(Jewel.Category targetCategory, int count, MinimonState minimonState)
            : base(Equipment.ColorSplash,minimonState)
        {
            _targetCategory = targetCategory;
            // One random threshold between 5 and 55 per block; several may fall close together.
            for (int i = 0; i < count; ++i)
            {
                _thresholds.Add(UnityEngine.Random.Range(5f, 55f));
            }

            // Prefers unequipped jewels already of the target category; otherwise any jewel at
            // random, which PutSpecials rejects and redraws if it is equipped.
            JewelSelection = (jewels) =>
            {
                List<Jewel> candidates = jewels.FindAll((Jewel x) =>
                {
                    return (x.category == _targetCategory && x.equipped == Equipment.None);
                });
                if (candidates.Count > 0)
                {
                    return candidates[UnityEngine.Random.Range(0, candidates.Count)];
                }

                return jewels[UnityEngine.Random.Range(0, jewels.Count)];
            };
        }

        protected override void OnSkillExecuted(Stage s, Jewel j)
        {
            // On arrival the jewel is recolored unless the target is None, then marked
            // ColorSplash.
            FlyMinimonToTargetJewel(s, j, (jewel) =>
            {
                if (_targetCategory != Jewel.Category.None)
                {
                    jewel.SetBasicBlockCategory(_targetCategory);
                }
                PutJewelEquipMark(jewel, Equipment.ColorSplash);
            });
        }
    }

    class MinimonColorChangeInserter : MinimonInserter
    {
        private Jewel.Category _targetCategory = Jewel.Category.None;

        public MinimonColorChangeInserter(Jewel.Category targetCategory, int count, MinimonState minimonState)
            : base(Equipment.None, minimonState)
        {
            _targetCategory = targetCategory;
            for (int i = 0; i < count; ++i)
            {
                _thresholds.Add(UnityEngine.Random.Range(5f, 55f));
            }

            // Prefers unequipped jewels of any other category, with the same fallback as the color
            // splash variant.
            JewelSelection = (jewels) =>
            {
                List<Jewel> candidates = jewels.FindAll((Jewel x) =>
                {
                    return (x.category != _targetCategory && x.equipped == Equipment.None);
                });
                if (candidates.Count > 0)
                {
                    return candidates[UnityEngine.Random.Range(0, candidates.Count)];
                }

                return jewels[UnityEngine.Random.Range(0, jewels.Count)];
            };
        }

        /// <summary>
        /// Only recolors; no equipment mark is added.
        /// </summary>
        protected override void OnSkillExecuted(Stage s, Jewel j)
        {
            FlyMinimonToTargetJewel(s, j, (jewel) =>
            {
                if (_targetCategory != Jewel.Category.None)
                {
                    jewel.SetBasicBlockCategory(_targetCategory);
                }
            });
        }
    }

    class MinimonItemInserter : MinimonInserter
    {
        public MinimonItemInserter(int grade, MinimonState minimonState)
            : base(Equipment.Mission, minimonState)
        {
            int count = 0;
            // Grade 0 draws the count: ratio runs 0 to 99, giving 1 block for 0 to 79 (80%), 2 for
            // 80 to 94 (15%) and 3 for 95 to 99 (5%). Any other grade is used as the count.
            if (grade == 0)
            {
                int ratio = UnityEngine.Random.Range(0, 100);
                if (ratio < 80)
                {
                    count = 1;
                }
                else if (ratio < 95)
                {
                    count = 2;
                }
                else
                {
                    count = 3;
                }
                Logger.Log("minimon item block count = " + count);
            }
            else
            {
                count = grade;
            }

            // Mission equipment makes the base class fly to each chosen jewel and give it a random
            // item mark.
            for (int i = 0; i < count; ++i)
            {
                _thresholds.Add(UnityEngine.Random.Range(3f, 50f));
            }
        }
    }

    class MinimonHyperInserter : MinimonInserter
    {
        public MinimonHyperInserter(int count, MinimonState minimonState)
            : base (Equipment.Hyper, minimonState)
        {
            // One threshold per block, drawn between 3 and 50; the hyper kind is picked per block
            // by the base class.
            for (int i = 0; i < count; ++i)
            {
                _thresholds.Add(UnityEngine.Random.Range(3f, 50f));
            }
        }
    }

    class MinimonHyper3Inserter : MinimonInserter
    {
        public MinimonHyper3Inserter(int count, MinimonState minimonState)
            : base(Equipment.Hyper3, minimonState)
        {
            // Same, with the Hyper3 kind.
            for (int i = 0; i < count; ++i)
            {
                _thresholds.Add(UnityEngine.Random.Range(3f, 50f));
            }
        }
    }
}
