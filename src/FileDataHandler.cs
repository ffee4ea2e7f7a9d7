/*
 * Groups static helpers built on a persistent key-value store. UserDefaultsDataHandler keeps an
 * unencrypted dictionary under the userDefaults table, and UserDefaults wraps its get, set and
 * delete calls with typed conversions. LanguageUtils and SwitchUtils persist their settings
 * through UserDefaults and write defaults back on first read, while DeviceUtils caches its device
 * identifier in PlayerPrefs instead. The remaining classes are thin wrappers for localized
 * strings, logging, the clipboard and dotted version comparison.
 */
using System;
using System.Collections.Generic;
using System.IO;
using FairyGUI;
using Firebase.Analytics;
using UnityEngine;

sealed class UserDefaultsDataHandler : DataHandler<UserDefaultsDataHandler>
{
    public override EncryptType encryptType => EncryptType.None;

    /// <summary>
    /// Replaces every stored entry with an empty dictionary and saves it straight away.
    /// </summary>
    public override void DropDB()
    {
        _userData = new Dictionary<string, object>();

        SaveUserData();
    }

    /// <summary>
    /// The table name is set before ReloadUserData so that the reload targets userDefaults.
    /// </summary>
    protected override void OnInit()
    {
        _configRelativeURL = null;
        _tableName = "userDefaults";

        ReloadUserData();
    }
}

/// <summary>
/// Static wrappers over the UserDefaultsDataHandler singleton; setters store the value as given,
/// and getters convert the raw object when it is read.
/// </summary>
public class UserDefaults
{
    #region 通用

    public static bool ContainsUserDefaults(string key)
    {
        // A key whose stored value is null counts as absent, because only the GetUserData result
        // is checked.
        return DataHandler<UserDefaultsDataHandler>.Instance.GetUserData(key) != null;
    }

    public static void RemoveObjectFromUserDefaults(string key)
    {
        DataHandler<UserDefaultsDataHandler>.Instance.DelUserData(key);
    }

    #endregion

    #region 字符串

    public static void SetStringToUserDefaults(string value, string key)
    {
        DataHandler<UserDefaultsDataHandler>.Instance.SetUserData(key, value);
    }

    public static string StringFromUserDefaults(string key)
    {
        // Each typed getter passes the raw stored object through ObjectConvert, so the converter
        // decides what a missing key yields.
        string value = ObjectConvert.toString(DataHandler<UserDefaultsDataHandler>.Instance.GetUserData(key));
        return value;
    }

    #endregion


    #region 布尔

    public static void SetBoolToUserDefaults(bool value, string key)
    {
        DataHandler<UserDefaultsDataHandler>.Instance.SetUserData(key, value);
    }

    public static bool BoolFromUserDefaults(string key)
    {
        bool value = ObjectConvert.toBool(DataHandler<UserDefaultsDataHandler>.Instance.GetUserData(key));
        return value;
    }

    #endregion


    #region 整型

    public static void SetIntegerToUserDefaults(int value, string key)
    {
        DataHandler<UserDefaultsDataHandler>.Instance.SetUserData(key, value);
    }

    public static int IntegerFromUserDefaults(string key)
    {
        int value = ObjectConvert.toInt(DataHandler<UserDefaultsDataHandler>.Instance.GetUserData(key));
        return value;
    }

    #endregion


    #region 浮点

    public static void SetFloatToUserDefaults(float value, string key)
    {
        DataHandler<UserDefaultsDataHandler>.Instance.SetUserData(key, value);
    }

    public static float FloatFromUserDefaults(string key)
    {
        float value = ObjectConvert.toFloat(DataHandler<UserDefaultsDataHandler>.Instance.GetUserData(key));
        return value;
    }

    #endregion

    #region 任意类型

    public static void SetObjectToUserDefaults(object value, string key)
    {
        DataHandler<UserDefaultsDataHandler>.Instance.SetUserData(key, value);
    }

    public static object ObjectFromUserDefaults(string key)
    {
        object value = (DataHandler<UserDefaultsDataHandler>.Instance.GetUserData(key));
        return value;
    }

    #endregion

    #region 自定义值

    /// <summary>
    /// Reads a value and, on first use, writes defaultValue back, so later calls return the stored
    /// value even if they pass a different default. Example: the first call with 5 stores and
    /// returns 5, and a later call with 9 still returns 5.
    /// </summary>
    public static object getCustomValue(string key, object defaultValue)
    {
        object value = ObjectFromUserDefaults(key);

