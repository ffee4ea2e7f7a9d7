/*
 * Queries the device's real-name verification state through the SDK when the GET_DID button is
 * pressed, and reports the outcome in a log line and a toast.
 */
using FenvaDex.Union;
using UnityEngine;

namespace FenvaDex.Union
{
    public class GetDeviceIDFunctionScript : Singeton<GetDeviceIDFunctionScript>, IFunctionDispatcher
    {
        public void FunctionDispatch(string itemNameId)
        {
            if (itemNameId == ButtonIdConst.GET_DID)
            {
                LightGameSdkHelper.LightGameSDK.GetDeviceRealNameVerifiedInfo(new DeviceRealNameVerifiedInfoCallback());
            }
        }
        class DeviceRealNameVerifiedInfoCallback : ILGDeviceRealNameVerifiedInfoCallback
        {
            public void OnFail(LGSDKBaseResult result)
            {
                // The braces are literal characters in the message; the string is concatenated,
                // not formatted.
                string showMsg = "RealNameVerified OnFail:{"
                        + result.Errno + "} | errMsg:{" + result.ErrMsg + "}";
                Debug.Log(showMsg);
                ToastManager.Instance.ShowToast(showMsg);
            }

            /// <summary>
            /// Success carries two flags: whether the device is real-name verified and whether the
            /// user is an adult.
            /// </summary>
            public void OnSuc(bool isRealNameVerified, bool isAdult)
            {
                string showMsg = "get device Verified success isRealNameVerified:{"
                        + isRealNameVerified + "} | isAdult:{" + isAdult + "}";
                Debug.Log(showMsg);
                ToastManager.Instance.ShowToast(showMsg);
            }
        }
    }
}
