/*
 * Holds one process-wide debug flag, false until some caller sets IsDebug.
 */
namespace FenvaDex.Union
{
    /// <summary>
    /// 用于管理一些全局数据
    /// </summary>
    public static class GlobalUtil
    {
        static GlobalUtil()
        {

        }

        private static bool isDebug = false;
        public static bool IsDebug
        {
            get => isDebug;
            set => isDebug = value;
        }
    }
}
