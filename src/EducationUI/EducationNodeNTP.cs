/*
 * Tracks connectivity and NTPManager time sync for this node, and shows a network window when sync
 * fails. ntpUpdateNetworkStatus runs every frame from lateUpdate. It copies the connection flag
 * into networkStatus, which raises changeNetworkEvent and re-requests sync when the connection
 * returns. It also asks for a sync once when the clock offset reaches 3600 and time is
 * unsynchronised. The fail handler either defers to Timeing while a window or guide is showing, or
 * opens NetworkWindow. ntpUpdate retries a deferred sync after 60 seconds of accumulated delay.
 */
using FairyGUI;
using System;
using UnityEngine;

namespace EducationUI
{
    public partial class EducationNode
    {
        
        /// <summary>
        /// Is 0 while an offset-triggered sync may be requested. It becomes 1 after one request and
        /// returns to 0 on a sync failure or an app pause, which limits that request to once per
        /// cycle.
        /// </summary>
        public int restNtpTimeCount;
        
        public event Action changeNetworkEvent;
        
        private bool _networkStatus;
        /// <summary>
        /// Equal assignments are ignored, so the event fires only on real changes. Regaining the
        /// connection sets ReShowWindow before requesting sync, so a failure then reopens the
        /// window in re-show mode.
        /// </summary>
        public bool networkStatus
        {
            get
            {
                return _networkStatus;
            }
            set
            {
                if (_networkStatus == value)
                {
                    return;
                }
                
                // This line logs the old value and the later log logs the new one.
                Debug.Log("当前网络状态 " + _networkStatus);
                _networkStatus = value;
                if (changeNetworkEvent != null)
                {
                    changeNetworkEvent();
                }
                
                Debug.Log("修改后网络状态 " + _networkStatus);
            
                if (_networkStatus == true)
                {
                    ntpStatus = NTPNetworkStatus.ReShowWindow;
                    Singleton<NTPManager>.Instance.checkSynchronizeTime(3600);  
                }
            }
        }

        public NTPNetworkStatus ntpStatus;

        /// <summary>
        /// Counts network windows opened since the last successful sync; it is reset on success.
        /// </summary>
        public int showNTPwindowCount;
        private float _currentNTPDelay;
        
        public void ntpUpdateNetworkStatus()
        {
            networkStatus = NTPManager.ConnectionEnabled;
            // Uses the absolute offset, so -4000 triggers the request just as 4000 does, while
            // 3599 does not.
            if (Math.Abs(Singleton<NTPManager>.Instance._networkOffset) >= 3600
                && Singleton<NTPManager>.Instance.isSynchronize == false && restNtpTimeCount == 0)
            {
                restNtpTimeCount++;
                ntpStatus = NTPNetworkStatus.Offset;
                Singleton<NTPManager>.Instance.checkSynchronizeTime(3600);
            }
        }
        
        private void startNtp()
        {
            ntpStatus = NTPNetworkStatus.None;
            // Assigns the backing field directly so no change event fires at startup.
            _networkStatus = NTPManager.ConnectionEnabled;
            Singleton<NTPManager>.Instance.synchronizeStartEvent += NTPTimeSynchronizeStartEvent;
            Singleton<NTPManager>.Instance.synchronizeSuccEvent += NTPTimeSynchronizeSuccEvent;
            Singleton<NTPManager>.Instance.synchronizeFailEvent += NTPTimeSynchronizeFailEvent;

            Global.OnPause += OnApplicationPause;
        }

        private void stopNtp()
        {
            Singleton<NTPManager>.Instance.synchronizeStartEvent -= NTPTimeSynchronizeStartEvent;
            Singleton<NTPManager>.Instance.synchronizeSuccEvent -= NTPTimeSynchronizeSuccEvent;
            Singleton<NTPManager>.Instance.synchronizeFailEvent -= NTPTimeSynchronizeFailEvent;
            
            Global.OnPause -= OnApplicationPause;

            // Clears every subscriber of changeNetworkEvent, not only this node's own handler.
            changeNetworkEvent = null;
        }
        
        private void NTPTimeSynchronizeStartEvent()
        {
            Debug.Log("开始 NTPTimeSynchronizeStartEvent");
        }

        private void NTPTimeSynchronizeSuccEvent()
        {
            Debug.Log("成功 NTPTimeSynchronizeSuccEvent");

            // The success notice appears only when a window is on top and the sync did not come
            // from the offset check; the status and window count are reset in every case.
            if (SingletonData<PopupManager>.Instance.GetTopWindow() != null)
            {
                if (ntpStatus != NTPNetworkStatus.Offset)
                {
                    Global.Instance.showNoticeInformationNodeByString(LocalizedUtils.StringForKey("连接成功"));
                }
            }
            ntpStatus = NTPNetworkStatus.None;
            showNTPwindowCount = 0;
        }
        
        private void OnApplicationPause(bool pauseStatus)
        {
            if (pauseStatus)
            {
                restNtpTimeCount = 0;
            }
        }
        
        private void NTPTimeSynchronizeFailEvent()
        {
            Debug.Log("失败 NTPTimeSynchronizeFailEvent");
            restNtpTimeCount = 0;
            // A failure while a popup or guide is active is deferred to Timeing, which ntpUpdate
            // retries after 60 seconds.
            if (SingletonData<PopupManager>.Instance.GetTopWindow() != null || DataHandler<GuideDataHandler>.Instance.IsGuiding)
            {
                ntpStatus = NTPNetworkStatus.Timeing;
                return;
            }
            
            // With the status already ShowWindow or Timeing, a window is pending, so no second one
            // is opened.
            if (ntpStatus == NTPNetworkStatus.ShowWindow ||
                ntpStatus == NTPNetworkStatus.Timeing)
            {
                return;
            }

            // The first failure from None opens a ShowWindow window; any other status, such as
            // Offset or ReShowWindow, opens the window in re-show mode.
            if (ntpStatus == NTPNetworkStatus.None)
            {
                ntpStatus = NTPNetworkStatus.ShowWindow;
            }
            else
            {
                ntpStatus = NTPNetworkStatus.ReShowWindow;
            }
            showNTPwindowCount++;
            var window = new NetworkWindow(ntpStatus == NTPNetworkStatus.ReShowWindow);
            SingletonData<PopupManager>.Instance.ShowWindow(window);
        }

        /// <summary>
        /// Requests a sync on every call while the status is None. In Timeing it accumulates delay
        /// and retries after 60 seconds; for example, 0.5 per call retries on the 120th call.
        /// </summary>
        public void ntpUpdate(float delay1)
        {
            Debug.Log("ntpUpdate this.ntpStatus " + this.ntpStatus);
            if (ntpStatus == NTPNetworkStatus.None)
            {
                Singleton<NTPManager>.Instance.checkSynchronizeTime(3600);
            }
            else if (ntpStatus == NTPNetworkStatus.Timeing)
            {
                _currentNTPDelay += delay1;
                if (_currentNTPDelay >= 60f)
                {
                    _currentNTPDelay = 0;
                    ntpStatus = NTPNetworkStatus.ReShowWindow;
                    Singleton<NTPManager>.Instance.checkSynchronizeTime(3600);
                }
            }
        }
    }
}
