/*
 * Opens the SDK's user feedback and customer service screens from button ids. User feedback
 * reports through static delegates on AbsFeedbackService that are assigned right before the open
 * call. Customer service reports through a callback object.
 */
using FenvaDex.Union;
using UnityEngine;

namespace FenvaDex.Union
{
    public class FeedbackSystemFunctionScript : Singeton<FeedbackSystemFunctionScript>, IFunctionDispatcher
    {
        public void FunctionDispatch(string itemNameId)
        {
            switch (itemNameId)
            {
                case ButtonIdConst.USER_FEEDBACK:
                    OpenUserFeedback();
                    break;
                case ButtonIdConst.CUSTOMER_SYSTEM:
                    OpenCustomerSystem();
                    break;
            }
        }

        private void OpenUserFeedback()
        {
            // Plain assignment replaces whatever handlers were set before, so each open call owns
            // all three delegates; they are set first so they are in place before the service is
            // asked to open.
            AbsFeedbackService.Feedback_Open_Success = () =>
            {
                string showMsg = "反馈系统打开成功";
                Debug.Log(showMsg);
                ToastManager.Instance.ShowToast(showMsg);
            };

            AbsFeedbackService.Feedback_Open_OnError = (code, message) =>
            {
                string showMsg = string.Format("反馈系统打开失败: code={0},msg={1}", code, message);
                Debug.Log(showMsg);
                ToastManager.Instance.ShowToast(showMsg);
            };

            AbsFeedbackService.Feedback_Close = (feedbackSuccess) =>
            {
                // Closing the feedback screen sets the screen orientation back to AutoRotation
                // before reporting whether feedback was sent.
                Screen.orientation = ScreenOrientation.AutoRotation;
                string showMsg = "反馈系统关闭,用户反馈成功: " + feedbackSuccess;
                Debug.Log(showMsg);
                ToastManager.Instance.ShowToast(showMsg);
            };
            LightGameSdkHelper.LightGameSDK.GetFeedbackService().OpenUserFeedback();
        }

        private void OpenCustomerSystem()
        {
            LightGameSdkHelper.LightGameSDK.GetCustomerSystemService().OpenCustomerSystem(new OpenCustomerSystemCallBack());
        }
        class OpenCustomerSystemCallBack : IOpenCustomerSystemCallback
        {
            public void OnSuc()
            {
                // Success is only logged; the failure handler below also shows a toast.
                Debug.Log("openCustomerSystem success");
            }

            public void OnFail(int code, string msg)
            {
                string showMsg = "open onFail: code=" + code + ",msg=" + msg;
                Debug.Log(showMsg);
                ToastManager.Instance.ShowToast(showMsg);
            }
        }
    }
}
