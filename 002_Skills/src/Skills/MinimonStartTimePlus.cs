/*
 * One-shot reaction: extends the stage duration, restarts the bonus indicator with the
 * whole-second amount, hides it after two seconds by method name, plays a sound and unregisters
 * itself.
 */
using UnityEngine;

namespace Skills
{
    public class MinimonStartTimePlus : Stage.IReaction
    {
        private float _plusTime;

        public MinimonStartTimePlus(float plusTime)
        {
            _plusTime = plusTime;
        }

        public void React(Stage s)
        {
            s.controls.AddDuration(_plusTime);
            // Switching off first turns the later SetActive(true) into a fresh activation while an
            // earlier bonus is still shown.
            if (s.controls._minimonTimePlus.activeSelf)
            {
                s.controls._minimonTimePlus.SetActive(false);
            }
            s.controls._minimonTimePlus.SetActive(true);
            s.controls._minimonTimePlusSprite.PlayAnim(((int)_plusTime).ToString());
            s.controls.Invoke("DisActiveMinimonTimePlus", 2.0f);
            Speaker.instance.Play(SoundTags.TimeAdded);
            s.Remove(this); 
        }
    }
}
