/*
 * Declares static callback slots for feedback open errors, open success and close, plus an
 * abstract open method.
 */
using System;
namespace FenvaDex.Union
{
    public abstract class AbsFeedbackService
    {
        public static Action<int, string> Feedback_Open_OnError;
        public static Action Feedback_Open_Success;
        public static Action<bool> Feedback_Close;

        public abstract void OpenUserFeedback();
    }
}
