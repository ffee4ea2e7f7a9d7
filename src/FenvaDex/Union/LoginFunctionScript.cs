/*
 * Maps login menu ids to SDK account calls: normal login, account switch, visitor binding, a
 * visitor check shown in a toast, and token clearing. A separate static sample starts polling the
 * customer-service unread message count.
 */
using LightGameSdkHelper;
using UnityEngine;

namespace FenvaDex.Union
{
    public class LoginFunctionScript : Singeton<LoginFunctionScript>, IFunctionDispatcher
    {
        public void FunctionDispatch(string itemNameId)
        {
            switch (itemNameId)
            {
                case "login":
                    LightGameSDK.NormalLogin();
                    break;
                case "switch_account":
                    LightGameSDK.SwitchAccount();
                    break;
                case "guest_account_binding":
                    LightGameSDK.VisitorBindAccount();
                    break;
                // The only case that gets a value back straight away; the result is logged and
                // toasted.
                case "check_if_visitors":
                    bool isVisitor = LightGameSDK.IsVisitor();
                    Debug.Log("isVisitor:" + isVisitor);
                    ToastManager.Instance.ShowToast("isVisitor : " + isVisitor);
                    break;
                case "clear_account_token":
                    // The toast comes before ClearToken is called.
                    ToastManager.Instance.ShowToast("clear token");
                    LightGameSDK.ClearToken();
                    break;
            }
            
        }

        /// <summary>
        /// Sets the 180-second polling interval before starting the poll, then passes a callback
        /// that only logs the count or the failure code and message.
        /// </summary>
        public static void pollingCustomerSystemRedNumberSample()
        {
            LightGameSDK.GetCustomerSystemService().SetPollingUnreadMessageIntervalSecond(180);
            LightGameSDK.GetCustomerSystemService().StartPollingUnreadMessageCount(new FindUnReadMessageCountCallback());
        }

        class FindUnReadMessageCountCallback : IFindUnReadMessageCountCallback
        {
            public void OnUnreadMessageResult(int unReadMessageCount)
            {
                Debug.Log("polling unReadMessageCount success: " + unReadMessageCount);
            }
            public void OnFail(int code, string msg)
            {
                Debug.Log("polling unReadMessageCount fail code=" + code + ",msg=" + msg);
            }
        }

    }



}
