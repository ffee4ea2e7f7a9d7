using UnityEngine;

namespace FenvaDex.Union
{
    /// <summary>
    /// Base for UI panels, each of which must implement a refresh and a release of its resources.
    /// </summary>
    public abstract class BaseUi : MonoBehaviour
    {
        /// <summary>
        /// ui进行必要的刷新
        /// </summary>
        public abstract void OnRefreshUi();

        /// <summary>
        /// 释放资源
        /// </summary>
        public abstract void OnRelease();
    }
}
