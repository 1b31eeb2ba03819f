using System.Collections;
using UnityEngine;

public class Counter : SpriteText
{
  private bool _latch;

  // 시작점과 최종값
  public float _start;
  public float _dest;

  // 변동되는 총 시간
  public float _duration;

  // 지역화에 사용할 수 있음
  public string format = "N0";

  public void Count(int start, int dest, float duration)
  {
    if (gameObject.activeInHierarchy)
    {
      Text = start.ToString();

      _start = start;
      _dest = dest;
      _duration = duration;

      Scoreboard.instance.StartCoroutine(_Animate());
    }
    else
    {
      Text = dest.ToString(format);
    }
  }

  public void Count(int start, int dest, float duration, float delay)
  {
    if (gameObject.activeInHierarchy)
    {
      Text = start.ToString();

      _start = start;
      _dest = dest;
      _duration = duration;

      // Delayed start uses Invoke, which needs the method name to stay "Animate".
      Invoke("Animate", delay);
    }
    else
    {
      Text = dest.ToString(format);
    }
  }

  void Animate()
  {
    Scoreboard.instance.StartCoroutine(_Animate());
  }

  IEnumerator _Animate()
  {
    // single thread
    if (_latch)
    {
      yield break;
    }
    _latch = true;
    float begin = Time.time;

    while (Time.time - begin < _duration)
    {
      float elapsed = Time.time - begin;
      // Linear step, e.g. 0 to 1000 over 2 seconds shows 500 after 1 second.
      int current = (int)Mathf.Lerp(_start, _dest, elapsed / _duration);

      // emoothing을 통해, 값이 가지고 있는 총합과 Label의 값을 맞춘다
      Text = current.ToString(format);

      yield return null;
    }

    // 최종값으로 동일
    Text = _dest.ToString(format);
    _latch = false;
  }

  // 다른 tab이 갈 경우 애니메이션이 멈출 수 있도록 처리
  protected override void OnDisable()
  {
    base.OnDisable();
    // The coroutine runs on the Scoreboard, so stopping it by name here does not reach it.
    StopCoroutine("_Animate");
  }

  public bool usingBuzz = true;
}