        if (value == null)
        {
            value = defaultValue;
            SetObjectToUserDefaults(value, key);
        }

        return value;
    }

    public static void setCustomValue(object value, string key)
    {
        SetObjectToUserDefaults(value, key);
    }

    #endregion
}

public sealed class DeviceUtils
{
    public const string IPhone10Name3 = "iPhone10,3";
    public const string IPhone10Name6 = "iPhone10,6";
    public const string IPhone11Name2 = "iPhone11,2";
    public const string IPhone11Name4 = "iPhone11,4";
    public const string IPhone11Name6 = "iPhone11,6";
    public const string IPhone11Name8 = "iPhone11,8";
    public const string IPhone12Name1 = "iPhone12,1";
    public const string IPhone12Name3 = "iPhone12,3";
    public const string IPhone12Name5 = "iPhone12,5";
    public const string DefaultMacString = "00000000000000000000000000000000";
    public const string DeviceUuidString = "DeviceUuidString";

    #region 设备类型判定方法

    /// <summary>
    /// Exact model strings checked by CheckIsTopBang; any model not in this list gives false.
    /// </summary>
    public static List<string> IPhoneDeviceTypeList = new List<string>()
        {IPhone10Name3, IPhone10Name6, IPhone11Name8, IPhone11Name2, IPhone11Name4, IPhone11Name6};

    public static bool CheckIsTopBang()
    {
        Debug.Log("SystemInfo.deviceModel " + SystemInfo.deviceModel);
        return IPhoneDeviceTypeList.Contains(SystemInfo.deviceModel);
    }

    #endregion


    #region 获取设备唯一ID

    //安卓同学先获取deviceID,如果没有，就获取androidID，如果未空字符串，就读取mac地址,如果mac地址为空，就产生随机数通过UUID算法来获取一个唯一的标识符
    //苹果同学直接就获取mac地址,如果mac地址为空，就产生随机数通过UUID算法来获取一个唯一的标识符
    //其他的几个平台 暂时没有使用过就直接使用随机数
    //经测试验证，这个方案可以最大程度的获取到设备的唯一标识
    public static string GenerateGlobalUniqueIdentifier()
    {
        //获取设备唯一标识
        string deviceUniqueIdentifier = GetDeviceUniqueIdentifier();

        //将设备标识存储
        PlayerPrefs.SetString(DeviceUuidString, deviceUniqueIdentifier);

        // GetDeviceUniqueIdentifier returns the cached value once DeviceUuidString is set, so
        // later calls write back the same string and only the first call stores a newly made one.
        PlayerPrefs.Save();

        Debug.Log("get did: " + deviceUniqueIdentifier);
        return deviceUniqueIdentifier;
    }

