/*
 * Drives SDK screen recording from button ids and shares the finished recording to Douyin. Start,
 * pause, resume and stop each send an LGScreenRecordDTO with a fresh ScreenRecordCallback. A
 * successful result stores the recorded file path on this singleton, and the share button builds a
 * video share DTO from that path. Start clears the stored path, so a share is only possible after
 * a later recording succeeds.
 */
using FenvaDex.Union;
using System.Collections.Generic;
using UnityEngine;

namespace FenvaDex.Union
{
    public class ScreenRecordingFunctionScript : Singeton<ScreenRecordingFunctionScript>, IFunctionDispatcher
    {
        /// <summary>
        /// Set to true by a successful record result and cleared on start.
        /// </summary>
        private bool isRecorderComplete = false;
        /// <summary>
        /// Path of the last successful recording. It is null until a result arrives and is reset on
        /// each start, and RecordVideoQuickShare refuses to share while it is empty.
        /// </summary>
        private string RecordFilePath;

        public void FunctionDispatch(string itemNameId)
        {
            switch (itemNameId)
            {
                case ButtonIdConst.START:
                    isRecorderComplete = false;
                    RecordFilePath = null;
                    ScreenRecord(LGScreenRecordOperate.START);
                    // These toasts appear as soon as the request is sent, not when the SDK
                    // answers.
                    ToastManager.Instance.ShowToast("start");
                    break;
                case ButtonIdConst.PAUSE:
                    ScreenRecord(LGScreenRecordOperate.PAUSE);
                    ToastManager.Instance.ShowToast("pause");
                    break;
                case ButtonIdConst.CONTINUE:
                    ScreenRecord(LGScreenRecordOperate.RESUME);
                    ToastManager.Instance.ShowToast("continue");
                    break;
                case ButtonIdConst.END:
                    ScreenRecord(LGScreenRecordOperate.STOP);
                    ToastManager.Instance.ShowToast("end");
                    break;
                case ButtonIdConst.ON_CLICK_SHARING_OF_DOU_YIN:
                    RecordVideoQuickShare();
                    break;
            }
        }

        /// <summary>
        /// Returns the class name of the given Android activity via its ComponentName.
        /// </summary>
        private string GetActivityClassPath(AndroidJavaObject activityObj)
        {
            var componentName = activityObj.Call<AndroidJavaObject>("getComponentName");
            string activityClassPath = componentName.Call<string>("getClassName");
            return activityClassPath;
        }

        /// <summary>
        /// Micro-app card for the recorded-video share; the app id is repeated inside the sslocal
        /// URL, so keep both in step.
        /// </summary>
        private LGDouyinShareDTO.DyMicroAPPInfo BuildDyMicroAPPInfo()
        {
            LGDouyinShareDTO.DyMicroAPPInfo microAPPInfo = new LGDouyinShareDTO.DyMicroAPPInfo();
            microAPPInfo.SetAppTitle("示例商城小程序标题");
            microAPPInfo.SetDescription("示例商城小程序描述");
            microAPPInfo.SetAppId("YOUR_MICRO_APP_ID");
            microAPPInfo.SetAppUrl("sslocal://microapp?app_id=YOUR_MICRO_APP_ID");
            return microAPPInfo;
        }

        /// <summary>
        /// Receives results for every record operation; the script reference lets OnSuc write the
        /// path back to this instance.
        /// </summary>
        class ScreenRecordCallback : ILGScreenRecordCallback
        {
            private ScreenRecordingFunctionScript screenRecordingFunctionScript;
            private LightGameSDK lGSDK;

            public ScreenRecordCallback(ScreenRecordingFunctionScript screenRecordingFunctionScript, LightGameSDK lGSDK)
            {
                this.screenRecordingFunctionScript = screenRecordingFunctionScript;
                this.lGSDK = lGSDK;
            }

            public void OnFail(LGScreenRecordResult recordResult)
            {
                string showMsg = "example screen record OnFail : "
                                 + recordResult.Errno + ",errMsg:" + recordResult.ErrMsg;
                Debug.Log(showMsg);
                ToastManager.Instance.ShowToast(showMsg);
            }

            /// <summary>
            /// Any operation that reports success stores recordResult.RecordFilePath, so the stored
            /// path is whatever the latest successful result carried.
            /// </summary>
            public void OnSuc(LGScreenRecordResult recordResult)
            {
                string showMsg = "example screen record OnSuc RecordFilePath:"
                                 + recordResult.RecordFilePath + "- errorNo = "
                                 + recordResult.Errno + ",errMsg:" + recordResult.ErrMsg;
                Debug.Log(showMsg);
                ToastManager.Instance.ShowToast(showMsg);
                screenRecordingFunctionScript.isRecorderComplete = true;
                screenRecordingFunctionScript.RecordFilePath = recordResult.RecordFilePath;
            }

