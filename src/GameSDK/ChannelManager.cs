using UnityEngine;

namespace GameSDK
{
    /// <summary>
    /// Starts the channel's SDKs: attribution (AppsFlyer), the account SDK and the stat SDK.
    /// </summary>
    public sealed class ChannelManager
    {
        private static ChannelManager _instance;
        public static ChannelManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new ChannelManager();
                }
                return _instance;
            }
        }

        /// <summary>True once the stat SDK is up; the loading screen waits for it.</summary>
        public static bool isStatSDKStarted { get; private set; }

        private bool _accountLoggedIn;

        private ChannelManager()
        {
            LGSDKManager.OnAccountLoginSuccess += OnAccountLoginSuccess;
        }

        private void OnAccountLoginSuccess(FenvaDex.Union.LGUser user)
        {
            _accountLoggedIn = true;
        }

        public void InitAppsflyer()
        {
            // Attribution events are tied to this device.
            AppsFlyer.setCustomerUserID(DeviceUtils.GenerateGlobalUniqueIdentifier());
        }

        /// <summary>
        /// Called at start and on every resume. The SDK object starts its account listener itself;
        /// once it is initialised, a device that is not logged in yet is logged in.
        /// </summary>
        public void InitOrActiviteAccountSDK()
        {
            LGSDKManager sdk = LGSDKManager.Instance;
            if (sdk == null || !sdk.initialized || _accountLoggedIn)
            {
                return;
            }
            sdk.NormalLogin();
        }

        public void InitStatSDK()
        {
            // The stat SDK is the StatManager front (Applog, Appsflyer, Firebase).
            StatManager stat = Singleton<StatManager>.Instance;
            isStatSDKStarted = stat != null;
            Debug.Log("InitStatSDK started: " + isStatSDKStarted);
        }
    }
}
