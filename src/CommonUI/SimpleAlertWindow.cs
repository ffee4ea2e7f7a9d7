/*
 * Shows the CommonUI package's AlertNode with a given title and message; tapping OK or Cancel
 * closes it and calls at most one of the two handlers.
 */
using FairyGUI;
using UnityEngine;

namespace CommonUI
{
    /// <summary>
    /// Alert with a title, a message, OK and Cancel. Each button closes the window and then calls
    /// its handler, if one was given.
    /// </summary>
    public class SimpleAlertWindow : PopupWindow<AlertNode>
    {
        private readonly string _title;
        private readonly string _message;
        private AlertWindowOkEvent _okEvent;
        private AlertWindowCancelEvent _cancelEvent;

        /// <summary>
        /// Either handler may be null, and its button then only closes the window.
        /// </summary>
        public SimpleAlertWindow(string title, string message, AlertWindowOkEvent okEvent = null, AlertWindowCancelEvent cancelEvent = null)
        {
            _title = title;
            _message = message;
            _okEvent = okEvent;
            _cancelEvent = cancelEvent;
            this.PackageName = "CommonUI";
            this.ResourceName = "AlertNode";
        }

        protected override void OnInit()
        {
            base.OnInit();
            AlertContentNode content = mainNode.adapterNode.contentNode;
            content.titleLabel.text = _title;
            content.contentLabel.text = _message;
            content.confirmButton.onClick.Add(OkBtnEvent);
            content.cancelButton.onClick.Add(CancelBtnEvent);
        }

        private void OkBtnEvent()
        {
            // Kept in a local because both fields are cleared before closing, so a later tap on
            // either button calls no handler; this one runs after the window has closed.
            AlertWindowOkEvent okEvent = _okEvent;
            _okEvent = null;
            _cancelEvent = null;
            CloseBtnEvent();
            okEvent?.Invoke();
        }

        private void CancelBtnEvent()
        {
            // Same order as OkBtnEvent, with the cancel handler.
            AlertWindowCancelEvent cancelEvent = _cancelEvent;
            _okEvent = null;
            _cancelEvent = null;
            CloseBtnEvent();
            cancelEvent?.Invoke();
        }
    }
}
