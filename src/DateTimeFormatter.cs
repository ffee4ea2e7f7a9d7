using System.Collections.Generic;

/// <summary>
/// Formats a count of seconds as a countdown in the two largest units, e.g. "1D 3H" or "5M 12S",
/// with the localised unit letters. Formatted strings are cached until Clear or ChangeLanguage.
/// </summary>
public class DateTimeFormatter
{
    private static DateTimeFormatter _default;
    public static DateTimeFormatter Default
    {
        get
        {
            if (_default == null)
            {
                _default = new DateTimeFormatter();
            }
            return _default;
        }
    }

    private readonly Dictionary<int, string> _cache = new Dictionary<int, string>();

    public static void Clear()
    {
        if (_default != null)
        {
            _default._cache.Clear();
        }
    }

    /// <summary>
    /// The unit letters come from LocalizableDataHandler, so strings of the old language are dropped.
    /// </summary>
    public static void ChangeLanguage()
    {
        Clear();
    }

    public string GetFormatString(int seconds)
    {
        string result;
        if (_cache.TryGetValue(seconds, out result))
        {
            return result;
        }
        var l = ConfigHandler<LocalizableDataHandler>.Instance;
        int[] sizes = { 7 * 86400, 86400, 3600, 60, 1 };
        string[] units = { l.TimeUnitW, l.TimeUnitD, l.TimeUnitH, l.TimeUnitM, l.TimeUnitS };
        int rest = seconds < 0 ? 0 : seconds;
        int i = 0;
        while (i < sizes.Length - 1 && rest < sizes[i])
        {
            i++;
        }
        result = (rest / sizes[i]) + units[i];
        if (i < sizes.Length - 1)
        {
            result += " " + (rest % sizes[i] / sizes[i + 1]) + units[i + 1];
        }
        _cache[seconds] = result;
        return result;
    }
}
