/*
 * Reports whether the running player is Android or iOS by comparing Application.platform; in the
 * Unity Editor both checks return false.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

namespace FenvaDex.Union
{
    /// <summary>
    /// 判断当前平台的工具
    /// </summary>
    public static class PlatformUtil
    {
        public static bool IsAndroid()
        {
            return Application.platform == RuntimePlatform.Android;
        }

        public static bool IsIos()
        {
            return Application.platform == RuntimePlatform.IPhonePlayer;
        }
    }
}
