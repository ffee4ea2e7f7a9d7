using UnityEngine;

namespace FenvaDex.Union
{
    /// <summary>
    /// Tagged log lines of the SDK demo.
    /// </summary>
    public static class Log
    {
        const string Tag = "[LGDemo] ";

        public static void D(string msg)
        {
            Debug.Log(Tag + msg);
        }

        public static void E(string msg)
        {
            Debug.LogError(Tag + msg);
        }
    }
}
