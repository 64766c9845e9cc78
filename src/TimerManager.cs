using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Named one-shot countdowns in seconds, run by the frame loop (Time.deltaTime). Adding a key that
/// is running starts it again with the new time and callback. The callback runs once, in Update,
/// when the time is up; the timer is gone before it runs, so GetTimerLeft gives 0 from then on.
/// </summary>
public class TimerManager : MonoBehaviour
{
    private static TimerManager instance;

    public static TimerManager Instance
    {
        get
        {
            if (instance == null) instance = Create<TimerManager>();
            return instance;
        }
    }

    public static T Create<T>() where T : MonoBehaviour
    {
        GameObject go = new GameObject(typeof(T).Name);
        DontDestroyOnLoad(go);
        return go.AddComponent<T>();
    }

    private class Timer
    {
        public float left;
        public Action callback;
    }

    private readonly Dictionary<string, Timer> timers = new Dictionary<string, Timer>();

    public void AddTimer(string key, float time, Action callback = null)
    {
        timers[key] = new Timer { left = time, callback = callback };
    }

    /// <summary>
    /// The callback gets the timer's key. The time is an int here so that a `delegate { }` callback,
    /// which fits both delegate types, is not ambiguous with the overload above.
    /// </summary>
    public void AddTimer(string key, int time, Action<string> callback)
    {
        AddTimer(key, time, () => callback(key));
    }

    /// <summary>
    /// Seconds left, 0 when no timer of that key runs.
    /// </summary>
    public float GetTimerLeft(string key)
    {
        return timers.TryGetValue(key, out Timer timer) ? Mathf.Max(timer.left, 0f) : 0f;
    }

    /// <summary>
    /// Stops the timer without calling its callback.
    /// </summary>
    public void Destroy(string key)
    {
        timers.Remove(key);
    }

    private void Update()
    {
        List<KeyValuePair<string, Timer>> done = new List<KeyValuePair<string, Timer>>();
        foreach (KeyValuePair<string, Timer> pair in timers)
        {
            pair.Value.left -= Time.deltaTime;
            if (pair.Value.left <= 0f) done.Add(pair);
        }
        foreach (KeyValuePair<string, Timer> pair in done)
        {
            // A callback that ran before may have replaced or stopped this key.
            if (!timers.TryGetValue(pair.Key, out Timer timer) || timer != pair.Value) continue;
            timers.Remove(pair.Key);
            if (timer.callback != null) timer.callback();
        }
    }
}

/// <summary>
/// Adds the frame time to DF.totalTime (seconds towards the timed reward) while toggle is on.
/// </summary>
public class TimerTotalManger : MonoBehaviour
{
    private static TimerTotalManger instance;

    public bool toggle;

    public static TimerTotalManger Instance
    {
        get
        {
            if (instance == null) instance = TimerManager.Create<TimerTotalManger>();
            return instance;
        }
    }

    private void Update()
    {
        if (toggle)
        {
            DF.totalTime += Time.deltaTime;
        }
    }
}
