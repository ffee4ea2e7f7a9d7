/*
 * Maps settings button ids to single SDK calls: turning personalized ad blocking on or off,
 * forcing a crash, showing the SDK version and asking for IDFA permission, whose answer arrives on
 * a nested callback.
 */
using FenvaDex.Union;
using UnityEngine;

namespace FenvaDex.Union
{
    public class GameSettingsFunctionScript : Singeton<GameSettingsFunctionScript>
    {
        public void FunctionDispatch(string itemNameId)
        {
            switch (itemNameId)
            {
                case ButtonIdConst.BLOCK_PERSONALIZED_ADS:
                    // Each toast is shown right after the call and states the requested setting,
                    // not a confirmation from the SDK.
                    LightGameSdkHelper.LightGameSDK.BlockPersonalizedAds(true);
                    ToastManager.Instance.ShowToast("屏蔽个性化广告推荐");
                    break;
                case ButtonIdConst.UNBLOCK_PERSONALIZED_ADS:
                    LightGameSdkHelper.LightGameSDK.BlockPersonalizedAds(false);
                    ToastManager.Instance.ShowToast("不屏蔽个性化广告推荐");
                        break;
               case ButtonIdConst.TRIGGER_CRASH:
                    LightGameSdkHelper.LightGameSDK.TriggerCrash();
                    break;
               case ButtonIdConst.SDK_VERSION:
                    LightGameSdkHelper.LightGameSDK.ShowSdkVersion();
                    break;
               case ButtonIdConst.REQUIRE_IDFA:
                    // The callback receives this script, held in its gameFunctionScript field.
                    LightGameSdkHelper.LightGameSDK.RequireIDFA(new LGIDFARequireCallback(this));
                    break;
            }
        }

       class LGIDFARequireCallback : ILGIDFARequireCallback
        {
            private GameSettingsFunctionScript gameFunctionScript;

            public LGIDFARequireCallback(GameSettingsFunctionScript gameFunctionScript)
            {
                this.gameFunctionScript = gameFunctionScript;
            }

            /// <summary>
            /// Turns the authorization flag into one of two fixed toast messages, starting from the
            /// not-authorized text.
            /// </summary>
            public void OnResult(bool hasAuthorized)
            {
                string showMsg = "没有权限";
                if (hasAuthorized)
                {
                    showMsg = "有权限";
                }
                ToastManager.Instance.ShowToast(showMsg);
            }
        }
    
    }
}
