/*
 * Keeps a server-corrected clock: a successful time request stores an offset in seconds between
 * server time and device UTC, and the time properties add that offset to DateTime.UtcNow. Update
 * drives three timers: it applies step changes queued by the request callbacks, checks each second
 * whether the next local midnight has passed to raise passZeroTime, and every two seconds passes a
 * message to Global.showCheatNode when the offset exceeds an hour. The step setter is the one
 * place that fires the synchronize events and re-arms the midnight check. Returning from the
 * background resets the offset when not in Succ or after a gap of 180 or more.
 */
using System;
using GameHTTP;
using UnityEngine;

public class NTPManager : Singleton<NTPManager>
{
    /// <summary>
    /// Seconds added to DateTime.UtcNow to get server time; set by a successful request, reset to 0
    /// by synchronizeTime, and read by the cheat check.
    /// </summary>
    public double _networkOffset;
    private int _time;
    public static bool ConnectionEnabled
    {
        get
        {
            return Application.internetReachability != NetworkReachability.NotReachable;
        }
    }

    public static int DeviceTimeOffset
    {
        get
        {
            // Only the standard offset counts; daylight saving is dropped, so UTC+5:30 gives
            // 19800.
            return (int)System.TimeZoneInfo.Local.BaseUtcOffset.TotalSeconds;
        }
    }

    /// <summary>
    /// Unix epoch shifted by the device's standard offset, computed once at type initialisation;
    /// ZeroTimeStamp uses it as the base so both sides carry the same shift.
    /// </summary>
    public static DateTime DeviceDateTime = DTC.UnixDateTime.AddSeconds(DeviceTimeOffset);

    public DateTime NowTime
    {
        get
        {
            return DateTime.UtcNow.AddSeconds(_networkOffset);
        }
    }

    public DateTime DeviceNowTime
    {
        get
        {
            // Server-corrected local wall time; the result keeps the Utc kind of DateTime.UtcNow
            // even though the device offset is added.
            return DateTime.UtcNow.AddSeconds(_networkOffset + DeviceTimeOffset);
        }
    }

    public bool isEffective
    {
        get
        {
            return _step == NTPManagerStep.Succ;
        }
    }

    public bool isSynchronize
    {
        get
        {
            return _step == NTPManagerStep.Synchronize;
        }
    }

    /// <summary>
    /// Truncates millisecondTime to int and also stores it in _time; floatTime and doubleTime store
    /// the same truncated value.
    /// </summary>
    public int time
    {
        get
        {
            _time = (int)millisecondTime;
            return _time;
        }
    }

    public float floatTime
    {
        get
        {
            double ret = millisecondTime;
            _time = (int)ret;
            return (float)ret;
        }
    }

    public double doubleTime
    {
        get
        {
            double ret = millisecondTime;
            _time = (int)ret;
            return ret;
        }
    }

    public double millisecondTime
    {
        get
        {
            // Every numeric time property goes through here, so all of them share NowTime's offset
            // and DataTimeConvert's units.
            return DataTimeConvert.greenwichTimestamp(NowTime);
        }
    }

    protected override void Awake()
    {
        // startSync must run first: it creates ntpHttpObject and sets step to Succ, which already
        // turns the midnight check on, so startZero's assignment of the same value does nothing.
        base.Awake();
        startSync();
        startZero();
    }

    protected override void OnDestroy()
    {
        stopSync();
        stopZero();
        base.OnDestroy();
    }

    void Update()
    {
        float deltaTime = UnityEngine.Time.deltaTime;
        updateSync(deltaTime);
        updateZero(deltaTime);
        updateCheat(deltaTime); // 修改时间检测
    }

    private float _cheatDelay = 2f; // 修改时间检测时间间隔
    private float _currentCheatDelay; // 修改时间检测时间间隔记录器
    private void updateCheat(float dt)
    {
        // The accumulator restarts at 0 after each check, so time past the 2-second mark is
        // dropped, not carried over.
        _currentCheatDelay += dt;
        if (_currentCheatDelay >= _cheatDelay)
        {
            updateCheat1();
            _currentCheatDelay = 0;
        }
    }

    private void updateCheat1()
    {
        double passLocalTime = Mathd.Abs(_networkOffset); // 系统时间与服务器时间的差
        string str = LocalizedUtils.Format("改时间？还想不想好好玩游戏了？快改回去！");
        // Example: an offset of -7200 gives 7200 and the first branch; 50000 takes the second,
        // which calls showCheatNode with true and then false. Offsets of 3600 or less, and exactly
        // 43200, show nothing.
        if (passLocalTime > 3600 && passLocalTime < 12 * 3600)
        {
            string msg = "\n" + " 服务器时间:" + DeviceNowTime;
            msg += "\n" + "本地时间:" + DateTime.Now;
            str += msg;
            Global.Instance.showCheatNode(str, true);
            return;
        }
        else if (passLocalTime > 12 * 3600)
        {
            string msg = "\n" + " 服务器时间:" + DeviceNowTime;
            msg += "\n" + "本地时间:" + DateTime.Now;
            str += msg;
            Global.Instance.showCheatNode(str, true);
            Global.Instance.showCheatNode(str, false);
            return;
        }
    }

