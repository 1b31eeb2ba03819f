using UnityEngine;
using System.Collections;

/// <summary>
/// Pool of 22 snowflakes created once at start; disabled on devices reporting 512 MB of system
/// memory or less.
/// </summary>
public class SnowFallingSet : MonoBehaviour 
{
    private const int MIN_SNOW = 20;
    private const int MAX_SNOW = 22;

    public SnowAnimation _snowPref;
    SnowAnimation[] _snowList;

    bool _snowFalling;

    void Start()
    {
        InitSnow();
    }

    void InitSnow()
    {        
        Logger.Log("System memory = " + SystemInfo.systemMemorySize);

        // Below the threshold _snowList stays null; PlaySnowStart returns early and StopFalling
        // checks for null.
        if (SystemInfo.systemMemorySize > 512)
        {
            _snowFalling = true;
        }
        else
        {
            _snowFalling = false;
            return;
        }

        if (_snowList == null)
        {
            _snowList = new SnowAnimation[MAX_SNOW];
        }

        for (int cnt = 0; cnt < _snowList.Length; cnt++)
        {
            _snowList[cnt] = Instantiate(_snowPref) as SnowAnimation;            
            _snowList[cnt].transform.parent = transform;

            // Even indices land across x -10 to 320 and odd ones across 320 to 650, spreading
            // flakes over both halves.
            if (cnt % 2 == 0)
            {
                _snowList[cnt].transform.localPosition = new Vector3(Random.Range(-10f, 320f), 0, 0);
            }
            else
            {
                _snowList[cnt].transform.localPosition = new Vector3(Random.Range(320f, 650f), 0, 0); 
            }

            _snowList[cnt].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 눈 내리기 시작
    /// </summary>
    public void PlaySnowStart()
    {
        if (!_snowFalling)
        {
            return;
        }

        {
            // Runs on the EZAnimator instance, so it does not stop if this object is deactivated.
            EZAnimator.instance.StartCoroutine(_AnimateSnow());
        }
    }

    public void StopFalling()
    {
        if (_snowList != null)
        {
            for (int cnt = 0; cnt < _snowList.Length; cnt++)
            {
                // Only hides flakes; a running _AnimateSnow coroutine keeps reactivating the ones
                // it has not reached yet.
                _snowList[cnt].gameObject.SetActive(false);
            }
        }
    }

    System.Collections.IEnumerator _AnimateSnow()
    {
        // Everything is hidden first so a restart replays every flake from the beginning.
        for (int cnt = 0; cnt < _snowList.Length; cnt++)
        {
            _snowList[cnt].gameObject.SetActive(false);
        }

        for (int cnt = 0; cnt < _snowList.Length; cnt++)
        {
            // Random 0 to 0.8 second delay per flake; 22 flakes are all running within at most
            // 17.6 seconds.
            yield return new WaitForSeconds(Random.Range(0.0f, 0.8f));

            _snowList[cnt].gameObject.SetActive(true);
            _snowList[cnt].PlayRandomAnimation();
        }
    }
}
