/*
 * Lenient conversions from boxed values, such as those JSON parsing produces, to dictionaries,
 * ints, doubles, floats, bools and strings. Each returns the caller's default when the value is
 * null or cannot be converted, rather than throwing. Parsing uses the invariant culture, so "1.5"
 * reads the same under every device locale. The MP helpers format numbers for display.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// Conversions of values read from JSON (long, double, bool, string, dictionaries, lists).
/// </summary>
public static class ObjectConvert
{
    public static Dictionary<string, object> toDictionary(this object obj, Dictionary<string, object> defaultValue = null)
    {
        // Only an actual Dictionary<string, object> passes; any other type gives the default.
        return obj as Dictionary<string, object> ?? defaultValue;
    }

    public static int toInt(this object obj, int defaultValue = 0)
    {
        switch (obj)
        {
            case null:
                return defaultValue;
            case int i:
                return i;
            case bool b:
                return b ? 1 : 0;
            // An enum gives its underlying number.
            case Enum e:
                return Convert.ToInt32(e, CultureInfo.InvariantCulture);
            case string s:
                int parsed;
                // The text is tried as an integer first, then as a decimal truncated toward zero:
                // "7.9" gives 7, "-7.9" gives -7, and "abc" gives the default.
                if (int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out parsed))
                {
                    return parsed;
                }
                double d;
                return double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? (int)d : defaultValue;
            case IConvertible c:
                try
                {
                    return (int)c.ToDouble(CultureInfo.InvariantCulture);
                }
                catch (Exception)
                {
                    return defaultValue;
                }
            default:
                return defaultValue;
        }
    }

    public static double toDouble(this object obj, double defaultValue = 0)
    {
        switch (obj)
        {
            case null:
                return defaultValue;
            case bool b:
                return b ? 1 : 0;
            case string s:
                double d;
                return double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : defaultValue;
            case IConvertible c:
                try
                {
                    return c.ToDouble(CultureInfo.InvariantCulture);
                }
                catch (Exception)
                {
                    return defaultValue;
                }
            default:
                return defaultValue;
        }
    }

    public static float toFloat(this object obj, float defaultValue = 0f)
    {
        return obj == null ? defaultValue : (float)toDouble(obj, defaultValue);
    }

    public static bool toBool(this object obj, bool defaultValue = false)
    {
        switch (obj)
        {
            case null:
                return defaultValue;
            case bool b:
                return b;
            case string s:
                bool parsed;
                if (bool.TryParse(s, out parsed))
                {
                    return parsed;
                }
                // Text other than "true" or "false" (any case) is read as a number: "0" gives
                // false, "2" gives true, and non-numeric text keeps the default.
                return toDouble(s, defaultValue ? 1 : 0) != 0;
            default:
                // Numbers are true when nonzero; the default is passed in as 1 or 0, so a value
                // that cannot be converted keeps it.
                return toDouble(obj, defaultValue ? 1 : 0) != 0;
        }
    }

    public static string toString(this object obj, string defaultValue = null)
    {
        if (obj == null)
        {
            return defaultValue;
        }
        // With the invariant culture, 1.5 always becomes "1.5", never "1,5".
        return Convert.ToString(obj, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Null, an empty string, or an engine object that was destroyed.
    /// </summary>
    public static bool isNull(this object obj)
    {
        if (obj == null)
        {
            return true;
        }
        if (obj is string s)
        {
            return s.Length == 0;
        }
        if (obj is UnityEngine.Object u)
        {
            // Unity's overloaded == makes a destroyed object compare equal to null, even while the
            // C# reference still exists.
            return u == null;
        }
        return false;
    }

    /// <summary>
    /// A count for display: whole numbers without decimals, at most two decimals, and "max+"
    /// above max.
    /// </summary>
    public static string toMPString(this double value, double max = double.MaxValue)
    {
        if (value > max)
        {
            // Above max, the max is shown with a plus: 1234 with max 999 gives "999+".
            return toMPLString(max) + "+";
        }
        return toMPLString(value);
    }

    public static string toMPString(this int value, double max = double.MaxValue)
    {
        return toMPString((double)value, max);
    }

    public static string toMPLString(double value)
    {
        // "0.##" drops trailing zeros: 3.0 gives "3", 1.5 gives "1.5", and 3.14159 gives "3.14".
        return value.ToString("0.##", CultureInfo.InvariantCulture);
    }
}
