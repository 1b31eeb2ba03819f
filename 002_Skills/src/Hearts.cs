/*
 * Shows the heart row and plays the heart-fall effect. The count setter switches each sprite
 * between animation 0 and animation 1 by index. SetCount also hands the heart wait to the
 * controller, and Fall plays a radiation effect for the highest sprite still on animation 0 while
 * input is locked.
 */
using UnityEngine;
using System.Collections;

public class Hearts : CaramelBehaviour
{
    public PackedSprite[]       _sprites;
    public AnimationClip[]      _fallingClips;
    public SpriteText           _heartPlusInfo;
    public Transform            _radiation;

    public Calvirix.SecInt             _count;
    /// <summary>
    /// Each sprite's task compares its index i with value: below value it uses animation 0,
    /// otherwise animation 1. An active sprite returning from 1 to 0 also plays its animation and
    /// the NewHeart sound. With five sprites and value 3, sprites 0 to 2 show animation 0.
    /// </summary>
    public int      count
    {
        get{ return _count; }
        set
        {
            for (int i = 0; i < _sprites.Length; ++i)
            {
                PackedSprite sprite = _sprites[i];

                sprite.DoActiveTask(() =>
                    {
                        bool lost = i >= value;
                        if (!lost && sprite.CurAnimIndex == 1 && sprite.gameObject.activeSelf)
                        {
                            sprite.animation.Play();
                            Speaker.instance.Play(SoundTags.NewHeart);
                        }

                        sprite.PlayAnim(lost ? 1 : 0);
                    });
            }

            Logger.Log("heart = " + value);

            _count = value;
        }
    }

    public void SetCount(int count, int seconds = -1)
    {
        Logger.LogWarning("heart = " + count + ", seconds = " + seconds);
        this.count = count;
        // Counts 0 to 4 pass the label and seconds to WaitForHeart. Any other count calls
        // WaitForHeart(0), and counts of five or more show the excess: 7 shows "+2" and 5 shows
        // "+0".
        if (count < 5 && count >= 0)
            controller.WaitForHeart(_heartPlusInfo, seconds);
        else
        {
            controller.WaitForHeart(0);
            int overflow = count - 5;
            if (overflow >= 0)
                _heartPlusInfo.Text = "+" + overflow;
        }
    }

    public void OnDisable()
    {
        foreach (var sp in _sprites)
        {
            if (!sp)
                continue;

            var anim = sp.animation;
            if (anim && anim.isPlaying)
                anim.Stop();

            sp.transform.localScale = Vector3.one;
        }
    }
    
    public void Fall(System.Action completed)
    {
        StartCoroutine(_Fall(completed));
    }

    /// <summary>
    /// True while a fall runs; a Fall started meanwhile ends at once, and its completed callback is
    /// never called.
    /// </summary>
    bool        _latch;

    IEnumerator _Fall(System.Action completed)
    {
        if (_latch)
            yield break;

        _latch = true;

        UIManager.instance.LockInput();
        // Input unlocks after three seconds even if the coroutine is still running.
        UIManager.instance.Invoke("UnlockInput", 3f);

        yield return null;

        PackedSprite target = null;
        int index = _sprites.Length - 1;
        for (; index >= 0; -- index)
        {
            if (_sprites[index].CurAnimIndex == 0)
            {
                target = _sprites[index];
                break;
            }
        }

        if (!target)
        {
            _latch = false;
            UIManager.instance.UnlockInput();
            completed();
            yield break;
        }

        // With more than five hearts, the target keeps animation 0.
        if (count <= 5)
            target.PlayAnim(1);

        target.transform.localScale = Vector3.one;

        Transform radParent = _radiation.parent;
        foreach (Transform tm in _radiation)
            tm.gameObject.SetActive(false);

        _radiation.parent = transform;

        _radiation.gameObject.SetActive(true);
        // Clip names come from Start, so sprite index k plays _fallingClips[k]. Each wait below is
        // capped at one extra second.
        AnimationState animState = _radiation.animation[index.ToString()];
        if (null != animState)
        {
            _radiation.animation.Play(animState.name);

            yield return new WaitForSeconds(animState.clip.length);
        }

        float started = Time.time;
        while (_radiation.animation.isPlaying && (Time.time - started) < 1f)
            yield return null;

        foreach (Transform tm in _radiation)
        {
            tm.gameObject.SetActive(true);
            tm.animation.Play();
        }

        Speaker.instance.Play(SoundTags.PlayButton2);

        Animation rad = _radiation.GetChild(0).animation;

        yield return new WaitForSeconds(rad.clip.length);

        started = Time.time;
        while (rad.isPlaying && (Time.time - started) < 1f)
            yield return null;

        _radiation.gameObject.SetActive(false);
        _radiation.parent = radParent;

        _latch = false;
        UIManager.instance.UnlockInput();
        completed();
    }

    void Start()
    {
        // Registers _fallingClips[0] as "0", [1] as "1" and so on, matching the sprite indexes
        // that _Fall looks up.
        int i = 0;
        foreach (AnimationClip clip in _fallingClips)
            _radiation.animation.AddClip(clip, string.Format("{0}", i++));
    }
}
