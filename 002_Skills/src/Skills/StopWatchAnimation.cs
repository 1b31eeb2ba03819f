/*
 * A stopwatch skill that freezes play: on its first React it flags the stopwatch, pauses music,
 * turns off the automator and input and cancels a pending fever gauge discharge, then runs the
 * base animation's Work step.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Skills
{
    public class StopWatchAnimation : BlindAnimation
    {
        bool _automatorEnabled;
        float _started = 0f;

        public StopWatchAnimation() : base(true)
        {
            _proceed = Start;
        }

        public override void React(Stage s)
        {
            _proceed(s);
        }

        void Start(Stage s)
        {
            s.stopWatchEnabled = true;

            Speaker.instance.PauseMusic();
            _started = Time.time;
            _automatorEnabled = s.automatorEnabled;
            s.automatorEnabled = false;
            s.inputEnabled = false;

            Scoreboard f = Scoreboard.instance;
            if (f._fever.IsInvoking("DischargeGauge"))
            {
                f._fever.CancelInvoke("DischargeGauge");
            }

            _proceed = Work;
        }

        protected override void OnCompleted()
        {
            if (taskCount == 0)
            {
                // After the last task, the next React credits the scoreboard with the real time
                // spent, restores the saved automator state and input, removes itself and queues
                // StopWatchEnd.
                _proceed = (Stage stage) =>
                {
                    float lost = Time.time - _started;
                    Scoreboard.instance.DelayTime(lost);
                    stage.automatorEnabled = _automatorEnabled;
                    stage.Remove(this as Stage.IReaction);
                    stage.inputEnabled = true;
                    stage.AddLast(new StopWatchEnd());
                };
            }
        }
    }
}
