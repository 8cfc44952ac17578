/*
 * Runs parameterless callbacks once after a delay in seconds, timed by DateTime.Now ticks rather
 * than Unity time, so timeScale does not affect it. Wait lazily creates one GameObject carrying
 * this component and queues work into it. Each Update then runs the due callbacks and keeps the
 * rest.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Utils;
/* 
 * 使用方法很简单，只要调用Timer.Wait(时间, 延迟函数);
 * 
 * 如:	Timer.Wait(5, () =>			//延迟函数只允许无参数
 *		{
 *			Debug.Log("此处输入代码");
 *		});
 */

public delegate void TimerHandle();

/// <summary>
/// 计时器，唤醒.
/// </summary>
class Timer : MonoBehaviour
{
    private static Timer mTimer;

    void Update()
    {
        // New entries go to mAdd and are merged here first, so a callback that calls Wait never
        // changes mWait while it is being enumerated.
        mWait.AddRange(mAdd);
        mAdd = new List<TimerData>();
        if (mWait.Count == 0) return;
        foreach (var d in mWait)
        {
            if (DateTime.Now.Ticks > d.time)
            {
                try
                {
                    if (d.func != null)
                    {
                        d.func();
                    }
                }
                catch (Exception e)
                {
                    // A throwing callback is logged and dropped so the remaining callbacks still
                    // run.
                    Debug.LogException(e);
                }
                continue;
            }
            mSave.Add(d);
        }
        mWait = mSave;
        mSave = new List<TimerData>();
    }
    public void Add(double time, TimerHandle func)
    {
        TimerData data = default(TimerData);
        // One second is 10,000,000 ticks, so Wait(1.5) sets a deadline 15,000,000 ticks from now.
        // A result of zero or below is pushed to long.MaxValue, which never fires.
        data.time = DateTime.Now.Ticks + (long)(time * 10000000);
        if (data.time <= 0) data.time = long.MaxValue;
        data.func = func;
        mAdd.Add(data);
    }
    public static void Wait(double time, TimerHandle func)
    {
        if (mTimer == null)
        {
            Init();
        }
        mTimer.Add(time, func);
    }
    static void Init()
    {
        mTimer = new GameObject("Timer").AddComponent<Timer>();
    }

    private List<TimerData> mWait = new List<TimerData>();
    private List<TimerData> mSave = new List<TimerData>();
    private List<TimerData> mAdd = new List<TimerData>();
}
