/*
 * A requirement key paired with its count; StringMap pairs each requirement key with a display
 * label string.
 */
using System.Collections.Generic;

public class RequireConfig
{
    public string key;
    public double count;

    public static Dictionary<string, string> StringMap = new Dictionary<string, string>
    {
        { "popularity", "人气"},
        { "beauty",     "颜值"},
        { "act",        "演技"},
        { "dance",      "舞蹈"},
        { "vocal",      "声乐"},
        { "female",     "女艺人"},
        { "male",       "男艺人"},
    };
}
