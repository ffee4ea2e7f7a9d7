/*
 * Redeems the code held in Input_redeem_code in two steps: an inquiry and, on inquiry success, a
 * confirmation. Both steps report through static delegates on AbsRedemptonService, assigned just
 * before each SDK request and replacing any earlier handlers.
 */
using FenvaDex.Union;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace FenvaDex.Union
{
    public class RedeemCodeSystemFunctionScript : Singeton<RedeemCodeSystemFunctionScript>, IFunctionDispatcher
    {
        public string Input_redeem_code { get; set; }

        public void FunctionDispatch(string itemNameId)
        {
            if (itemNameId == ButtonIdConst.REDEEM)
            {
                Redeem();
            }
        }
        private void Redeem()
        {
            string redeemCode = Input_redeem_code;
            AbsRedemptonService.Redemption_Inquire_OnSuc = (json) =>
            {
                string showMsg = "OnRedemptionInquireSuc-- 兑换码详情json : " + json;
                Debug.Log(showMsg);
                ToastManager.Instance.ShowToast(showMsg);
                // Confirmation starts only from the inquiry success handler; an inquiry error ends
                // the flow.
                confirmCode();
            };

            AbsRedemptonService.Redemption_Inquire_OnError = (code, message) =>
            {
                string showMsg = "OnRedemptionInquireError-- code : " + code + "--message : " + message;
                Debug.Log(showMsg);
                ToastManager.Instance.ShowToast(showMsg);
            };

            Debug.Log("Redeem 被调用code:" + redeemCode);
            // A null or empty code is passed to the SDK unchecked.
            LightGameSdkHelper.LightGameSDK.GetRedemptonService().InquireRedeemCode(redeemCode);
        }

        private void confirmCode()
        {
            // The code is read again from the property, so a change to Input_redeem_code between
            // inquiry and confirmation confirms the new value.
            string redeemCode = Input_redeem_code;

            AbsRedemptonService.Redemption_Confirm_OnSuc = (result) =>
            {
                string showMsg = "OnRedemptionConfirmSuc-- result : " + result;
                Debug.Log(showMsg);
                ToastManager.Instance.ShowToast(showMsg);
            };

            AbsRedemptonService.Redemption_Confirm_OnError = (code, message) =>
            {
                string showMsg = "OnRedemptionConfirmError-- code : " + code + "--message : " + message;
                Debug.Log(showMsg);
                ToastManager.Instance.ShowToast(showMsg);
            };
            LightGameSdkHelper.LightGameSDK.GetRedemptonService().ConfirmRedeemCode(redeemCode);
        }
    }
}
