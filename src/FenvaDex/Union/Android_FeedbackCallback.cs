/*
 * Receives feedback-screen events from Java and raises the static events of AbsFeedbackService
 * through UnityDispatcher. When the screen opens successfully it forces portrait orientation. On
 * close it restores the orientation captured when the proxy was created, so one instance covers
 * one open-and-close cycle. A failure to open only raises the error event and leaves the
 * orientation alone.
 */
using UnityEngine;

namespace FenvaDex.Union
{
    public class Android_FeedbackCallback : AndroidJavaProxy
    {
        /// <summary>
        /// Orientation the caller read before opening feedback. onClose writes it back.
        /// </summary>
        private ScreenOrientation mHistoryOrientaton;
        public Android_FeedbackCallback(string javaInterface, ScreenOrientation historyOrientation) : base(javaInterface)
        {
            mHistoryOrientaton = historyOrientation;
        }

        void onOpenFail(int code, string msg)
        {
            UnityDispatcher.PostTask(() =>
            {
                if (AbsFeedbackService.Feedback_Open_OnError != null)
                {
                     AbsFeedbackService.Feedback_Open_OnError(code,msg);
                }
                
            });
        }
            
        void onOpenSuccess()
        {
            UnityDispatcher.PostTask(() =>
            {
                Screen.orientation = ScreenOrientation.Portrait;
                if (AbsFeedbackService.Feedback_Open_Success != null)
                {
                    
                    AbsFeedbackService.Feedback_Open_Success();
                }
               
            });
        }
            
        void onClose(bool feedbackSuccess)
        {
            UnityDispatcher.PostTask(() =>
            {
                Screen.orientation = mHistoryOrientaton;
                
                if (AbsFeedbackService.Feedback_Close != null)
                {
                    AbsFeedbackService.Feedback_Close(feedbackSuccess);
                }
               
            });
        }
    }
}
