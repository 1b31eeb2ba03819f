/*
 * Spawns a fixed pool of raindrops once at start and replays them on request with staggered random
 * delays. InitRain turns the effect off on devices with 512 MB of system memory or less, and
 * PlayRainStart then returns without doing anything.
 */
using UnityEngine;
using System.Collections;

public class RainFallingSet : MonoBehaviour 
{
    private const int MIN_RAIN = 4;
    private const int MAX_RAIN = 8;

    public RainAnimation _rainPref;
    RainAnimation[] _rainList;

    bool _rainFalling;

    void Start()
    {
        InitRain();
    }

    void InitRain()
    {        
        Debug.Log("System memory = " + SystemInfo.systemMemorySize);

        if (SystemInfo.systemMemorySize > 512)
        {
            _rainFalling = true;
        }
        else
        {
            _rainFalling = false;
            return;
        }

        if (_rainList == null)
        {
            // The pool holds MAX_RAIN (8) drops.
            _rainList = new RainAnimation[MAX_RAIN];
        }

        for (int cnt = 0; cnt < _rainList.Length; cnt++)
        {
            _rainList[cnt] = Instantiate(_rainPref) as RainAnimation;
            _rainList[cnt].transform.parent = transform;

            // Even-indexed drops start between x -10 and 320 and odd ones between 320 and 650,
            // which splits the pool evenly across two halves of the width.
            if (cnt%2==0)
            {
                _rainList[cnt].transform.localPosition = new Vector3(Random.Range(-10f, 320f), 0, 0);
            }
            else
            {
                _rainList[cnt].transform.localPosition = new Vector3(Random.Range(320f, 650f), 0, 0);
            }

            // Drops stay hidden until _AnimateRain shows them.
            _rainList[cnt].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 비 변경
    /// </summary>
    public void PlayRainStart(string spriteName)
    {
        if (!_rainFalling)
        {
            return;
        }

        {            
            // The coroutine is started on EZAnimator.instance rather than on this component.
            EZAnimator.instance.StartCoroutine(_AnimateRain(spriteName ));           
        }
    }

    System.Collections.IEnumerator _AnimateRain(string spriteName)
    {
        // Every drop is hidden first so that a new start restarts all of them. Each drop is then
        // shown after its own random 0 to 0.8 s wait, and because the waits add up, eight drops
        // can take up to 6.4 s to all appear.
        for (int cnt = 0; cnt < _rainList.Length; cnt++)
        {
            _rainList[cnt].gameObject.SetActive(false);
        }

        for (int cnt = 0; cnt < _rainList.Length; cnt++)
        {
            yield return new WaitForSeconds(Random.Range(0.0f, 0.8f));

            _rainList[cnt].gameObject.SetActive(true);
            _rainList[cnt].PlayRandomAnimation(spriteName);
        }
    }
}
