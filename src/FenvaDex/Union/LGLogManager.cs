/*
 * Offers a static C# facade over a Java analytics log class: flushing, user and header settings,
 * event reporting, id getters, A/B config lookup and a data-change observer. Most calls build a
 * fresh AndroidJavaClass through GetLogManager and invoke a static Java method on it; the string
 * getters return string.Empty when that reference is null. JSON strings become org.json.JSONObject
 * instances before they cross to Java. One nested proxy answers Java requests for app parameters
 * with maps built from C# dictionaries, and the other relays id and config updates to a C#
 * observer.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace FenvaDex.Union
{

    public sealed class LGLogManager
    {
        /// <summary>
        /// 静默上报
        /// </summary>
        public static void Flush()
        {
            AndroidJavaClass logManager = GetLogManager();
            if (logManager == null)
            {
                return;
            }
            logManager.CallStatic("flush");
        }

        /// <summary>
        /// 设置开发者用户id
        /// 开发者用户id，用来和设备id关联，用户可以访问文档，查询测试数据
        /// App若用户登录，则统一设置为用户唯一ID，如果没登录，统一设置为游客ID
        /// </summary>
        public static void SetUserUniqueID(string id)
        {
            AndroidJavaClass logManager = GetLogManager();
            if (logManager == null)
            {
                return;
            }
            logManager.CallStatic("setUserUniqueID", id);
        }

        /// <summary>
        /// 设置自定义header
        /// 不能包含DreamKit中已有参数
        /// </summary>
        public static void SetHeaderInfo(Dictionary<string, string> custom)
        {
            AndroidJavaClass logManager = GetLogManager();
            // A null dictionary is ignored, while an empty one still sends an empty HashMap to
            // Java.
            if (logManager == null || custom == null)
            {
                return;
            }
            AndroidJavaObject paramJavaMap = new AndroidJavaObject("java.util.HashMap");
            foreach (var item in custom)
            {
                // One put per entry; Dictionary keys are unique, so no entry overwrites another in
                // the Java map.
                paramJavaMap.Call<string>("put", item.Key, item.Value);
            }
            logManager.CallStatic("setHeaderInfo", paramJavaMap);
        }

        /// <summary>
        /// 上报自定义事件
        /// </summary>
        public static void OnEventV3(string label, string paramJson)
        {
            // Skips GetLogManager entirely and hands the raw JSON string to
            // LightGameSDK.OnEventV3.
            LightGameSDK.OnEventV3(label, paramJson);
        }

        /// <summary>
        /// 事件内部上报接口
        /// </summary>
        public static void OnInternalEventV3(string event_name, string paramJson, string secondAppId, string secondAppName, string productType)
        {
            AndroidJavaClass logManager = GetLogManager();
            if (logManager == null)
            {
                return;
            }
            // If paramJson is null or not parseable as a JSON object, String2JsonObj yields null,
            // and the event is still sent with a null parameter object.
            AndroidJavaObject paramAndroidObj = String2JsonObj(paramJson);
            logManager.CallStatic("onInternalEventV3", event_name, paramAndroidObj, secondAppId, secondAppName, productType);
        }

        /// <summary>
        /// 上报网络连接等埋点事件
        /// </summary>
        /// <param name="logType">埋点类型</param>
        public static void OnMiscEvent(string logType, string json)
        {
            AndroidJavaClass logManager = GetLogManager();
            if (logManager == null) { return; }
            // Same conversion as above: invalid or null json still sends the event, with a null
            // object.
            AndroidJavaObject paramAndroidObj = String2JsonObj(json);
            logManager.CallStatic("onMiscEvent", logType, paramAndroidObj);
        }

        /// <summary>
        /// 手动激活
        /// </summary>
        public static void ManualActivate()
        {
            AndroidJavaClass logManager = GetLogManager();
            if (logManager == null)
            {
                return;
            }
            // The bool returned by manualActivate is discarded.
            logManager.CallStatic<bool>("manualActivate");
        }

        /// <summary>
        /// 获取设备ID
        /// </summary>
        public static string GetDid()
        {
            AndroidJavaClass logManager = GetLogManager();
            if (logManager == null)
            {
                return string.Empty;
            }
            string result = logManager.CallStatic<string>("getDid");
            return result;
        }
        /// <summary>
        /// 获取UDID
        /// </summary>
        public static string GetUdid()
        {

            AndroidJavaClass logManager = GetLogManager();
            if (logManager == null)
            {
                return string.Empty;
            }
            string result = logManager.CallStatic<string>("getUdid");
            return result;
        }
        /// <summary>
        /// 获取安装ID
        /// </summary>
        public static string GetIid()
        {
            AndroidJavaClass logManager = GetLogManager();
            if (logManager == null)
            {
                return string.Empty;
            }
            string result = logManager.CallStatic<string>("getIid");
            return result;
        }
        /// <summary>
        /// 获取SSID
        /// </summary>
        public static string GetSsid()
        {
            AndroidJavaClass logManager = GetLogManager();
            if (logManager == null)
            {
                return string.Empty;
            }
            string result = logManager.CallStatic<string>("getSsid");
            return result;
        }

        public static string GetUserUniqueID()
        {
            AndroidJavaClass logManager = GetLogManager();
            if (logManager == null)
            {
                return string.Empty;
            }
            string result = logManager.CallStatic<string>("getUserUniqueID");
            return result;
        }

        public static string GetClientUdid()
        {
            AndroidJavaClass logManager = GetLogManager();
            if (logManager == null)
            {
                return string.Empty;
            }
            string result = logManager.CallStatic<string>("getClientUdid");
            return result;
        }

        public static string GetOpenUdid()
        {
            AndroidJavaClass logManager = GetLogManager();
            if (logManager == null)
            {
                return string.Empty;
            }
            string result = logManager.CallStatic<string>("getOpenUdid");
            return result;
        }

        public static string GetAbSrvVersion()
        {
            return string.Empty;
        }

        /// <summary>
        /// 获取存在ab配置，建议统一客户端可见ab实验名字，使用字段方式命名，如"WIFI_EFCACY_ABTEST"
        /// </summary>
        public static string GetAbConfig(string key, string defaultValue)
        {
            AndroidJavaClass logManager = GetLogManager();
            if (logManager == null)
            {
                return string.Empty;
            }
            // defaultValue must be JSON object text; a parse failure is only logged and leaves a
            // null default for the Java call.
            AndroidJavaObject defaultObject = null;
            try
            {
                if (defaultValue != null)
                {
                    defaultObject = new AndroidJavaObject("org.json.JSONObject", new object[] { defaultValue });
                }
            }
            catch (Exception e)
            {
                Debug.Log(e.ToString());
            }
            AndroidJavaObject result = logManager.CallStatic<AndroidJavaObject>("getAbConfig", key, defaultObject);
            // The Java result is turned back into JSON text through toString; a null result gives
            // string.Empty, not defaultValue.
            if (result != null)
            {
                return result.Call<string>("toString");
            }
            return string.Empty;
        }

        /// <summary>
        /// 添加回调，不能频繁添加
        /// </summary>
        public static void AddDataChangeCallback(ILGLogDataChangeCallback dataChangeCallback)
        {
            AndroidJavaClass logManager = GetLogManager();
            if (logManager == null)
            {
                return;
            }
            // Every call registers a new proxy through addDataObserver; nothing here removes
            // observers or checks for duplicates, so repeated calls stack observers.
            LogDataChangeCallback logDataChangeCallback = new LogDataChangeCallback(dataChangeCallback);
            logManager.CallStatic("addDataObserver", logDataChangeCallback);
        }

        // JavaObject->jsonstring
        private static string AndroidObj2JsonStr(AndroidJavaObject javaObject)
        {
            // Maps null to String.Empty; otherwise it returns the Java toString, which for a
            // JSONObject is its JSON text.
            if (javaObject == null)
            {
                return String.Empty;
            }
            return javaObject.Call<string>("toString");
        }

        // dict -> java map
        private static AndroidJavaObject CreateJavaMapFromDictainary(IDictionary<string, string> parameters)
        {
            var obj = new AndroidJavaObject("java.util.HashMap");
            // Resolves HashMap.put once by JNI signature and reuses that method id for every entry
            // instead of looking it up on each insert.
            IntPtr putMethod = AndroidJNIHelper.GetMethodID(obj.GetRawClass(), "put", "(Ljava/lang/Object;Ljava/lang/Object;)Ljava/lang/Object;");
            object[] args = new object[2];

            // A null dictionary produces an empty map, not null.
            if (parameters != null)
            {
                foreach (var kvp in parameters)
                {
                    // Key and value are wrapped as java.lang.String, and using disposes the C#
                    // wrappers after put; the Java map keeps its own references to the strings.
                    using (var k = new AndroidJavaObject("java.lang.String", kvp.Key))
                    using (var v = new AndroidJavaObject("java.lang.String", kvp.Value))
                    {
                        args[0] = k;
                        args[1] = v;
                        AndroidJNI.CallObjectMethod(obj.GetRawObject(), putMethod, AndroidJNIHelper.CreateJNIArgArray(args));
                    }
                }
            }
            return obj;
        }

        // dict -> java map
        private static AndroidJavaObject CreateJavaObjMapFromDictainary(Dictionary<string, string> parameters)
        {
            var obj = new AndroidJavaObject("java.util.HashMap");
            IntPtr putMethod = AndroidJNIHelper.GetMethodID(obj.GetRawClass(), "put", "(Ljava/lang/Object;Ljava/lang/Object;)Ljava/lang/Object;");
            object[] args = new object[2];

            if (parameters != null)
            {
                foreach (var kvp in parameters)
                {
                    using (var k = new AndroidJavaObject("java.lang.String", kvp.Key))
                    {
                        args[0] = k;
                        // The value goes through String2JsonObj, so a null or non-object JSON
                        // string is stored as a null value.
                        args[1] = String2JsonObj(kvp.Value);
                        AndroidJNI.CallObjectMethod(obj.GetRawObject(), putMethod, AndroidJNIHelper.CreateJNIArgArray(args));
                    }
                }
            }
            return obj;
        }
        /// <summary>
        /// Returns null for null input and for any text the JSONObject constructor rejects; the
        /// exception is caught and logged. Example: "[1,2]" is a JSON array, not an object, so it
        /// yields null.
        /// </summary>
        private static AndroidJavaObject String2JsonObj(string param)
        {
            AndroidJavaObject jsonObj = null;
            try
            {
                if (param != null)
                {
                    jsonObj = new AndroidJavaObject("org.json.JSONObject", new object[] { param });
                }
            }
            catch (Exception e)
            {
                Debug.Log(e.ToString());
            }
            return jsonObj;
        }
        private static AndroidJavaClass GetLogManager()
        {
            // A new class handle is created on each call rather than cached.
            return new AndroidJavaClass("com.fenvadex.applog.AppLog");
        }

        /// <summary>
        /// Answers Java requests for app SSIDs and extra parameters by converting the callback's
        /// dictionaries into HashMaps, and returns null to Java when no callback is set.
        /// </summary>
        private sealed class LGAppParamCallback : AndroidJavaProxy
        {
            private readonly ILGAppParam callback;
            public LGAppParamCallback(ILGAppParam callback) : base("com.fenvadex.applog.IAppParam")
            {
                this.callback = callback;
            }

            public AndroidJavaObject getAppSSIDs(AndroidJavaObject context)
            {
                if (callback == null)
                {
                    return null;
                }
                return CreateJavaMapFromDictainary(callback.GetAppSSIDs());
            }

            public AndroidJavaObject getExtraParams()
            {
                if (callback == null)
                {
                    return null;
                }
                return CreateJavaMapFromDictainary(callback.GetExtraParams());
            }
        }

        /// <summary>
        /// Relays id and config updates to the C# observer, calling it directly inside the proxy
        /// invocation without UnityDispatcher.
        /// </summary>
        private sealed class LogDataChangeCallback : AndroidJavaProxy
        {
            private readonly ILGLogDataChangeCallback dataChangeCallback;
            public LogDataChangeCallback(ILGLogDataChangeCallback dataChangeCallback) : base("com.fenvadex.applog.IDataObserver")
            {
                this.dataChangeCallback = dataChangeCallback;
            }
            public void onIdLoaded(string did, string iid, string ssid)
            {
                if (dataChangeCallback == null)
                {
                    return;
                }
                // The did from Java is replaced by the current getDid value when that value is
                // non-empty. Example: Java passes "a" and getDid returns "b", so the listener gets
                // "b"; if getDid returns "", the listener keeps "a".
                String localDid = LGLogManager.GetDid();
                if (!string.IsNullOrEmpty(localDid))
                {
                    did = localDid;
                }
                dataChangeCallback.OnIdLoaded(did, iid, ssid);
            }

            public void onRemoteIdGet(bool changed, string oldDid, string newDid, string oldIid, string newIid, string oldSsid, string newSsid)
            {
                if (dataChangeCallback == null)
                {
                    return;
                }
                // Only newDid is overridden this way; oldDid is passed through as Java sent it.
                String localDid = LGLogManager.GetDid();
                if (!string.IsNullOrEmpty(localDid))
                {
                    newDid = localDid;
                }
                dataChangeCallback.OnRemoteIdGet(changed, oldDid, newDid, oldIid, newIid, oldSsid, newSsid);
            }

            public void onRemoteConfigGet(bool changed, AndroidJavaObject config)
            {
                if (dataChangeCallback == null)
                {
                    return;
                }
                // A null config stays null rather than becoming string.Empty as it would in
                // AndroidObj2JsonStr.
                string configStr = null;
                if (config != null)
                {
                    configStr = config.Call<String>("toString");
                }
                dataChangeCallback.OnRemoteAbConfigGet(changed, configStr);
            }

            public void onRemoteAbConfigGet(bool changed, AndroidJavaObject abConfig)
            {
                if (dataChangeCallback == null)
                {
                    return;
                }
                // As above, a null abConfig is forwarded as a null string.
                string abConfigStr = null;
                if (abConfig != null)
                {
                    abConfigStr = abConfig.Call<string>("toString");
                }
                dataChangeCallback.OnRemoteAbConfigGet(changed, abConfigStr);
            }

            public void onAbVidsChange(string s, string s1)
            {
                if (dataChangeCallback == null)
                {
                    return;
                }
                dataChangeCallback.OnAbVidsChange(s, s1);
            }
        }
    }
}
