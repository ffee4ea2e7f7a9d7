namespace FenvaDex.Union
{
    /// <summary>
    /// Lazily created single instance of a plain class.
    /// </summary>
    public class Singeton<T> where T : class, new()
    {
        private static T _instance;

        public static T Instance
        {
            get { return _instance ?? (_instance = new T()); }
        }
    }
}
