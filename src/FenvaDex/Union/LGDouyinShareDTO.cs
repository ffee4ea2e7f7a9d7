/*
 * Builds a Java share DTO: the constructor sets its activity, and the other methods set the path
 * list, content type, return class and mini-app info. Internal callers read the Java object back
 * through GetDouyinDTO. DyMicroAPPInfo wraps a separate Java object that is configured by Java
 * method calls. SetDyMicroAPPInfo stores that object on the share DTO.
 */
using UnityEngine;

namespace FenvaDex.Union
{
    /**
     * 抖音平台视频分享
     */
    public sealed class LGDouyinShareDTO
    {
        /// <summary>
        /// Java DTO that every setter writes to.
        /// </summary>
        private AndroidJavaObject shareDTO;

        public LGDouyinShareDTO()
        {
            shareDTO = new AndroidJavaObject("com.ss.union.sdk.videoshare.dto.LGDouYinShareDTO");
            if (shareDTO != null)
            {
                shareDTO.Set<AndroidJavaObject>("activity", LightGameSDK.GetActivity());
            }

        }

        //获取ppp私有目录
        public static string GetBaseDir()
        {
            // Creates an instance only in order to call the static Java getShareFilePath, and
            // returns its string unchanged.
            return new AndroidJavaObject("com.ss.union.sdk.videoshare.dto.LGDouYinShareDTO").CallStatic<string>(
                "getShareFilePath");
        }

        //配置相关
        public void AddFilePath(string filePath)
        {
            if (shareDTO == null)
            {
                return;
            }
            // Reads the Java pathList, appends the path through its add method and assigns the
            // list back. The Java DTO must already hold a non-null list.
            AndroidJavaObject pathList = shareDTO.Get<AndroidJavaObject>("pathList");
            pathList.Call<bool>("add", filePath);
            shareDTO.Set<AndroidJavaObject>("pathList", pathList);
        }
        ///<la>设置分享内容类型</la>
        public void SetShareType(Type type)
        {
            if (shareDTO == null)
            {
                return;
            }
            AndroidJavaClass shareType =
                new AndroidJavaClass("com.ss.union.sdk.videoshare.dto.LGDouYinShareDTO$Type");
            // Looks up the Java enum constant by the C# member name, so the C# and Java names must
            // match; for example, Type.PICTURE interpolates to "PICTURE". VIDEO is the default,
            // and only PICTURE replaces it, so any other cast value shares as video.
            AndroidJavaObject value = shareType.GetStatic<AndroidJavaObject>($"{Type.VIDEO}");
            if (type == Type.PICTURE)
                value = shareType.GetStatic<AndroidJavaObject>($"{Type.PICTURE}");
            shareDTO.Set<AndroidJavaObject>("type", value);
        }
        ///<la>若当前目标app为宿主（调用startActivity的app），该参数无效，当前目标app如果并非宿主则该参数表示第三方分享完成后回到宿主中的具体activity，若未指定backClass,程序默认退回到主activity</la>
        public void SetBackClass(string backClassPath)
        {
            shareDTO.Set<string>("backClassName", backClassPath);
        }
        ///<la>传入抖音小程序信息，仅支持分享到抖音主应用，即douyin.apk</la>
        ///<en>Pass in TikTok microApp info, only support share to TikTok main APP: douyin.apk</en>
        public void SetDyMicroAPPInfo(DyMicroAPPInfo dyMicroAPPInfo)
        {
            // Stores the wrapped Java object. A null dyMicroAPPInfo argument throws
            // NullReferenceException here.
            shareDTO.Set("dyMicroAppInfo", dyMicroAPPInfo.GetAndroidJavaObject());
        }
        internal AndroidJavaObject GetDouyinDTO()
        {
            return shareDTO;
        }

        public enum Type
        {
            PICTURE = 0,
            VIDEO = 1
        }

        /// <summary>
        /// Wraps a Java mini-app info object. Unlike the share DTO, it is filled by calling Java
        /// setter methods rather than by writing fields.
        /// </summary>
        public class DyMicroAPPInfo
        {
            private AndroidJavaObject dyMicroAPPInfo;

            public DyMicroAPPInfo()
            {
                dyMicroAPPInfo = new AndroidJavaObject("com.fenvadex.sdk.open.aweme.base.TikTokMicroAppInfo");
            }
            /**
             * 设置小程序标题
             * @param title
             */
            public void SetAppTitle(string title)
            {
                if (dyMicroAPPInfo == null)
                {
                    return;
                }
                dyMicroAPPInfo.Call("setAppTitle", title);
            }
            /**
             * 设置小程序描述
             * @param description
             */
            public void SetDescription(string description)
            {
                if (dyMicroAPPInfo == null)
                {
                    return;
                }
                dyMicroAPPInfo.Call("setDescription", description);
            }
            //注意：必填：直接添加挂载的是小程序，则设置小程序id；选填：若添加的挂载为“小玩法”则设置小程序id；
            public void SetAppId(string appId)
            {
                if (dyMicroAPPInfo == null)
                {
                    return;
                }
                dyMicroAPPInfo.Call("setAppId", appId);
            }
            //注意：选填：只有挂载为 APP需配置appUrl
            public void SetAppUrl(string appUrl)
            {
                if (dyMicroAPPInfo == null)
                {
                    return;
                }
                dyMicroAPPInfo.Call("setAppUrl", appUrl);
            }
            
            internal AndroidJavaObject GetAndroidJavaObject()
            {
                return dyMicroAPPInfo;
            }
        }
    }
}
