/*
 * Creates the SDK float ball and switches its ad-coupon mode in and out of the rewarded video
 * scene, depending on the button id.
 */
using FenvaDex.Union;
using UnityEngine;

namespace FenvaDex.Union
{
    public class FloatBallScript : Singeton<FloatBallScript>, IFunctionDispatcher
    {
        public void FunctionDispatch(string itemNameId)
        {
            switch (itemNameId)
            {
                case ButtonIdConst.FLOAT_BALL_CREATE:
                    // hasCreated makes creation happen at most once per instance; repeated create
                    // clicks do nothing.
                    if (!hasCreated)
                    {
                        LGFloatBallUtils.CreateBall();
                        hasCreated = true;
                    }
                    break;
                case ButtonIdConst.FLOAT_BALL_ENTER_REWARD_AD_PAGE:
                    LGFloatBallUtils.TryShowAdVolumeInRewardVideoScene(new LGAdVolumeRewardCallBack());
                    break;
                case ButtonIdConst.FLOAT_BALL_EXIT_REWARD_AD_PAGE:
                    LGFloatBallUtils.ExitAdVolumeMode();
                    break;
            }
        }

        private bool hasCreated = false;

        /// <summary>
        /// OnReward is the signal to grant the player's reward after the float ball's ad coupon has
        /// been used.
        /// </summary>
        class LGAdVolumeRewardCallBack : ILGAdVolumeRewardCallBack
        {
            public void OnReward()
            {
                string mes = "悬浮球激励视频免广告卷使用成功，通知cp发放奖励";
                Debug.Log(mes);
                ToastManager.Instance.ShowToast(mes);
            }
        }
    }
}