    #region sync

    #region delegate
    public event System.Action synchronizeStartEvent;
    public event System.Action synchronizeSuccEvent;
    public event System.Action synchronizeFailEvent;
    #endregion

    #region get & set
    public NTPManagerStep step
    {
        set
        {
            // Repeating the current value fires nothing, which is why synchronizeTime passes
            // through None before Succ.
            if (_step == value)
            {
                return;
            }
            _step = value;
            if (_step == NTPManagerStep.Synchronize)
            {
                // Setting Synchronize is what sends the time request; its result comes back
                // through ntpHttpSuccEvent or ntpHttpFailEvent.
                ntpHttpObject.request();
                if (synchronizeStartEvent != null)
                {
                    synchronizeStartEvent();
                }
            }
            else if (_step == NTPManagerStep.Succ)
            {
                // Turns the midnight check on if it was off; when it is already on, the stored
                // midnight stamp is kept.
                needCheckZero = true;
                if (synchronizeSuccEvent != null)
                {
                    synchronizeSuccEvent();
                }
            }
            else if (_step == NTPManagerStep.Fail)
            {
                if (synchronizeFailEvent != null)
                {
                    synchronizeFailEvent();
                }
            }
        }
    }
    public NTPHttpRequest ntpHttpObject
    {
        get;
        private set;
    }
    #endregion

    private void startSync()
    {
        Global.OnPause += OnApplicationPause;
        _nextStepDirty = false;
        _nextStep = NTPManagerStep.None;
        ntpHttpObject = new NTPHttpRequest();
        ntpHttpObject.requestSuccEvent += ntpHttpSuccEvent;
        ntpHttpObject.requestFailEvent += ntpHttpFailEvent;
        ntpHttpObject.initialize<NTPReq, NTPResp>();
        // Starting in Succ with a zero offset means the device clock is used until a
        // synchronisation changes it.
        step = NTPManagerStep.Succ;
    }

    private void stopSync()
    {
        ntpHttpObject.requestSuccEvent -= ntpHttpSuccEvent;
        ntpHttpObject.requestFailEvent -= ntpHttpFailEvent;
        synchronizeStartEvent = null;
        synchronizeSuccEvent = null;
        synchronizeFailEvent = null;
        Global.OnPause -= OnApplicationPause;
    }

    private void updateSync(float dt)
    {
        // Request callbacks only queue the next step, and it is applied here so step events fire
        // from Update. The queued value is cleared before the setter runs, so a step queued during
        // that call waits for the next frame.
        if (_nextStepDirty)
        {
            _nextStepDirty = false;
            NTPManagerStep ns = _nextStep;
            _nextStep = NTPManagerStep.None;
            step = ns;
        }
    }

    private NTPManagerStep _nextStep;
    private bool _nextStepDirty;
    private NTPManagerStep _step;

    private void ntpHttpSuccEvent(HttpRequest request)
    {
        NTPResp resp = request.responseParam.body as NTPResp;
        _nextStepDirty = true;
        _nextStep = NTPManagerStep.Succ;
        // Example: server time 1000 and a local timestamp of 990 give an offset of 10, so NowTime
        // runs ten seconds ahead of DateTime.UtcNow.
        _networkOffset = resp.Data.Time - DataTimeConvert.greenwichTimestamp(DateTime.UtcNow);
        UnityEngine.Debug.Log("ntpHttpSuccEvent:" + _networkOffset + ", time1:" + resp.Data.Time + ", time2:" + DataTimeConvert.greenwichTimestamp(DateTime.UtcNow));
    }

    private void ntpHttpFailEvent(HttpRequest request)
    {
        // Failure leaves _networkOffset as it was, so the last good correction stays in use.
        _nextStepDirty = true;
        _nextStep = NTPManagerStep.Fail;
        UnityEngine.Debug.Log("ntpHttpFailEvent:" + _networkOffset + ", time2:" + DataTimeConvert.greenwichTimestamp(DateTime.UtcNow));
    }

    //onPause时记录，onResume时，检测是否需要重新更新时间
    public void checkSynchronizeTime(int passTime)
    {
        UnityEngine.Debug.Log("切换后台的时间差: " + passTime);
        // Outside Succ every return resynchronises; otherwise only a gap of 180 or more does,
        // either way: 179 is ignored, while -200 from a clock set back is not.
        if (!isEffective)
        {
            synchronizeTime();
            return;
        }
        if (System.Math.Abs(passTime) >= 180)
        {
            synchronizeTime();
        }
    }

    public void synchronizeTime()
    {
        // Drops the correction to 0 and cycles step through None so the Succ branch of the setter
        // runs again and fires synchronizeSuccEvent.
        _networkOffset = 0;
        step = NTPManagerStep.None;
        step = NTPManagerStep.Succ;
    }

