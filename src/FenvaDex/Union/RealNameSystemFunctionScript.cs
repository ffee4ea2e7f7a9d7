/*
 * Routes two real-name menu ids to the SDK: one starts verification, and the other asks for the
 * device's stored verification state. Each call gets a new nested callback. Both callbacks log and
 * toast a failure as the result's Errno and ErrMsg, and a success as the flags it reports.
 */
using LightGameSdkHelper;
using UnityEngine;

namespace FenvaDex.Union
{
    public class RealNameSystemFunctionScript : Singeton<RealNameSystemFunctionScript>, IFunctionDispatcher
    {

        public void FunctionDispatch(string itemNameId)
        {
            switch (itemNameId)
            {
                case "real_name_authentication":
                    // On success this callback receives only whether the user is an adult.
                    LightGameSDK.RealNameVerified(new RealNameSystemFunctionScript.RealNameVerifiedCallback());
                    break;
                case "check_if_the_real_name_authentication":
                    // On success this callback receives both whether the device is verified and
                    // whether the user is an adult.
                    LightGameSDK.GetDeviceRealNameVerifiedInfo(new RealNameSystemFunctionScript.DeviceRealNameVerifiedInfoCallback());
                    break;              

            }
            
        }

        /**
         * 实名 认证，回调方法
         */
        class RealNameVerifiedCallback : ILGRealNameVerifiedCallback
        {
            /// <summary>
            /// Reads Errno and ErrMsg from the result to build the message.
            /// </summary>
            public void OnFail(LGSDKBaseResult result)
            {
                string errMsg = "RealNameVerified OnFail:" + result.Errno + ",errMsg:" + result.ErrMsg;
                Debug.Log(errMsg);
                ToastManager.Instance.ShowToast(errMsg);
            }

            public void OnSuc(bool isAdult)
            {
                string tip = "RealNameVerified onSuc isAdult:" + isAdult;               
                Debug.Log(tip);
                ToastManager.Instance.ShowToast(tip);
            }
        }

        /**
         * 实名认证，获取设备状态回调方法
         */
        class DeviceRealNameVerifiedInfoCallback : ILGDeviceRealNameVerifiedInfoCallback
        {
            /// <summary>
            /// Same failure handling as RealNameVerifiedCallback, with its own message prefix.
            /// </summary>
            public void OnFail(LGSDKBaseResult result)
            {
                string errMsg = "get device Verified info OnFail:" + result.Errno + ",errMsg:" + result.ErrMsg;
                Debug.Log(errMsg);
                ToastManager.Instance.ShowToast(errMsg);
            }

            public void OnSuc(bool isRealNameVerified, bool isAdult)
            {
                string tip = "get device Verified onSuc isRealNameVerified:" + isRealNameVerified + "---isAdult:" + isAdult;
                Debug.Log(tip);
                ToastManager.Instance.ShowToast(tip);
            }
        }

    }
}
