/*
 * Places a given number of Christmas bell marks on board jewels at random times during a stage.
 * The constructor draws one time per bell, between 10 and 55 seconds, and sorts the times. React
 * adds frame time only while the stage timer runs. Once the earliest time passes, it tries to mark
 * a jewel and drops that time only if the mark is placed. When no times remain, it removes itself
 * from the stage.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Skills {
    internal class ChristMasBellInserter : Stage.IPassive {
        int _count;
        float _elapsed;
        /// <summary>
        /// Kept in ascending order, so index 0 is always the next time due.
        /// </summary>
        List<float> _seconds = new List<float> ();

        public ChristMasBellInserter (int count) {
            _count = count;
            for (int i = 0; i < _count; i++) {
                float second = UnityEngine.Random.Range (10f, 55f);
                _seconds.Add (second);
            }

            if (_seconds.Count > 1) {
                _seconds.Sort ();
            }
        }

        public void React (Stage s) {
            if (_seconds.Count == 0) {
                s.Remove (this);
                return;
            }

            if (s.updatingTimer == false) {
                return;
            }

            _elapsed += Time.deltaTime;
            // If placement fails, the time stays, so it is retried on every later frame.
            if (_elapsed > _seconds [0]) {
                // 착용품 장착 실패 시 그냥 넘어감
                if (PutChristMasBell ()) {
                    _seconds.RemoveAt (0);
                }
            }
        }

        bool PutChristMasBell () {
            int x;
            int y;
            Jewel jewel;
            // Five random cells are tried first; the integer range excludes 7, giving rows and
            // columns 0 to 6.
            for (int i = 0; i < 5; i++) {
                x = UnityEngine.Random.Range (0, 7);
                y = UnityEngine.Random.Range (0, 7);
                jewel = Jewel.board [x, y];
                if (jewel == null || jewel.invalid || jewel.pLanded == false || jewel.equipped != Equipment.None) {
                    continue;
                }
                jewel.PutMark (Equipment.XmasBell);
                return true;
            }

            Logger.Log ("bad");
            // Collects every free landed jewel, so a bell is placed whenever at least one exists.
            List<Jewel> jewels = new List<Jewel> ();
            for (x = 0; x < 7; x++) {
                for (y = 0; y < 7; y++) {
                    jewel = Jewel.board [x, y];
                    if (jewel == null || jewel.invalid || jewel.pLanded == false || jewel.equipped != Equipment.None) {
                        continue;
                    }
                    jewels.Add (jewel);
                }
            }

            // 놓을 수 있는 보석이 있다면 그 보석에 놓는다.
            if (jewels.Count > 0) {
                jewel = jewels [UnityEngine.Random.Range (0, jewels.Count)];
                jewel.PutMark (Equipment.XmasBell);
                return true;
            }

            return false;
        }
    }
}
