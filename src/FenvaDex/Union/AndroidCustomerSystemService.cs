/*
 * Bridges the customer-service feature to a Java service object, which the constructor fetches
 * once from the static SDK class. Each public method calls the Java method of the same name on
 * that object and wraps any C# callback in an AndroidJavaProxy adapter. Java then calls the
 * adapter by method name. The adapters call the C# callbacks directly and do not post them through
 * UnityDispatcher, so those callbacks run on the thread Java uses. The polling interval setter,
 * start polling and StopPolling all act on the same Java instance.
 */
using UnityEngine;

namespace FenvaDex.Union
{
    public class AndroidCustomerSystemService :ICustomerSystemService
    {
        /// <summary>
        /// Java service handle. It is assigned only in the constructor, and every method uses it.
        /// </summary>
        private AndroidJavaObject customerSystemServiceJavaObject;

        public AndroidCustomerSystemService()
        {
            customerSystemServiceJavaObject =
                AndroidObjectFactory.LGSDK.CallStatic<AndroidJavaObject>(
                    "getCustomerSystemService");
        }
        public void OpenCustomerSystem(IOpenCustomerSystemCallback callback)
        {
            // Each call passes the current activity together with a new proxy that wraps the given
            // callback.
            customerSystemServiceJavaObject.Call("openCustomerSystem",
                AndroidObjectFactory.GetActivity(),
                new AndroidOpenCustomerSystemCallback(callback));
        }
        public void FindUnReadMessageCount(IFindUnReadMessageCountCallback findUnReadMessageCountCallback)
        {
            customerSystemServiceJavaObject.Call("findUnReadMessageCount",
                 new AndroidFindUnReadMessageCountCallback(findUnReadMessageCountCallback));
        }
        public void StartPollingUnreadMessageCount(IFindUnReadMessageCountCallback findUnReadMessageCountCallback)
        {
            // Every call creates a new proxy around the callback. The unread counts then reach
            // that proxy through onUnreadMessageResult or onFail.
            customerSystemServiceJavaObject.Call("startPollingUnreadMessageCount",
                new AndroidFindUnReadMessageCountCallback(findUnReadMessageCountCallback));
        }
        public void StopPolling()
        {
            customerSystemServiceJavaObject.Call("stopPolling");
        }
        public void SetPollingUnreadMessageIntervalSecond(long intervalSecond)
        {
            // The C# long is passed through as the interval argument to the Java method.
            customerSystemServiceJavaObject.Call("setPollingUnreadMessageIntervalSecond",
                intervalSecond);
        }

        #region 接口实现

        /// <summary>
        /// Implements the named Java callback interface. Java finds onUnreadMessageResult and
        /// onFail by name, so their names and parameter lists must stay as they are.
        /// </summary>
        private sealed class AndroidFindUnReadMessageCountCallback : AndroidJavaProxy
        {

            private IFindUnReadMessageCountCallback _findUnReadMessageCountCallback;

            public AndroidFindUnReadMessageCountCallback(IFindUnReadMessageCountCallback findUnReadMessageCountCallback) :
                base("com.ss.union.sdk.customer_system.FindUnReadMessageCountCallback")
            {
                _findUnReadMessageCountCallback = findUnReadMessageCountCallback;
            }

            public void onUnreadMessageResult(int unReadMessageCount)
            {
                // A null callback is accepted, and in that case results are silently dropped.
                if (_findUnReadMessageCountCallback != null)
                {
                    _findUnReadMessageCountCallback.OnUnreadMessageResult(unReadMessageCount);
                }
            }

            public void onFail(int code, string msg)
            {
                if (_findUnReadMessageCountCallback != null)
                {
                    _findUnReadMessageCountCallback.OnFail(code, msg);
                }
            }
        }

        /// <summary>
        /// Adapter for the open result. Java calls onSuc and onFail by name through the proxy, not
        /// from C#, and a null callback makes both do nothing.
        /// </summary>
        private sealed class AndroidOpenCustomerSystemCallback : AndroidJavaProxy
        {
            private IOpenCustomerSystemCallback _openCustomerSystemCallback;

            public AndroidOpenCustomerSystemCallback(IOpenCustomerSystemCallback openCustomerSystemCallback) :
                base("com.ss.union.sdk.customer_system.OpenCustomerSystemCallback")
            {
                _openCustomerSystemCallback = openCustomerSystemCallback;
            }

            void onSuc()
            {
                if (_openCustomerSystemCallback != null)
                {
                    _openCustomerSystemCallback.OnSuc();
                }
            }
            void onFail(int code, string msg)
            {
                if (_openCustomerSystemCallback != null)
                {
                    _openCustomerSystemCallback.OnFail(code, msg);
                }
            }

        }
        #endregion
        }

}
