// Stand-in for Firebase Analytics (Unity SDK): events and the user id go nowhere.
namespace Firebase.Analytics
{
    public class Parameter
    {
        public readonly string Name;
        public readonly object Value;
        public Parameter(string parameterName, string parameterValue) { Name = parameterName; Value = parameterValue; }
        public Parameter(string parameterName, double parameterValue) { Name = parameterName; Value = parameterValue; }
    }

    public static class FirebaseAnalytics
    {
        public static string UserId { get; private set; }

        /// <summary>
        /// Drops every event, unlike Firebase, which records and uploads it.
        /// </summary>
        public static void LogEvent(string name, params Parameter[] parameters) { }

        public static void SetUserId(string userId) { UserId = userId; }
    }
}
