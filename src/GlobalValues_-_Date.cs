/*
 * Time helpers built around a fixed UTC-5 server clock (Now, unix-second conversion, countdowns),
 * while the week and hour boundary helpers read the local machine clock through DateTime.Now
 * instead. GetRemainTimeSecond(long) converts a unix end time with ToDateTime and subtracts Now,
 * and the season countdown adds whole days to GetSecUntilTodaysEnd. tmpTimeSpan_ and tmpTime_ are
 * static scratch fields that every call overwrites.
 */
using System;

public static class DateClass
{
    static TimeSpan tmpTimeSpan_;
    static DateTime startUnixTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
    static DateTime tmpTime_ = DateTime.MinValue;

    // Server time (UTC-5)
    public static DateTime Now
    {
        get { return DateTime.UtcNow.AddHours(-5d); }
    }

    public static long GetRemainTimeSecond(DateTime _from, DateTime _to)
    {
        tmpTimeSpan_ = _to - _from;
        // A second is 10,000,000 ticks, and the cast truncates toward zero: 90.5 s gives 90. The
        // result is negative when _to is earlier than _from.
        return (long)(tmpTimeSpan_.Ticks / 10000000f);
    }
    public static long GetRemainTimeSecond(long _unixEndTime)
    {
        return GetRemainTimeSecond(Now, ToDateTime(_unixEndTime));
    }

    public static int ToDay(float _time)
    {
        // These split a second count into parts. For 93784, ToDay gives 1, ToHour 2, ToMinute 3
        // and ToSecond 4.
        return (int)(_time / 86400f);
    }
    public static int ToHour(float _time)
    {
        return (int)(_time / 3600f % 24f);
    }
    public static int ToMinute(float _time)
    {
        return (int)(_time / 60f % 60f);
    }
    public static int ToSecond(float _time)
    {
        return (int)(_time % 60f);
    }

    public static DateTime ToDateTime(this long _unixTime)
    {
        // The result keeps Kind Utc but is shifted by -5 hours like Now, so subtracting the two
        // stays consistent.
        return startUnixTime.AddSeconds(_unixTime).AddHours(-5d);
    }

    public static DateTime GetLastStartDateTime(DayOfWeek _day)
    {
        // The loop walks back at most six days and returns today when today already matches. The
        // result is midnight with Kind Unspecified.
        tmpTime_ = DateTime.Now;
        while (tmpTime_.DayOfWeek != _day)
            tmpTime_ = tmpTime_.AddDays(-1d);

        tmpTime_ = new DateTime(tmpTime_.Year, tmpTime_.Month, tmpTime_.Day, 0, 0, 0);
        return tmpTime_;
    }
    public static DateTime GetNextEndDateTime(DayOfWeek _day)
    {
        tmpTime_ = DateTime.Now;
        while (tmpTime_.DayOfWeek != _day)
            tmpTime_ = tmpTime_.AddDays(1d);

        // Mirrors GetLastStartDateTime, walking forward and ending at 23:59:59.
        tmpTime_ = new DateTime(tmpTime_.Year, tmpTime_.Month, tmpTime_.Day, 23, 59, 59);
        return tmpTime_;
    }
    public static DateTime GetLastHourStartDateTime(int _hour)
    {
        // _hour is an offset from the local hour. At 14:37 with 1, this gives 15:00:00, and the
        // next method gives 15:59:59.
        tmpTime_ = DateTime.Now.AddHours(_hour);
        tmpTime_ = new DateTime(tmpTime_.Year, tmpTime_.Month, tmpTime_.Day, tmpTime_.Hour, 0, 0);
        return tmpTime_;
    }
    public static DateTime GetNextHourEndDateTime(int _hour)
    {
        tmpTime_ = DateTime.Now.AddHours(_hour);
        tmpTime_ = new DateTime(tmpTime_.Year, tmpTime_.Month, tmpTime_.Day, tmpTime_.Hour, 59, 59);
        return tmpTime_;
    }

    public static bool IsAfterDay(DateTime cTime)
    {
        DateTime now_ = Now;
        DateTime today_ = new DateTime(now_.Year, now_.Month, now_.Day);
        DateTime checkDay_ = new DateTime(cTime.Year, cTime.Month, cTime.Day);

        // Time of day is dropped, so this is true only when cTime falls on a calendar date
        // strictly before the server date.
        return DateTime.Compare(checkDay_, today_) < 0;
    }

    public static float GetSecUntilTodaysEnd()
    {
        DateTime now_ = Now;
        // At 18:30:15 this gives 66615 passed and 19785 left. At exactly midnight it returns
        // 86400.
        float passedSec_ = now_.Hour * 60 * 60 + now_.Minute * 60 + now_.Second;
        return 86400f - passedSec_;
    }

    // Season ends on Sunday
    public static float GetSecUntilSeasonsEnd()
    {
        int remainDays_ = 7;
        switch (Now.DayOfWeek)
        {
            case DayOfWeek.Monday: remainDays_ = 6; break;
            case DayOfWeek.Tuesday: remainDays_ = 5; break;
            case DayOfWeek.Wednesday: remainDays_ = 4; break;
            case DayOfWeek.Thursday: remainDays_ = 3; break;
            case DayOfWeek.Friday: remainDays_ = 2; break;
            case DayOfWeek.Saturday: remainDays_ = 1; break;
            case DayOfWeek.Sunday: remainDays_ = 0; break;
        }
        // Every DayOfWeek has a case, so 7 is never used. Sunday counts only the rest of Sunday,
        // and Monday counts 6 days plus the rest of Monday.
        return remainDays_ * 24 * 60 * 60 + GetSecUntilTodaysEnd();
    }
}
