/*
 * Counts down to the next refresh moment. start picks a rule by type (day, week, month, fixed
 * interval, offline interval, start time plus interval, or hour list). It computes remainTime in
 * seconds from the NTPManager time and sets targetTime to now plus remainTime. The caller feeds
 * the current time to updateByNtpTime. Before the target, that method refreshes remainTime and
 * raises updateEvent. Once the target is reached, it calls restart, which saves lastTargetTime,
 * recomputes unless autoStop is set and raises startEvent, and then raises updateTrueEvent.
 * fixTargetTime restarts quietly when remainTime exceeds a plausible bound, at most twice.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public delegate void OnUpdateTimeStart();

/// <summary>
/// Receives the seconds left until targetTime.
/// </summary>
public delegate void OnUpdateTimeUpdate(int remainTime);

public delegate void OnUpdateTimeUpdateTrue();

/// <summary>
/// Values for the type field that pick the rule in start and restart. Any other value leaves
/// targetTime and remainTime unchanged.
/// </summary>
public class UpdateTimeType
{
    public const int Day = 0;
    public const int Week = 1;
    public const int Month = 2;
    // 创建时间开始
    public const int Interval = 3;
    // 以上线时间为开始时间
    public const int OfflineInterval = 4;
    // 以开始时间和间隔来定时
    public const int StartTimeAndInterval = 5;
    public const int Hour = 6;
}

public class UpdateTimeObject
{
    // 目标时间
    public int targetTime;
    // 剩余时间
    public int remainTime { get; private set; }

    // 上一次的目标时间
    public int lastTargetTime { get; private set; }

    public event OnUpdateTimeStart startEvent;

    public event OnUpdateTimeUpdate updateEvent;

    public event OnUpdateTimeUpdateTrue updateTrueEvent;

    public string name = string.Empty;

    /// <summary>
    /// Length of a Day period and of each StartTimeAndInterval step, in days; fractions are allowed
    /// because the value is multiplied into seconds.
    /// </summary>
    public float refreshDay = 1;

    /// <summary>
    /// Seconds, used by the Interval and OfflineInterval rules.
    /// </summary>
    public int interval = 60 * 60;

    /// <summary>
    /// Anchor time for StartTimeAndInterval, on the same seconds scale as the time passed to the
    /// remain-time methods.
    /// </summary>
    public int startTime = 0;

    /// <summary>
    /// Hours of the day for the Hour rule. They must be ascending, because the first entry later
    /// than the current hour is chosen, and the list must be non-null when type is Hour.
    /// </summary>
    public List<int> refreshHours;

    /// <summary>
    /// When set, restart keeps the old targetTime but still raises startEvent.
    /// </summary>
    public bool autoStop = false;

    public int type = UpdateTimeType.Day;

    /// <summary>
    /// When false, reaching targetTime makes updateByNtpTime return false without restarting or
    /// raising events.
    /// </summary>
    public bool needRestart = true;

    public UpdateTimeObject()
    {
        type = UpdateTimeType.Day;
        needRestart = true;
    }

    /// <summary>
    /// invoke false skips startEvent; fixTargetTime uses this for a silent recompute.
    /// </summary>
    public void start(bool invoke = true)
    {
        if (type == UpdateTimeType.Day)
        {
            // 刷新时间
            startByRefreshDay(Singleton<NTPManager>.Instance.doubleTime);
        }
        else if (type == UpdateTimeType.Week)
        {
            // 周几
            startByWeekDay();
        }
        else if (type == UpdateTimeType.Month)
        {
            // 每月
            startByMonth();
        }
        else if (type == UpdateTimeType.Interval)
        {
            // 区间
            startByInterval();
        }
        else if (type == UpdateTimeType.OfflineInterval)
        {
            // 以上线时间为开始时间
            startByOfflineInterval();
        }
        else if (type == UpdateTimeType.StartTimeAndInterval)
        {
            startByStartTimeAndInterval();
        }
        else if (type == UpdateTimeType.Hour)
        {
            startByHour();
        }

        if (invoke)
        {
            if (startEvent != null)
            {
                startEvent();
            }
        }

        Debug.Log(name + ".start.stop");
    }

    public void startByRefreshDay(double time)
    {
        // Unlike the other start methods, the base time is a parameter, so restartByRefreshDay can
        // start from the old targetTime.
        int temp = getRemainTimeByRefreshDay(time);

        remainTime = temp;

        // 目标刷新时间
        targetTime = (int)time + remainTime;

        Debug.Log(name + ".startByRefreshDay.targetTime:" + targetTime + ", remainTime:" + remainTime);
    }

    public void startByWeekDay()
    {
        double time = Singleton<NTPManager>.Instance.doubleTime;

        int temp = getRemainTimeByWeekDay(time);

        remainTime = temp;

        // 目标刷新时间
        targetTime = (int)time + remainTime;

        Debug.Log(name + ".startByWeekDay.targetTime:" + targetTime + ", remainTime:" + remainTime);
    }

    public void startByMonth()
    {
        double time = Singleton<NTPManager>.Instance.doubleTime;

        int temp = getRemainTimeByMonth(time);

        remainTime = temp;

        // 目标刷新时间
        targetTime = (int)time + remainTime;

        Debug.Log(name + ".startByMonth.targetTime:" + targetTime + ", remainTime:" + remainTime);
    }

    public void startByInterval()
    {
        double time = Singleton<NTPManager>.Instance.doubleTime;
        int temp = getRemainTimeByInterval(time);

        remainTime = temp;

        // 目标刷新时间
        targetTime = (int)time + remainTime;

        Debug.Log(name + ".startByInterval.targetTime:" + targetTime + ", remainTime:" + remainTime);
    }

    public void startByOfflineInterval()
    {
        double time = Singleton<NTPManager>.Instance.doubleTime;
        int temp = getRemainTimeByOfflineInterval(time);

        remainTime = temp;

        // 目标刷新时间
        targetTime = (int)time + remainTime;

        Debug.Log(name + ".startByOfflineInterval.targetTime:" + targetTime + ", remainTime:" + remainTime);
    }

    void startByStartTimeAndInterval()
    {
        double time = Singleton<NTPManager>.Instance.doubleTime;
        int temp = getRemainTimeByStartTimeAndInterval(time);

        remainTime = temp;

        // 目标刷新时间
        targetTime = (int)time + remainTime;
    }

    void startByHour()
    {
        double time = Singleton<NTPManager>.Instance.doubleTime;
        int temp = getRemainTimeByHour(time);

        remainTime = temp;

        // 目标刷新时间
        targetTime = (int)time + remainTime;
    }

    public int getRemainTimeByRefreshDay(double time)
    {
        // time is added as seconds to DTC.UnixDateTime converted to local time, which gives the
        // local moment the calendar rules work from.
        DateTime currentDateTime = TimeZoneInfo.ConvertTime(DTC.UnixDateTime, TimeZoneInfo.Local);
        DateTime targetDT = currentDateTime.AddSeconds(time);
        DateTime refreshTime = new DateTime(targetDT.Year, targetDT.Month, targetDT.Day);
        // Local midnight of that day plus refreshDay days, minus now, plus 2 seconds. For example,
        // at 22:00 with refreshDay 1 the result is 2 h = 7200 + 2 = 7202.
        return (int)(refreshTime.AddSeconds(60 * 60 * 24 * refreshDay) - targetDT).TotalSeconds + 2;
    }

    public int getRemainTimeByWeekDay(double time)
    {
        DateTime currentDateTime = TimeZoneInfo.ConvertTime(DTC.UnixDateTime, TimeZoneInfo.Local);
        DateTime targetDT = currentDateTime.AddSeconds(time);
        // ToString("d") gives the numeric day (Sunday 0 to Saturday 6), and (d + 6) % 7 is the
        // number of days since Monday. Going back that far and then forward 7 days lands on next
        // Monday. Wednesday goes back 2 days; Sunday goes back 6, so the next Monday is the
        // following day.
        DateTime refreshTime = targetDT.AddDays(-((Convert.ToInt32(targetDT.DayOfWeek.ToString("d")) + 6) % 7)).AddDays(7);
        return (int)(new DateTime(refreshTime.Year, refreshTime.Month, refreshTime.Day) - targetDT).TotalSeconds + 2;
    }

    public int getRemainTimeByMonth(double time)
    {
        DateTime currentDateTime = TimeZoneInfo.ConvertTime(DTC.UnixDateTime, TimeZoneInfo.Local);
        DateTime targetDT = currentDateTime.AddSeconds(time);
        DateTime refreshTime = new DateTime(targetDT.Year, targetDT.Month, 1);
        refreshTime = refreshTime.AddMonths(1);
        // The refresh is at 00:00 on the month's last day. For example, on the 15th of January the
        // target is 00:00 on January 31. If that moment has passed, as on the 31st at 10:00, the
        // last day of the following month is used instead.
        if (refreshTime.AddDays(-1) < targetDT)
        {
            refreshTime = refreshTime.AddMonths(1);
        }
        return (int)(refreshTime.AddDays(-1) - targetDT).TotalSeconds + 2;
    }

    public int getRemainTimeByInterval(double time)
    {
        // The current time is ignored: every cycle lasts exactly interval seconds.
        return interval;
    }

    public int getRemainTimeByOfflineInterval(double time)
    {
        int tempTargetTime = targetTime;
        int tempInterval = interval;
        // Once a target exists, the countdown stays on the grid of interval steps from it. With
        // target 1000, interval 3600 and time 8500: floor(7500 / 3600) = 2, the remainder is 300,
        // and 3300 remains. A time before the target also works: at time 900 the remainder is
        // 3500, so 100 remains.
        if (tempTargetTime > 0)
        {
            // 取余
            double remainder = time - tempTargetTime - interval * Mathf.FloorToInt((float)(time - tempTargetTime) / interval);
            tempInterval = interval - ((int)remainder);
        }
        return Mathf.Max(0, tempInterval);
    }

    public int getRemainTimeByStartTimeAndInterval(double time)
    {
        // Writes targetTime directly as a side effect. startByStartTimeAndInterval then overwrites
        // it with time + remainTime, which includes the extra 2 seconds.
        targetTime = startTime;

        while (true)
        {
            if (targetTime > time)
            {
                break;
            }

            // Steps by whole refreshDay periods from startTime until the target is strictly later
            // than time. refreshDay must give a step of at least one second, or this loop never
            // ends. Example: startTime 0, refreshDay 1 and time 100000 give 172800, so 72802
            // remains.
            targetTime += (int)(60 * 60 * 24 * refreshDay);
        }

        return (int)(targetTime - time) + 2;
    }

    public int getRefreshHour(double time)
    {
        DateTime currentDateTime = TimeZoneInfo.ConvertTime(DTC.UnixDateTime, TimeZoneInfo.Local);
        DateTime targetDT = currentDateTime.AddSeconds(time);

        // 24 is used when no listed hour is later than the current hour, which makes
        // getRemainTimeByHour aim at the next midnight.
        int tempTime = 24;

        foreach (int hourTime in refreshHours)
        {
            if (hourTime > targetDT.Hour)
            {
                tempTime = hourTime;
                break;
            }
        }

        return tempTime;
    }

    public int getRemainTimeByHour(double time)
    {
        DateTime currentDateTime = TimeZoneInfo.ConvertTime(DTC.UnixDateTime, TimeZoneInfo.Local);
        DateTime targetDT = currentDateTime.AddSeconds(time);

        int refreshHour = getRefreshHour(time);
        DateTime refreshTime = new DateTime(targetDT.Year, targetDT.Month, targetDT.Day);
        // With refreshHours [6, 12, 18] at 13:30, the refresh hour is 18, so 4.5 h + 2 s remain.
        return (int)(refreshTime.AddSeconds(60 * 60 * refreshHour) - targetDT).TotalSeconds + 2;
    }

    /// <summary>
    /// 重新开始
    /// </summary>
    public void restart()
    {
        // Saved before any recompute so listeners can still see the target that just passed.
        lastTargetTime = targetTime;
        if (!autoStop)
        {
            if (type == UpdateTimeType.Day)
            {
                // 刷新时间
                restartByRefreshDay();
            }
            else if (type == UpdateTimeType.Week)
            {
                // 周几
                restartByWeekDay();
            }
            else if (type == UpdateTimeType.Month)
            {
                // 每月
                restartByMonth();
            }
            else if (type == UpdateTimeType.Interval)
            {
                // 区间
                restartByInterval();
            }
            else if (type == UpdateTimeType.OfflineInterval)
            {
                // 以上线时间为开始时间
                restartByOfflineInterval();
            }
            else if (type == UpdateTimeType.StartTimeAndInterval)
            {
                restartByStartTimeAndInterval();
            }
            else if (type == UpdateTimeType.Hour)
            {
                restartByHour();
            }
        }

        // Raised even when autoStop skipped the recompute.
        if (startEvent != null)
        {
            startEvent();
        }

        Debug.Log(name + ".restart.stop");
    }

    void restartByRefreshDay()
    {
        // Starting from the old target keeps the day boundaries aligned with it. The loop below
        // then advances by whole periods until the target is later than the current NTPManager
        // time.
        startByRefreshDay(targetTime);

        int time = Singleton<NTPManager>.Instance.time;
        while (true)
        {
            if (targetTime > time)
            {
                break;
            }

            targetTime += (int)(60 * 60 * 24 * refreshDay);
        }

        // Taken from the integer NTPManager time, with no extra 2 seconds, unlike the start
        // methods.
        remainTime = targetTime - time;

        Debug.Log(name + ".restartByRefreshDay.targetTime:" + targetTime + ", remainTime:" + remainTime);
    }

    void restartByWeekDay()
    {
        // 目标刷新时间
        startByWeekDay();

        Debug.Log(name + ".restartByWeekDay.targetTime:" + targetTime + ", remainTime:" + remainTime);
    }

    void restartByMonth()
    {
        // 目标刷新时间
        startByMonth();

        Debug.Log(name + ".restartByMonth.targetTime:" + targetTime + ", remainTime:" + remainTime);
    }

    void restartByInterval()
    {
        // 目标刷新时间
        startByInterval();

        Debug.Log(name + ".restartByInterval.targetTime:" + targetTime + ", remainTime:" + remainTime);
    }

    void restartByOfflineInterval()
    {
        startByOfflineInterval();

        Debug.Log(name + ".restartByOfflineInterval.targetTime:" + targetTime + ", remainTime:" + remainTime);
    }

    void restartByStartTimeAndInterval()
    {
        startByStartTimeAndInterval();

        Debug.Log(name + ".restartByStartTimeAndInterval.targetTime:" + targetTime + ", remainTime:" + remainTime);
    }

    void restartByHour()
    {
        startByHour();

        Debug.Log(name + ".restartByHour.targetTime:" + targetTime + ", remainTime:" + remainTime);
    }

    public bool updateByNtpTime(int ntpTime)
    {
        bool flag = false;
        // A target equal to ntpTime already counts as reached.
        if (targetTime <= ntpTime)
        {
            if (!needRestart)
            {
                return false;
            }

            Debug.Log(name + ".updateByNtpTime.restart.targetTime:" + targetTime + ", ntpTime:" + ntpTime);
            // 达到目标时间，重新开始
            remainTime = 0;
            // With autoStop set, targetTime stays in the past, so every later call takes this
            // branch and restarts again.
            restart();

            flag = true;
        }
        else
        {
            // 更新
            remainTime = targetTime - ntpTime;

            if (updateEvent != null)
            {
                updateEvent(remainTime);
            }
        }

        // Raised after restart, so handlers already see the new targetTime and remainTime.
        if (flag)
        {
            // 要等到update后才刷新
            if (updateTrueEvent != null)
            {
                updateTrueEvent();
            }
        }

        return flag;
    }

    /// <summary>
    /// Counts how many times fixTargetTime has recomputed the timer.
    /// </summary>
    public int logErrorCount
    {
        get;
        private set;
    }

    /// <summary>
    /// 修复targetTime
    /// </summary>
    public void fixTargetTime()
    {
        // Recomputes happen only while the count is 0 or 1, so there are at most two per object.
        if (logErrorCount > 1)
        {
            return;
        }

        float time = type == UpdateTimeType.Day ? refreshDay : 7;

        {
            // The bound is refreshDay days for the Day type, or 7 days for any other type, plus
            // one hour. With refreshDay 1 it is 90000 s, so a remainTime of 100000 triggers a
            // recompute.
            float maxTime = time * 24 * 60 * 60 + 3600;

            if (remainTime <= maxTime)
            {
                return;
            }

            logErrorCount++;

            // Recomputes from the current time without raising startEvent.
            start(invoke: false);
        }
    }
}
