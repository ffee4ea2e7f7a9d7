/*
 * Handles the appreciation menu group. One id opens a fixed page in the SDK browser; the other
 * sends the text in currentInputSensitiveWords to the SDK's sensitive-word check and toasts the
 * result.
 */
using UnityEngine;
using LightGameSdkHelper;

namespace FenvaDex.Union
{
    public class AppreciationFunctionScript : Singeton<AppreciationFunctionScript>
    {
        /// <summary>
        /// Set from outside before the verify item is chosen; null or empty text stops the check
        /// with a toast.
        /// </summary>
        public string currentInputSensitiveWords = null;

        public void FunctionDispatch(string itemNameId)
        {
            switch (itemNameId)
            {
                case "webview_browser":
                    LightGameSDK.StartBrowser("https://community.example/uapp/front/community?from=2");
                    break;
                case "gp_sensitive_words_verify":
                    VerifySensitiveWords();
                    break;
            }
        }

        private void VerifySensitiveWords()
        {
            if (string.IsNullOrEmpty(currentInputSensitiveWords))
            {
                ToastManager.Instance.ShowToast("请输入敏感词/语句");
                return;
            }
            // The verdict arrives in this callback. PASS and REJIECT each get their own message,
            // and UNKNOW or any other value gets the unknown message.
            LightGameSDK.VerifySensitiveWords(currentInputSensitiveWords, (result) =>
            {
                string resultTip = null;
                switch (result)
                {
                    case SensitiveWordsEnum.PASS:
                        resultTip = "校验通过";
                        break;
                    case SensitiveWordsEnum.REJIECT:
                        resultTip = "校验不通过";
                        break;
                    case SensitiveWordsEnum.UNKNOW:
                    default:
                        resultTip = "结果未知";
                        break;
                }
                ToastManager.Instance.ShowToast(resultTip);
            }
            );
        }
    }

    
}
