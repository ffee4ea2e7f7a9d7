using UnityEngine;
using FairyGUI;

namespace CommonUI
{
    /// <summary>
    /// 窗体对象池接口
    /// </summary>
    public interface IObjectPool
    {
        /// <summary>
        /// An object taken from here is meant to go back through ReturnToPool so it can be reused.
        /// </summary>
        GObject GetFromPool(string url);

        /// <summary>
        /// 回收窗体到对象池
        /// </summary>
        void ReturnToPool(GObject obj);
    }
}
