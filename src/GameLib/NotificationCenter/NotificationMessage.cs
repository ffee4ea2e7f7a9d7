/*
 * Event payload carrying a message name, a source object and optional user data, recycled through
 * one static queue. CreateMessage takes a pooled instance and overwrites its three properties, or
 * allocates a new one when the queue is empty, and Dispose puts the instance back. After Dispose
 * the caller must drop its reference, because the next CreateMessage may hand the same object to
 * another caller with new values.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameLib.NotificationCenter
{
    public class NotificationMessage : EventArgs
    {
        /// <summary>
        /// This queue is shared by every caller; Clear empties it so the pooled instances can be
        /// garbage collected.
        /// </summary>
        public static Queue<NotificationMessage> messagePools = new Queue<NotificationMessage>();


        public string Message { get; private set; }
        public object Source { get; private set; }
        public object UserInfo { get; private set; }



        public static NotificationMessage CreateMessage(string message, object source, object userInfo)
        {
            NotificationMessage msg;
            if (NotificationMessage.messagePools.Count > 0)
            {
                msg = NotificationMessage.messagePools.Dequeue();
                msg.Reset(message, source, userInfo);
            }
            else
            {
                msg = new NotificationMessage(message, source, userInfo);
            }
            return msg;
        }

        public static void Clear()
        {
            NotificationMessage.messagePools.Clear();
        }

        public NotificationMessage(string message, object source, object userInfo)
        {
            this.SetMessage(message, source, userInfo);
        }

        private void SetMessage(string message, object source, object userInfo)
        {
            this.Source = source;
            this.Message = message;
            this.UserInfo = userInfo;
        }


        private void Reset(string message, object source, object userInfo)
        {
            this.SetMessage(message, source, userInfo);
        }

        public void Dispose()
        {

            NotificationMessage.messagePools.Enqueue(this);
        }

    }
}
