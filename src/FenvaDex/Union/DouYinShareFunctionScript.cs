/*
 * Turns share-menu button ids into Douyin share requests through the LightGameSDK. Picture and
 * video ids go through DyShare. DyShare checks the SDK base directory and fills an
 * LGDouyinShareDTO with fixed file names, the current activity class and micro-app info. It then
 * hands the DTO to DouYinShare. The high-quality id calls HighQualityVideoShare directly, and
 * results come back on the nested callback classes, each of which logs and shows a toast.
 */
using FenvaDex.Union;
using System.Collections.Generic;
using UnityEngine;

namespace FenvaDex.Union
{
    public class DouYinShareFunctionScript : Singeton<DouYinShareFunctionScript>, IFunctionDispatcher
    {
        /// <summary>
        /// Unmatched ids fall through the switch and do nothing.
        /// </summary>
        public void FunctionDispatch(string itemNameId)
        {
            switch (itemNameId)
            {
                case ButtonIdConst.SHARE_PICTURES:
                    DyShare(LGDouyinShareDTO.Type.PICTURE);
                    break;
                case ButtonIdConst.SHARE_VIDEO:
                    DyShare(LGDouyinShareDTO.Type.VIDEO);
                    break;
                case ButtonIdConst.ON_CLICK_QUALITY_VIDEO_SHARING:
                    // This path skips DyShare, so no DTO, base-directory check or file list is
                    // built; the SDK gets only the two callback objects.
                    LightGameSdkHelper.LightGameSDK.HighQualityVideoShare(new HighQualityQuickShareCallback(), new DouyinShareVideoPreviewCallback());
                    break;
            }
        }

        /// <summary>
        /// Receives the start, error and success events of the high-quality video share; each one
        /// logs and toasts its message.
        /// </summary>
        class HighQualityQuickShareCallback : ILGHighQualityDouyinShareCallback
        {
            public void OnStartShare()
            {
                Debug.Log("HighQuality start share..");
                ToastManager.Instance.ShowToast("HighQuality start share..");
            }

            public void OnError(int code, string msg)
            {
                string preview_check_result = "HighQuality video share fail:" + code + ":" + msg;
                Debug.Log(preview_check_result);
                ToastManager.Instance.ShowToast(preview_check_result);
            }

            public void OnSuc()
            {
                Debug.Log("HighQuality video share suc");
                ToastManager.Instance.ShowToast("HighQuality video share suc");
            }
        }

        /// <summary>
        /// Asks the Android activity object for its ComponentName and returns that component's
        /// class name, one JNI round trip per call.
        /// </summary>
        private string GetActivityClassPath(AndroidJavaObject activityObj)
        {
            var componentName = activityObj.Call<AndroidJavaObject>("getComponentName");
            string activityClassPath = componentName.Call<string>("getClassName");
            return activityClassPath;
        }

        /// <summary>
        /// Builds the micro-app card attached to each share. The app id appears twice, once alone
        /// and once inside the sslocal URL, so both strings have to be changed together.
        /// </summary>
        public LGDouyinShareDTO.DyMicroAPPInfo BuildDyMicroAPPInfo()
        {
            LGDouyinShareDTO.DyMicroAPPInfo microAPPInfo = new LGDouyinShareDTO.DyMicroAPPInfo();
            microAPPInfo.SetAppTitle("示例商城小程序标题");
            microAPPInfo.SetDescription("示例商城小程序描述");
            microAPPInfo.SetAppId("YOUR_MICRO_APP_ID");
            microAPPInfo.SetAppUrl("sslocal://microapp?app_id=YOUR_MICRO_APP_ID");
            return microAPPInfo;
        }