    public static string GetDeviceUniqueIdentifier()
    {
        // The PlayerPrefs copy is returned when present, so the chain below runs only until
        // GenerateGlobalUniqueIdentifier has saved a result. Calling this method alone never
        // saves, so two calls before any save can return two different GUIDs.
        if (PlayerPrefs.HasKey(DeviceUuidString))
        {
            return PlayerPrefs.GetString(DeviceUuidString);
        }

        Debug.LogWarning("create new did");

        /// <summary>
        /// 最终返回的设备全局唯一标识
        /// </summary>
        string deviceIdentifier;

        // Any exception from the Java bridge calls below lands in the outer catch and yields a
        // random GUID.
        try
        {
            //先尝试获取deviceID
            deviceIdentifier = "";

            AndroidJavaObject up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = up.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaObject context = new AndroidJavaClass("android.content.Context");
            string TELEPHONY_SERVICE = context.GetStatic<string>("TELEPHONY_SERVICE");
            AndroidJavaObject telephonyManager = currentActivity.Call<AndroidJavaObject>("getSystemService",
                TELEPHONY_SERVICE);
            bool isDidEmpty = false;
            try
            {
                // If getDeviceId returns null without throwing, isDidEmpty stays false and the
                // empty string sends control straight to the MAC step, skipping ANDROID_ID.
                deviceIdentifier = telephonyManager.Call<string>("getDeviceId");
            }
            catch
            {
                isDidEmpty = true;
            }

            if (deviceIdentifier == null)
            {
                deviceIdentifier = "";
            }

            //如果没有获取到设备deviceId
            if (isDidEmpty)
            {
                //就获取androidID
                AndroidJavaObject secureClass =
                    new AndroidJavaClass("android.provider.Settings$Secure");
                // ANDROID_ID is read only when getDeviceId threw.
                string ANDROID_ID = secureClass.GetStatic<string>("ANDROID_ID");
                AndroidJavaObject contentResolver = currentActivity.Call<AndroidJavaObject>("getContentResolver");
                deviceIdentifier = secureClass.CallStatic<string>("getString", contentResolver, ANDROID_ID);

                if (deviceIdentifier == null)
                {
                    deviceIdentifier = "";
                }
            }

            //如果还没有获取到，为空字符串
            if (deviceIdentifier == "")
            {
                //就获取设备mac地址

                string mac = DefaultMacString;
                try
                {
                    // Reads the first line of the wlan0 address file; if that fails, mac keeps
                    // DefaultMacString and the check below turns it into a GUID.
                    StreamReader sr = new StreamReader("/sys/class/net/wlan0/address");
                    // If ReadLine returns null, the Replace below throws and the outer catch
                    // returns a GUID.
                    mac = sr.ReadLine();
                    sr.Close();
                }
                catch (Exception e)
                {
                    Debug.LogWarning(e);
                }

                // Strips the colons, so a value such as aa:bb:cc:dd:ee:ff becomes aabbccddeeff
                // before the comparison and hashing.
                deviceIdentifier = mac.Replace(":", "");
            }

            //如果设备mac地址为空
            if (deviceIdentifier == DefaultMacString)
            {
                //表示设备非常特殊,就用UUID算法生成一个唯一的标识符
                Guid g1 = Guid.NewGuid();
                return g1.ToString();
            }

            // A found identifier is hashed, so the saved id is 32 lowercase hex characters: two
            // per byte of the 16-byte MD5 digest.
            return GetMd5Hash(deviceIdentifier);
        }
        catch (Exception e)
        {
            Debug.LogWarning(e);
            //表示设备非常特殊,就用UUID算法生成一个唯一的标识符
            Guid g1 = Guid.NewGuid();
            return g1.ToString();
        }
    }

    /// <summary>
    /// 利用MD5加密字符串
    /// </summary>
    /// <param name="input">需要加密的字符串</param>
    /// <returns>加密后的字符串</returns>
    private static string GetMd5Hash(string input)
    {
        // An empty input returns an empty string without any hashing.
        if (input == "")
        {
            return "";
        }

        //创建md5对象
        var md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();

        // 将输入字符串转换成字节数组并计算哈希数据
        byte[] data = md5.ComputeHash(System.Text.Encoding.Default.GetBytes(input));

        // 创建一个 Stringbuilder 来收集字节并创建字符串
        var sBuilder = new System.Text.StringBuilder();

        // 循环遍历哈希数据的每一个字节并格式化为十六进制字符串
        for (int i = 0; i < data.Length; i++)
        {
            sBuilder.Append(data[i].ToString("x2")); // 加密结果"x2"结果为32位,"x3"结果为48位,"x4"结果为64位
        }

        // 返回十六进制字符串
        return sBuilder.ToString();
    }
    #endregion
}

public sealed class LanguageUtils
{
    public const string AppLanguage = "AppLanguage";
    public const string SysLanguage = "SysLanguage";

    /// <summary>
    /// Codes accepted as the app language; a stored de, es, pt or fr is replaced by zh_CN in
    /// GetCurrentLanguage.
    /// </summary>
    public static List<string> LanguageList = new List<String>()
        {LanguageZH, LanguageEN, LanguageZH_H, LanguageJP, LanguageKO};

    public const string LanguageZH = "zh_CN";
    public const string LanguageZH_H = "zh_Hant"; //繁体中文
    public const string LanguageEN = "en";
    public const string LanguageDE = "de";
    public const string LanguageES = "es";
    public const string LanguagePT = "pt";
    public const string LanguageFR = "fr";
    public const string LanguageJP = "jp"; //日语
    public const string LanguageKO = "ko"; //韩语

    //格式化游戏语言
    public static void SetCurrentLanguage(string language)
    {
        UserDefaults.SetStringToUserDefaults(language, AppLanguage);
    }

