// Stand-in for AppsFlyer (attribution SDK, old Unity API): events and the user id go nowhere.
using System.Collections.Generic;

public static class AppsFlyer
{
    public static string CustomerUserId { get; private set; }

    public static void trackRichEvent(string eventName, Dictionary<string, string> eventValues) { }

    public static void setCustomerUserID(string id) { CustomerUserId = id; }
}