    private int _onPauseTime;
    private bool pauseStatus;
    private void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)
        { // 切换到后台
            _onPauseTime = DataTimeConvert.greenwichTimestampInt(DateTime.UtcNow);
        }
        else if (this.pauseStatus)
        { // 切换到前台
            int passTime = DataTimeConvert.greenwichTimestampInt(DateTime.UtcNow) - _onPauseTime;
            checkSynchronizeTime(passTime);
        }
        this.pauseStatus = pauseStatus;
    }
    #endregion

    #region zero
    #region delegate
    public event System.Action passZeroTime;
    #endregion

    #region get & set
    public int ZeroTimeStamp
    {
        get
        {
            // Takes the date of DeviceNowTime, adds a day to reach the next local midnight, and
            // converts it with DeviceDateTime, which carries the same device offset, as the base.
            DateTime zeroTime = DeviceNowTime;
            zeroTime = zeroTime.Date;
            int ret = DataTimeConvert.greenwichTimestampInt(zeroTime.AddDays(1), DeviceDateTime);
            return ret;
        }
    }

    protected bool needCheckZero
    {
        get
        {
            return _needCheckZero;
        }
        set
        {
            // Only a real change acts: it restarts the 1-second timer and, when turning on,
            // snapshots the next midnight into _zeroTimeStamp.
            if (_needCheckZero == value)
            {
                return;
            }
            _needCheckZero = value;
            _currentZeroDelay = 0;
            if (_needCheckZero)
            {
                _zeroTimeStamp = ZeroTimeStamp;
            }
        }
    }
    #endregion

    private float _zeroDelay = 1f; // 零点检测时间间隔
    private int _zeroTimeSensitivity = 2;
    private int _zeroTimeStamp;
    private float _currentZeroDelay; // 记录器
    private bool _needCheckZero;

    private void startZero()
    {
        needCheckZero = true;
    }

    private void stopZero()
    {
        passZeroTime = null;
    }

    private void updateZero(float dt)
    {
        if (_needCheckZero)
        {
            _currentZeroDelay += dt;
            if (_currentZeroDelay >= _zeroDelay)
            {
                checkZeroTime();
                _currentZeroDelay = 0;
            }
        }
    }

    private void checkZeroTime()
    {
        // Fires once time is more than 2 past the stamp: with stamp S, S+3 fires and S+2 waits for
        // the next check.
        if (_zeroTimeStamp + _zeroTimeSensitivity < time)
        {
            if (passZeroTime != null)
            {
                passZeroTime();
            }
            // Switching off and then on forces the setter to store a fresh stamp for the following
            // midnight; setting true alone would be ignored.
            needCheckZero = false;
            needCheckZero = true;
        }
    }
    #endregion

    /// <summary>
    /// Returns true when lastTime is 0 or less, or falls before the start of today's local calendar
    /// day on the corrected clock; false when it lies within today or later.
    /// </summary>
    public static bool checkFirstLoginByLastTime(double lastTime)
    {
        double localTime = Singleton<NTPManager>.Instance.doubleTime;
        
        bool isFirst = false;
        Debug.Log(string.Format("subscription.checkFirstLoginByLastTime time:{0}, lastTime:{1}", localTime, lastTime));
        if(lastTime > 0)
        {
            // Both times are added as seconds to the Unix epoch shown in the device's local zone,
            // so lastTime must use the same units as doubleTime.
            DateTime utcBaseDT = TimeZone.CurrentTimeZone.ToLocalTime(DTC.UnixDateTime);
            DateTime localDt = utcBaseDT.AddSeconds(localTime);
            DateTime lastDt = utcBaseDT.AddSeconds(lastTime);

            DateTime localDt1 = new DateTime(localDt.Year, localDt.Month, localDt.Day);
            DateTime localDt2 = localDt1.AddSeconds(86400);
            Debug.Log(string.Format("subscription.checkFirstLoginByLastTime localDt:{0}", localDt));
            Debug.Log(string.Format("subscription.checkFirstLoginByLastTime lastDt:{0}", lastDt));
            Debug.Log(string.Format("subscription.checkFirstLoginByLastTime localDt1:{0}", localDt1));
            Debug.Log(string.Format("subscription.checkFirstLoginByLastTime localDt2:{0}", localDt2));
            // Bounds are strict: a lastDt exactly at localDt1 or localDt2 fails both tests and
            // reaches the final branch, returning false.
            if (localDt1 < lastDt && lastDt < localDt2)
            {
                Debug.Log("subscription.checkFirstLoginByLastTime localDt1 < lastDt && lastDt < localDt2");
                isFirst = false;
            }
            else if (localDt1 > lastDt)
            {
                Debug.Log("subscription.checkFirstLoginByLastTime localDt1 > lastDt");
                isFirst = true;
            }
            else
            {
                Debug.Log("subscription.checkFirstLoginByLastTime lastDt > localDt2");
                isFirst = false;
            }
        }
        else
        {
            Debug.Log("subscription.checkFirstLoginByLastTime lastTime = 0");
            isFirst = true;
        }
        return isFirst;
    }
}