            public void OnEditingProgress(int progress)
            {
            }

            public void AutoStopRecod(LGScreenRecordResult recordResult)
            {
            }
        }


        /// <summary>
        /// Each call builds a new DTO and callback, so nothing links one operation to the next
        /// except the fields written by OnSuc.
        /// </summary>
        private void ScreenRecord(LGScreenRecordOperate operate)
        {
            LGScreenRecordDTO recordDto = new LGScreenRecordDTO();
            recordDto.Operate = operate;
            LightGameSdkHelper.LightGameSDK.ScreenRecordOperate(
                recordDto, new ScreenRecordCallback(this, null));
        }

        /// <summary>
        /// Callback for the quick share. It handles the preview check result, share start, error,
        /// success with errno and StayInDouYin, and album-saved paths, and each handler logs and
        /// toasts.
        /// </summary>
        class RecordQuickShareCallback : ILGQuickDouyinShareCallback
        {
            public void OnPreviewReusult(bool result, int code, string msg)
            {
                Debug.Log("example record video preview check..result = " + result + " code= " + code + " msg= " + msg);
                ToastManager.Instance.ShowToast("record video share err result = " + result + "code=" + code + " msg=" + msg);
            }

            public void OnStartShare()
            {
                string preview_check_result = "record video start share..";
                Debug.Log(preview_check_result);
                ToastManager.Instance.ShowToast(preview_check_result);
            }

            public void OnError(int code, string msg)
            {
                string preview_check_result = "example record video share fail: code = " + code + ": msg = " + msg;
                Debug.Log(preview_check_result);
                ToastManager.Instance.ShowToast(preview_check_result);
            }

            public void OnSuc(LGDouYinShareResult shareResult)
            {
                string showMsg = "DouYinShare OnSuc StayInDouYin:" + shareResult.Errno +
                                 ",errMsg:" + shareResult.ErrMsg + ",StayInDouYin:" + shareResult.StayInDouYin;
                Debug.Log(showMsg);
                ToastManager.Instance.ShowToast(showMsg);
            }

            public void OnSaveAlbum(List<string> filePathList)
            {
                string preview_check_result = "DouYinShare OnSaveAlbum";
                Debug.Log(preview_check_result);
                ToastManager.Instance.ShowToast(preview_check_result);
                foreach (string item in filePathList)
                {
                    Debug.Log("example DouYinShare OnSaveAlbum item:" + item);
                }
            }
        }

        /// <summary>
        /// Logs and toasts when the share video preview is about to show or close.
        /// </summary>
        class DouyinShareVideoPreviewCallback : ILGDouyinShareVideoPreviewCallback
        {
            public void OnPreviewWillShow()
            {
                string preview_check_result = "example video preview will show..";
                Debug.Log(preview_check_result);
                ToastManager.Instance.ShowToast(preview_check_result);
            }

            public void OnPreviewWillClose()
            {
                string preview_check_result = "example video preview will close..";
                Debug.Log(preview_check_result);
                ToastManager.Instance.ShowToast(preview_check_result);
            }
        }

        /// <summary>
        /// Builds a VIDEO share DTO with the micro-app info, then returns with a toast if no
        /// recording path is stored or the SDK base directory is empty. Otherwise it adds the
        /// recorded file and the current activity class name and starts the quick share.
        /// </summary>
        private void RecordVideoQuickShare()
        {
            LGDouyinShareDTO shareDto = new LGDouyinShareDTO();
            shareDto.SetShareType(LGDouyinShareDTO.Type.VIDEO);
            shareDto.SetDyMicroAPPInfo(BuildDyMicroAPPInfo());

            if (string.IsNullOrEmpty(RecordFilePath))
            {
                ToastManager.Instance.ShowToast("请先录制视频");
                return;
            }

            // baseDir only gates the share and is logged; the file added below is the recording's
            // own path, not one inside baseDir.
            string baseDir = LGDouyinShareDTO.GetBaseDir();
            if (string.IsNullOrEmpty(baseDir))
            {
                ToastManager.Instance.ShowToast("sd card is not ready");
                return;
            }

            Log.D("baseDir = " + baseDir);
            shareDto.AddFilePath(RecordFilePath);
            shareDto.SetBackClass(GetActivityClassPath(LightGameSDK.GetActivity()));

            // Two callback objects are passed: one for share progress and results, then one for
            // preview show and close.
            LightGameSdkHelper.LightGameSDK.RecordQuickShare(shareDto, new RecordQuickShareCallback(), new DouyinShareVideoPreviewCallback());
        }
    }
}