        /// <summary>
        /// Shares either one video or three pictures from the SDK base directory. A type other than
        /// VIDEO or PICTURE skips both branches, which leaves the DTO with no share type or files,
        /// yet it is still sent.
        /// </summary>
        void DyShare(LGDouyinShareDTO.Type type)
        {
            // The support check is only written to the log; a false result does not stop the
            // request below.
            bool supDouYinShare = LightGameSdkHelper.LightGameSDK.CheckSupDouYinShare();
            Debug.Log("supDouYinShare:" + supDouYinShare);
            LGDouyinShareDTO shareDto = new LGDouyinShareDTO();
            string baseDir = LGDouyinShareDTO.GetBaseDir();

            // A null or empty base directory aborts with a toast, before any DTO data is set or
            // the SDK is called.
            if (string.IsNullOrEmpty(baseDir))
            {
                ToastManager.Instance.ShowToast("sd card is not ready");
                return;
            }

            if (type == LGDouyinShareDTO.Type.VIDEO)
            {
                // 如果是视频建议添加视频封面,目前视频没有原生接口获取任意帧封面, 需要添加的应用自己获取视频帧数据,不能为黑色,来防止审核问题
                shareDto.SetShareType(LGDouyinShareDTO.Type.VIDEO);
                // Paths are formed by plain concatenation, so no separator is inserted and baseDir
                // must already end with one; the code does not check that the files exist.
                shareDto.AddFilePath(baseDir + "fenvadex.mp4");
            }
            else if (type == LGDouyinShareDTO.Type.PICTURE)
            {
                shareDto.SetShareType(LGDouyinShareDTO.Type.PICTURE);
                shareDto.AddFilePath(baseDir + "byte_dance1.jpg");
                shareDto.AddFilePath(baseDir + "byte_dance2.jpg");
                shareDto.AddFilePath(baseDir + "byte_dance3.jpg");
            }

            // The activity class name and micro-app info are set for both share types, after the
            // type-specific files.
            shareDto.SetBackClass(GetActivityClassPath(LightGameSDK.GetActivity()));
            shareDto.SetDyMicroAPPInfo(BuildDyMicroAPPInfo());
            LightGameSdkHelper.LightGameSDK.DouYinShare(shareDto, new DouYinShareCallback());
        }

        /// <summary>
        /// Callback for DyShare: OnFail and OnSuc report the result's errno and message, and
        /// OnSaveAlbum logs each file path saved to the album on its own line.
        /// </summary>
        class DouYinShareCallback : ILGDouYinShareCallback
        {
            public void OnFail(LGDouYinShareResult shareResult)
            {
                string showMsg = "DouYinShare OnFail:" + shareResult.Errno + ",errMsg:" + shareResult.ErrMsg;
                Debug.Log(showMsg);
                ToastManager.Instance.ShowToast(showMsg);
            }

            public void OnSuc(LGDouYinShareResult shareResult)
            {
                string showMsg = "DouYinShare OnSuc StayInDouYin:" + shareResult.Errno +
                                 ",errmsg:" + shareResult.ErrMsg + ",StayInDouYin:" + shareResult.StayInDouYin;
                Debug.Log(showMsg);
                ToastManager.Instance.ShowToast(showMsg);
            }

            public void OnSaveAlbum(List<string> filePathList)
            {
                Debug.Log("DouYinShare OnSaveAlbum");
                foreach (string item in filePathList)
                {
                    Debug.Log("DouYinShare OnSaveAlbum item:" + item);
                }

                ToastManager.Instance.ShowToast("DouYinShare OnSaveAlbum filePathList : " + filePathList);
            }
        }

        /// <summary>
        /// Preview show and close notices for the high-quality video share; they only log and
        /// toast.
        /// </summary>
        class DouyinShareVideoPreviewCallback : ILGDouyinShareVideoPreviewCallback
        {
            public void OnPreviewWillShow()
            {
                Debug.Log("video preview will show..");
                ToastManager.Instance.ShowToast("video preview will show..");
            }

            public void OnPreviewWillClose()
            {
                Debug.Log("video preview will close..");
                ToastManager.Instance.ShowToast("video preview will close..");
            }
        }
    }
}