    public static void SetSystemLanguage(string language)
    {
        UserDefaults.SetStringToUserDefaults(language, SysLanguage);
    }

    // 获取当前设置的语言
    public static string GetCurrentLanguage()
    {
        // Resolves the language and saves whatever it changes. It records the system language and
        // resets the app language to it when it differs from the recorded one. It then fills an
        // empty app language from the system and replaces any value outside LanguageList with
        // zh_CN. Example: recorded en, device now Korean, app language en; both settings become ko
        // and ko is returned.
        string currentLanguage = UserDefaults.StringFromUserDefaults(AppLanguage);

        string currentSystemLanguage = getCurrentSystemLanguage();

        string sysLanguage = UserDefaults.StringFromUserDefaults(SysLanguage);
        if (string.IsNullOrEmpty(sysLanguage))
        {
            sysLanguage = currentSystemLanguage;
            SetSystemLanguage(sysLanguage);
        }
        else if (sysLanguage != currentSystemLanguage)
        {
            sysLanguage = currentSystemLanguage;
            SetSystemLanguage(sysLanguage);

            //系统语言发生变化了 app语言更改为系统语言
            currentLanguage = currentSystemLanguage;
            SetCurrentLanguage(currentLanguage);
        }

        if (string.IsNullOrEmpty(currentLanguage))
        {
            currentLanguage = currentSystemLanguage;
            SetCurrentLanguage(currentLanguage);
        }
        else if (!LanguageList.Contains(currentLanguage))
        {
            // getCurrentSystemLanguage only returns listed codes, so only a stored app language
            // set through SetCurrentLanguage, such as de, reaches this branch.
            currentLanguage = LanguageZH;
            SetCurrentLanguage(currentLanguage);
        }

        LogUtils.Log("currentLanguage " + currentLanguage);
        return currentLanguage;
    }

    private static string getCurrentSystemLanguage()
    {
        string languageTypeResult = string.Empty;

        // Only Chinese, Japanese and Korean are mapped; every other system language gives en.
        var sl = Application.systemLanguage;
        if (sl == SystemLanguage.Chinese || sl == SystemLanguage.ChineseSimplified)
        {
            languageTypeResult = LanguageZH;
        }
        else if (sl == SystemLanguage.ChineseTraditional)
        {
            languageTypeResult = LanguageZH_H;
        }
        else if (sl == SystemLanguage.Japanese)
        {
            languageTypeResult = LanguageJP;
        }
        else if (sl == SystemLanguage.Korean)
        {
            languageTypeResult = LanguageKO;
        }
        else
        {
            languageTypeResult = LanguageEN;
        }


        return languageTypeResult;
    }

    public static bool IsChineseLanguage()
    {
        // Goes through GetCurrentLanguage, so even this check may write updated language settings.
        return GetCurrentLanguage() == LanguageZH;
    }

    public static string GetLocalizedFileName(string key)
    {
        // Example: key jp gives Localizable-jp.json.
        return $"Localizable-{key}.json";
    }

    public static string GetCurrentLocalizedFileName()
    {
        return GetLocalizedFileName(GetCurrentLanguage());
    }

    public static string GetLocalizedFileNameWithXML()
    {
        return GetLocalizedFileNameWithXML(GetCurrentLanguage());
    }

    public static string GetLocalizedFileNameWithXML(string key)
    {
        LogUtils.Log("GetCurrentLanguage " + key);

        // Example: key en gives LocalizableXML-en.xml.
        return $"LocalizableXML-{key}.xml";
    }
}

public sealed class LocalizedUtils
{
    //获取当前的国际化字符串
    public static string StringForKey(string key)
    {
        // Every lookup and every Format overload goes through the LocalizableDataHandler
        // singleton.
        return ConfigHandler<LocalizableDataHandler>.Instance.LocalizedStringForKey(key, true);
    }

    //带参数的参数
    public static string Format(string format)
    {
        // With no arguments the looked-up text is returned as is, so braces in it are not treated
        // as placeholders.
        return StringForKey(format);
    }

    //带参数的参数
    public static string Format(string format, object arg0)
    {
        // The localized text serves as the composite format, so its placeholders must match the
        // arguments; a text containing {1} with only one argument makes string.Format throw
        // FormatException.
        return string.Format(StringForKey(format), arg0);
    }

