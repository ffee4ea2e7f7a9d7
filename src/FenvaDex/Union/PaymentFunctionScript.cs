/*
 * Handles payment menu ids. One builds a signed payment string and starts a payment; the other
 * asks whether an amount can be paid. Both read the amount from Total_amount, which is set from
 * outside as text. Results come back through nested callbacks that log and toast codes and
 * messages, with separate methods for iOS.
 */
using LightGameSdkHelper;
using UnityEngine;

namespace FenvaDex.Union
{
    public class PaymentFunctionScript : Singeton<PaymentFunctionScript>, IFunctionDispatcher
    {

        /// <summary>
        /// Amount text. GoPay passes it to BuildSign unchanged, while QueryPaySupport parses it and
        /// stops unless the value is above 0.
        /// </summary>
        public string Total_amount { set; get; }

        public void FunctionDispatch(string itemNameId)
        {
            switch (itemNameId)
            {
                case "payment":
                    GoPay();
                    break;
                case "check_if_payment_is_supported":
                    QueryPaySupport();
                    break;
            }
        }

        private void GoPay()
        {
            // The same timestamp string goes into the order number and, parsed to long, becomes
            // the trade time; if it does not parse, the trade time is 0.
            string timeStamp = TimeUtil.GetTimeStamp();
            
            string orderNo = "订单号abc" + timeStamp;
            Debug.Log("order_no---" + orderNo);
            string subject = "老哥牌羊腿子";
            string openId = LiteDataUtil.GetOpenId();
            ToastManager.Instance.ShowToast("openID ==" + openId);
            Log.D("Open Id  = " + openId);
            Debug.Log("支付金额大小为---" + Total_amount);
            string totalAmount = Total_amount; //用户实际支付的总金额,单位 分，只能为整数
            string notifyUrl = "https://tt.test";//支付结果的异步地址,获取服务端支付结果
            string outItemId = "product_01";
            string extra = "";
            long.TryParse(timeStamp, out long timeS);
            Debug.Log("trade_time---" + timeS);
            int limitTimeExpress = 600;
            string unlimitPayWay = "";

            string payKey = "sdk_demo_pay_key";
            string signType = "MD5";

            // BuildSign receives every order field plus the sign type and key, and returns the
            // string that Pay takes.
            string payStr = LightGameSDK.BuildSign(
openId,
orderNo,
subject,
totalAmount,
notifyUrl,
outItemId,
extra,
timeS,
limitTimeExpress,
unlimitPayWay,
signType,
payKey);
            LightGameSdkHelper.LightGameSDK.Pay(
                payStr, new PaymentFunctionScript.LGPayCallback());
        }

        private void QueryPaySupport()
        {
            Debug.Log("查询支付金额大小为---" + Total_amount);
            string totalAmount = Total_amount;
            long totalLongValue = 0;
            // Null, empty or non-integer text leaves 0 and is rejected below. For example, "100"
            // passes as 100, while "-5" or "1.5" stop with a toast.
            long.TryParse(totalAmount, out totalLongValue);
            if (totalLongValue <= 0)
            {
                ToastManager.Instance.ShowToast("订单金额 必须大于0");
                return;
            }
            LightGameSDK.QueryPaySupport(totalLongValue, new LGPaySupportCallback());
        }

        /// <summary>
        /// OnResponse toasts the code and message. iOSIsCanPayResult toasts "canPay 1" when
        /// info.IsCanPay is true, and otherwise the error code and message.
        /// </summary>
        class LGPaySupportCallback : ILGPaySupportCallback
        {
            public void OnResponse(int error_code, string error_msg)
            {
                Debug.Log("example query  queryResult:" + error_code + ",errMsg:" + error_msg);
                ToastManager.Instance.ShowToast("code = " + error_code + " error=" + error_msg);
            }

            public void iOSIsCanPayResult(LightIsCanPayResultInfo info)
            {
                Debug.Log("demo IsCanPayResult");
                ToastManager.Instance.ShowToast(info.IsCanPay ? "canPay 1" : "Pay-code-" +info.ErrorCode +"-message-" + info.ErrorMessage);
            }
        }

        /// <summary>
        /// OnPayResult reports the result with a code and message. On iOS, failure before payment
        /// and the final result arrive in two separate methods, and both toast the error code and
        /// message.
        /// </summary>
        class LGPayCallback : ILGPayCallback
        {
            public void OnPayResult(int code, string msg)
            {
                Debug.Log("example pay  onPayResult:" + code + ",errMsg:" + msg);
                ToastManager.Instance.ShowToast("code = " + code + " error=" + msg);
            }

            public void iOSBeforePayFail(LightBeforePayInfo info)
            {
                Debug.Log("demo BeforePayFail");
                ToastManager.Instance.ShowToast("Pay-code-" + info.ErrorCode + "-message-" + info.ErrorMessage);
            }

            public void iOSPayResult(LightResultInfo info)
            {
                Debug.Log("demo PayResult");
                ToastManager.Instance.ShowToast("Pay-code-" + info.ErrorCode + "-message-" + info.ErrorMessage);
            }
        }
    }
}
