/*
 * Runs keyed one-shot callbacks after a delay, advanced by calling Tick once per frame. Each task
 * accumulates Time.deltaTime, and when it expires its action receives its key and the task is
 * removed.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class Timer
{
  #region fields

  /// <summary>
  /// These are keys for SetCallback. Tasks are stored in key order, so expired callbacks fire in
  /// ascending key order within one Tick.
  /// </summary>
  public const int SixMode    = 1;
  public const int Multiplier = 2;
  public const int Treasure   = 3;
  public const int StopWatch  = 4;
  public const int Count5     = 5;

  SortedList<int,Task> _tasks = new SortedList<int, Task>();

  List<int> _idles = new List<int>();

  #endregion

  #region ctor

  public Timer()
  {
  }

  #endregion

  #region public methods

  public void SetCallback(int key, float duration, Action<int> action)
  {
    Task task = new Task();

    task.started  = Time.time;
    task.duration = duration;
    task.action   = action;
    task.elapsed  = 0.0f;

    // Setting an existing key replaces the pending task and restarts its countdown.
    _tasks[key]= task;
  }

  public void Clear()
  {
    _tasks.Clear();
    _idles.Clear();
  }

  public void Tick()
  {
    foreach(var pair in _tasks)
    {
      pair.Value.elapsed += Time.deltaTime;
      
      if(pair.Value.expired)
      {
        pair.Value.action(pair.Key);
        _idles.Add(pair.Key);
      }
    }
    
    // Removal waits until after the loop because a SortedList cannot be changed while it is being
    // enumerated.
    for(int i = 0; i < _idles.Count; ++i)
    {
      _tasks.Remove(_idles[i]);
    }
    
    _idles.Clear();
  }

  #endregion

  #region nested class

  private class Task
  {
    public float started;
    public float elapsed;
    public float duration;
    public Action<int>  action;

    public bool expired
    {
      // The comparison is strictly greater, so a 2 s task with 2.0 s elapsed has not expired yet.
      get{ return duration < elapsed; }
    }
  }

  #endregion
}