    //带参数的参数
    public static string Format(string format, params object[] args)
    {
        return string.Format(StringForKey(format), args);
    }

    //带参数的参数
    public static string Format(string format, object arg0, object arg1)
    {
        return string.Format(StringForKey(format), arg0, arg1);
    }

    //带参数的参数
    public static string Format(string format, object arg0, object arg1, object arg2)
    {
        return string.Format(StringForKey(format), arg0, arg1, arg2);
    }
}

public class LogUtils
{
    public static void Log(string log)
    {
        Debug.Log("*************** game log " + log);
    }

    public static void PropertyTestLog(string log)
    {
        // Skips logging in production; otherwise the seconds since startup are appended with no
        // separator, which is why callers end their messages with a space.
        if (CommonConfig.IsProduction()) return;
        Debug.Log(log + Time.realtimeSinceStartup);
    }
}

public sealed class SwitchUtils
{
    private const string TapticSwitch = "TapticEngineSwitch";

    #region 通用

    public static bool getCustomSwitch(string key)
    {
        // Switches are stored as the strings yes and no. A missing or empty value is replaced by
        // the default and saved, and only an exact yes reads as true.
        return getCustomSwitch(key, "yes");
    }

    public static bool getCustomSwitch(string key, string defaultValue)
    {
        string value = UserDefaults.StringFromUserDefaults(key);

        if (value == null || value == "")
        {
            value = defaultValue;
            UserDefaults.SetStringToUserDefaults(value, key);
        }

        return value == "yes";
    }

    public static void setCustomSwitch(bool value, string key)
    {
        UserDefaults.SetStringToUserDefaults(value ? "yes" : "no", key);
    }

    #endregion
    #region 震动开关

    public static bool GetTapticEngineSwitch()
    {
        // On first read, stores true and also sets CommonConfig.TapticEngine; later reads return
        // the stored bool without touching CommonConfig.
        if (!UserDefaults.ContainsUserDefaults(TapticSwitch))
        {
            UserDefaults.SetBoolToUserDefaults(true, TapticSwitch);
            CommonConfig.TapticEngine = true;
            return true;
        }

        return UserDefaults.BoolFromUserDefaults(TapticSwitch);
    }

    public static void ONOFFTapticEngineSwitch(bool onoff)
    {
        // Keeps the stored setting and CommonConfig.TapticEngine in step.
        UserDefaults.SetBoolToUserDefaults(onoff, TapticSwitch);
        CommonConfig.TapticEngine = onoff;
    }

    #endregion
}

public sealed class UniClipUtils
{
    public static void CopyCodeToString(string str)
    {
        // Thin wrappers over UniClipboard with no checks of their own.
        UniClipboard.SetText(str);
    }

    public static string GetShearPlateString()
    {
        string str = UniClipboard.GetText();
        return str;
    }
}

public sealed class VersionUtils
{
    public static bool CompareAppVersion(string version)
    {
        // Returns true only when the given version is newer than the running app's version; a null
        // version gives false.
        if (version == null)
        {
            return false;
        }

        return CompareAppVersionMore(Application.version, version);
    }

    public static bool CompareAppVersionMore(string version1, string version2)
    {
        // Compares the dotted parts as integers and returns true only when version2 is higher;
        // equal versions give false. Missing parts count as 0, so 1.2 and 1.2.0 are equal.
        // Example: 1.2 against 1.10 compares 2 with 10 and returns true.
        if (string.IsNullOrEmpty(version1) || string.IsNullOrEmpty(version2))
        {
            return false;
        }

        bool v10Is = false;

        string[] v1 = version1.Split(new[] {'.'});
        string[] v2 = version2.Split(new[] {'.'});

        int maxCount = Math.Max(v1.Length, v2.Length);

        for (int i = 0; i < maxCount; i++)
        {
            int v10 = 0;
            int v20 = 0;

            if (i < v1.Length)
            {
                v10 = ObjectConvert.toInt(v1[i]);
            }

            if (i < v2.Length)
            {
                v20 = ObjectConvert.toInt(v2[i]);
            }

            // The first unequal part decides the result, and later parts are not examined.
            if (v20 > v10)
            {
                //client < server
                v10Is = true;
                break;
            }
            else if (v20 < v10)
            {
                //client > server
                v10Is = false;
                break;
            }
        }

        return v10Is;
    }
}
