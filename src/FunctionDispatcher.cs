/*
 * Routes a menu item click to the feature script for its group. The first switch picks a singleton
 * by secondListNameId and forwards itemNameId to it, and an unknown group id does nothing. The
 * second switch then checks itemNameId alone, whatever the group, for the background-music start
 * and stop ids.
 */
using FenvaDex.Union;
using LightGameSdkHelper;
using UnityEngine.SceneManagement;
using DG.Tweening;

using System;
using UnityEngine;
using Random = UnityEngine.Random;namespace FenvaDex.Union
{
    /// <summary>
    /// 调度器
    /// </summary>
    public static class FunctionDispatcher
    {
        /// <summary>
        /// Both switches run on every call. For example, ("game_settings",
        /// "Playing_background_music") first forwards the id to GameSettingsFunctionScript and then
        /// also starts the music.
        /// </summary>
        public static void HandleItemClick(string secondListNameId, string itemNameId)
        {
            Debug.Log("itemNameId:" + itemNameId);
            switch (secondListNameId)
            {
                case "login_function":
                    Singeton<LoginFunctionScript>.Instance.FunctionDispatch(itemNameId);
                    break;
                case "payment_function":
                    Singeton<PaymentFunctionScript>.Instance.FunctionDispatch(itemNameId);
                    break;
                case "real_name_system":
                    Singeton<RealNameSystemFunctionScript>.Instance.FunctionDispatch(itemNameId);
                    break;
                case "ad":
                    Singeton<AdFunctionScript>.Instance.FunctionDispatch(itemNameId);
                    break;
                case "appreciation_functions":
                    Singeton<AppreciationFunctionScript>.Instance.FunctionDispatch(itemNameId);
                    break;
                case "screen_recording":
                    Singeton<ScreenRecordingFunctionScript>.Instance.FunctionDispatch(itemNameId);
                    break;
                case "dou_yin_share":
                    Singeton<DouYinShareFunctionScript>.Instance.FunctionDispatch(itemNameId);
                    break;
                case "cross_promotion":
                    Singeton<CrossPromotionFunctionScript>.Instance.FunctionDispatch(itemNameId);
                    break;
                case "feedback_system":
                    Singeton<FeedbackSystemFunctionScript>.Instance.FunctionDispatch(itemNameId);
                    break;
                case "redeem_code":
                    Singeton<RedeemCodeSystemFunctionScript>.Instance.FunctionDispatch(itemNameId);
                    break;
                case "user_reach":
                    Singeton<UserReachFuncationScript>.Instance.FunctionDispatch(itemNameId);
                    break;
                // This group and "game_settings" both go to GameSettingsFunctionScript, so that
                // dispatcher sees ids from either group.
                case "require_idfa":
                    Singeton<GameSettingsFunctionScript>.Instance.FunctionDispatch(itemNameId);
                    break;
                case "game_event_verification":
                    Singeton<GameEventVerificationFuncstionScript>.Instance.FunctionDispatch(itemNameId);
                    break;
                case "float_ball":
                    Singeton<FloatBallScript>.Instance.FunctionDispatch(itemNameId);
                    break;
                case "game_settings":
                    Singeton<GameSettingsFunctionScript>.Instance.FunctionDispatch(itemNameId);
                    break;
            

            }

            // Runs after the group switch rather than instead of it, so the music ids act under
            // any group id, even one that matched no case above.
            switch (itemNameId)
            {
                case "Playing_background_music":
                    ToastManager.Instance.ShowToast("play music");
                    LightGameSDK.PlayBackgroundMusic();
                    break;
                case "Turn_off_background_music":
                    ToastManager.Instance.ShowToast("stop music");
                    LightGameSDK.StopBackgroundMusic();
                    break;
            }


        }

    }
}
