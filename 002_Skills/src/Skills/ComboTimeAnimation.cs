/*
 * Shows a one-time bonus sprite animation during a stage while the stage timer is paused. React
 * pauses the timer, hands the animation to a coroutine on the stage and unregisters itself, and
 * the coroutine resumes the timer once the sprite finishes.
 */
using System.Collections;
using UnityEngine;

namespace Skills
{
    public class ComboTimeAnimation : Stage.IReaction
    {
        MinimonBasicBonus _minimonsprite = null;

        public ComboTimeAnimation(MinimonBasicBonus sprite, MinimonList minimon, MinimonList helpMinimon)
        {
            _minimonsprite = sprite;
            // The sprite's minimons are set up once, here at construction, before any React call.
            _minimonsprite.SettingMinimon(minimon, helpMinimon);
        }

        public void React(Stage s)
        {
            // 스테이지 내에서 타이머를 중지한다.
            s.controls.SuspendTimer();

            s.StartCoroutine(AnimateSprite(s.controls));

            // 한번 발동한거로 끝냄.
            s.Remove(this);
        }

        IEnumerator AnimateSprite(StageControl controls)
        {
            _minimonsprite.gameObject.SetActive(true);
            _minimonsprite.InitImage();
            _minimonsprite.transform.parent = controls.transform;
            // The sprite plays at a fixed local offset under the stage controls.
            _minimonsprite.transform.localPosition = new Vector3(315f, -480f, -200f); ;

            Animation anim = _minimonsprite.animation;

            if (null != anim)
            {
                float length = anim.clip.length;
                anim.Play();

                // The coroutine waits for the clip's length, then allows at most one more second
                // if the animation still reports that it is playing.
                yield return new WaitForSeconds(length);

                float started = Time.time;
                while(anim.isPlaying && (Time.time - started) < 1.0f)
                {
                    yield return null;
                }
            }

            // 실행 이후에 타이머는 항상 재가동됨.
            controls.ResumeTimer();
            _minimonsprite.gameObject.SetActive(false);
            // The hidden sprite is reparented to _stageComponents after the run.
            _minimonsprite.transform.parent = controls._stageComponents;
        }
    }
}
