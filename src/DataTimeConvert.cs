using System;

public static class DataTimeConvert
{
    /// <summary>
    /// Seconds (with fraction) from the Unix epoch to a UTC time.
    /// </summary>
    public static double greenwichTimestamp(DateTime time)
    {
        return (time - DTC.UnixDateTime).TotalSeconds;
    }

    /// <summary>
    /// Whole seconds from baseTime (the Unix epoch when left out) to time.
    /// </summary>
    public static int greenwichTimestampInt(DateTime time, DateTime? baseTime = null)
    {
        return (int)(time - (baseTime ?? DTC.UnixDateTime)).TotalSeconds;
    }
}
