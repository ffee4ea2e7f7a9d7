/*
 * Opens the mail page. The email button id fetches mail through the SDK, a successful fetch hands
 * the raw mails JSON to the MailUiManager singleton for display, and a failure shows a toast.
 */
using FenvaDex.Union;
using UnityEngine;

namespace FenvaDex.Union
{
    public class UserReachFuncationScript : Singeton<UserReachFuncationScript>, IFunctionDispatcher
    {
        class MailFetchCallBack : ILGMailFetchCallBack
        {
            public void OnSuc(string mailsJson)
            {
                MonoSingletonBase<MailUiManager>.Instance.ShowMailUi(mailsJson);
            }

            public void OnFail(int code, string msg)
            {
                ToastManager.Instance.ShowToast("MailFetchCallBack OnFail : code = " + code + "--msg  = " + msg);
            }
        }

        private void OpenMailPage()
        {
            LightGameSdkHelper.LightGameSDK.FetchMail(new MailFetchCallBack());
        }
        public void FunctionDispatch(string itemNameId)
        {
            // Only the email id is handled.
            switch (itemNameId)
            {
                case ButtonIdConst.EMAIL_SYSTEM:
                    OpenMailPage();
                    break;
            }
        }
    }
}
