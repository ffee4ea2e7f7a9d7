/*
 * Shows or removes the SDK float window, placing it from the InputX and InputY strings.
 */
using LightGameSdkHelper;
using UnityEngine;

namespace FenvaDex.Union
{
    public class CrossPromotionFunctionScript : Singeton<CrossPromotionFunctionScript>, IFunctionDispatcher
    {
        /// <summary>
        /// Raw coordinate text set from outside; ShowFloatWindow parses it.
        /// </summary>
        public string InputX { set; get; }
        public string InputY { set; get; }

        public void FunctionDispatch(string itemNameId)
        {
            switch (itemNameId)
            {
                case "show_cross_promotion_window":
                    ShowFloatWindow();
                    break;
                case "close_the_cross_promotion_window":
                    //默认走非安卓平台统一使用方式停止浮窗
                    LightGameSDK.DestoryFloatWindow(string.Empty);
                    break;
            }
        }


        private void ShowFloatWindow()
        {
            // int.TryParse leaves 0 on null, empty or non-numeric text, so bad input puts the
            // window at (0, 0) instead of throwing.
            int.TryParse(InputX, out int newXPos);
            int.TryParse(InputY, out int newYPos);
            Debug.Log("x坐标---" + newXPos);
            Debug.Log("y坐标---" + newYPos);

            LightGameSDK.ShowFloatWindow(newXPos, newYPos, string.Empty);
        }
    }


}
