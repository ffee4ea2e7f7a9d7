/*
 * Converts between the current time and Unix-epoch timestamps, and formats timestamps as local
 * dates.
 */
using System;

namespace FenvaDex.Union
{
    public static class TimeUtil
    {
        /// <summary>
        ///   获取时间戳
        /// </summary>
        public static string GetTimeStamp()
        {
            return GetTimeStampLong().ToString();
        }

        public static long GetTimeStampLong()
        {
            DateTime baseTime = new DateTime (1970, 1, 1, 0, 0, 0, 0);
            // Returns milliseconds since 1970-01-01 UTC, rounded to the nearest whole millisecond
            // by Convert.ToInt64.
            return  Convert.ToInt64(DateTime.UtcNow.Subtract(baseTime).TotalMilliseconds);
        }

        /// <summary>
        /// TimeStampToFormateDate 转化日期 dateFormate "yyyy-MM-dd HH:mm:ss"
        /// </summary>
        public static string TimeStampToFormateDate(long timeStamp, string dateFormate)
        {
            DateTime dateTime = GetDateTime(timeStamp);
            return dateTime.ToString(dateFormate);
        }

        /// <summary>
        ///   时间戳转换为本地时间
        /// </summary>
        public static DateTime GetDateTime(long timeStamp)
        {
            DateTime dateTimeStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            // timeStamp is read as seconds, at 10,000,000 ticks of 100 ns per second, so 86400
            // gives one day after the local epoch; the multiplication wraps above about 922
            // billion.
            long lTime = timeStamp * 10000000L;
            TimeSpan toNow = new TimeSpan(lTime);
            return dateTimeStart.Add(toNow);
        }
    }
}
