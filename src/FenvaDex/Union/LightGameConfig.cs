/*
 * Builds the SDK startup configuration on the Java side through a fluent C# wrapper. Builder
 * creates one Java LGConfig$Builder, and each setter forwards its argument to a Java method named
 * by a string and returns the same C# Builder, so calls can be chained. Build asks the Java
 * builder for the finished config and wraps it in LightGameConfig. Setters may be called in any
 * order before Build. Other code in the assembly reaches the wrapped Java object through Handle.
 */
using AndroidJavaClass = UnityEngine.AndroidJavaClass;
using AndroidJavaObject = UnityEngine.AndroidJavaObject;
using AndroidJavaProxy = UnityEngine.AndroidJavaProxy;
using UnityEngine;

namespace FenvaDex.Union
{
    public sealed class LightGameConfig
    {

		/// <summary>
		/// SLIENT: 如果之前登录过，那么回调一次自动登录成功（一定获取到用户信息），如果之前没登录过，回调一次登录失败
		/// NORMAL: 回调两次，一次是自动登录，如果自动登录失败，回调登录失败，回调二次是手动登录，手动登录成功才会获取到用户信息
		/// NO_USE_LOGIN : 关闭登录功能
		/// </summary>
		public enum LoginMode
		{
			/// <summary>
			/// Names are used as they stand; the LoginMode setter below turns them into the
			/// integers the Java builder receives.
			/// </summary>
			SLIENT,
			NORMAL,
			NO_USE_LOGIN
		}
		/// <summary>
		/// Java config object produced by the Java builder's build call.
		/// </summary>
		private AndroidJavaObject GameConfig;
		
		internal LightGameConfig(AndroidJavaObject GameConfig)
        {
			this.GameConfig = GameConfig;
		}

		/// <summary>
		/// Internal accessor for the wrapped Java config; since the field is private, this is the
		/// only way other code reaches it.
		/// </summary>
		internal AndroidJavaObject Handle {get { return GameConfig;} }

		public sealed class Builder
        {
			/// <summary>
			/// The Java builder every setter writes into. It is created in the constructor, so a
			/// Builder is ready as soon as it exists.
			/// </summary>
			private AndroidJavaObject builder;
			public Builder()
            {
				// The $ is the JNI form of a Java nested class name, so this creates an instance
				// of LGConfig's inner Builder class.
				builder = new AndroidJavaObject("com.ss.union.gamecommon.LGConfig$Builder");
			}

			/// <summary>
			/// 配置竖屏小游戏
			/// </summary>
			/// <param name="enable_play">true-竖屏小游戏启用,false-竖屏小游戏禁用</param>
			/// <returns></returns>
			public Builder EnablePlay(bool enable_play)
            {
				// The Java call's return value is discarded. Chaining rests on returning this C#
				// wrapper, not on what the Java method returns.
				builder.Call<AndroidJavaObject>("enablePlay", enable_play);
				return this;
            }

			/// <summary>
			/// 特殊版本禁止，区别于EnablePlay(此方法优先级高于 EnablePlay)
			/// </summary>
			/// <param name="ab_version"></param>
			/// <returns></returns>
			public Builder AbTestVersion(string ab_version)
            {
				builder.Call<AndroidJavaObject>("abTestVersion", ab_version);
				return this;
            }


			/// <summary>
			/// 设置游戏ID
			/// </summary>
			/// <param name="appID"></param>
			/// <returns></returns>
			public Builder AppID(string appID)
            {
				builder.Call<AndroidJavaObject>("appID", appID);
				return this;
            }

			/// <summary>
			/// 设置游戏名称
			/// </summary>
			/// <param name="name"></param>
			/// <returns></returns>
			public Builder AppName(string name)
            {
				builder.Call<AndroidJavaObject>("appName", name);
				return this;
            }

			/// <summary>
			/// 设置开发者名称
			/// </summary>
			/// <param name="name"></param>
			/// <returns></returns>
			public Builder AppCompanyName(string name)
            {
				builder.Call<AndroidJavaObject>("appCompanyName", name);
				return this;
            }

			/// <summary>
			/// 设置用户隐私文档更新日期
			/// </summary>
			/// <param name="updateTime"></param>
			/// <param name="validTime"></param>
			/// <returns></returns>
			public Builder AppPrivacyTime(PrivacyTime updateTime,PrivacyTime validTime)
            {
				// Each PrivacyTime becomes a Java PrivacyTime built from Year, Month and Day in
				// that argument order, so the order must match the Java constructor.
				AndroidJavaObject update_time = new AndroidJavaObject("com.ss.union.gamecommon.model.PrivacyTime",   updateTime.Year,updateTime.Month, updateTime.Day);
				AndroidJavaObject valid_time = new AndroidJavaObject("com.ss.union.gamecommon.model.PrivacyTime", validTime.Year , validTime.Month, validTime.Day);
				// Update time goes first and valid time second, mirroring this method's parameter
				// order.
				builder.Call<AndroidJavaObject>("appPrivacyTime", update_time, valid_time);
				return this;
            }

			/// <summary>
			/// 设置开发者注册地址
			/// </summary>
			/// <param name="address"></param>
			/// <returns></returns>
			public Builder AppCompanyRegisterAddress(string address)
            {
				builder.Call<AndroidJavaObject>("appCompanyRegisterAddress", address);
				return this;
            }


            #region 教程中暂时不用了的参数的具体用法
            /// <summary>
            /// 投放渠道
            /// </summary>
            /// <param name="channel"></param>
            /// <returns></returns>
            public Builder Channel(string channel)
            {
				builder.Call<AndroidJavaObject>("mChannel", channel);
				return this;
            }

			/// <summary>
			/// 是否允许付费
			/// </summary>
			/// <param name="paid"></param>
			/// <returns></returns>
			public Builder Paid(bool paid)
            {
				builder.Call<AndroidJavaObject>("paid", paid);
				return this;
            }

			/// <summary>
			/// 用户年龄
			/// </summary>
			/// <param name="age"></param>
			/// <returns></returns>
			public Builder Age(int age)
            {
				builder.Call<AndroidJavaObject>("age", age);
				return this;
            }

			/// <summary>
			/// 设置关键词多个以 , 分割
			/// </summary>
			/// <param name="keywords"></param>
			/// <returns></returns>
			public Builder Keywords(string keywords)
            {
				builder.Call<AndroidJavaObject>("keywords", keywords);
				return this;
            }

			/// <summary>
			/// 设置扩展字段
			/// </summary>
			/// <param name="data"></param>
			/// <returns></returns>
			public Builder Data(string data)
            {
				builder.Call<AndroidJavaObject>("data", data);
				return this;
            }

			/// <summary>
			/// 设置状态栏主题样式
			/// </summary>
			/// <param name="titleBarTheme"> 0-暗色主题, 1-亮色主题</param>
			/// <returns></returns>
			public Builder TitleBarTheme(int titleBarTheme)
			{
				builder.Call<AndroidJavaObject>("titleBarTheme", titleBarTheme);
				return this;
			}

			/// <summary>
			/// 设置通知栏是否显示游戏下载进度
			/// </summary>
			/// <param name="allowShowNotify"></param>
			/// <returns></returns>
			public Builder AllowShowNotify(int allowShowNotify)
            {
				// Takes an int rather than a bool, so the value reaches the Java method as an int.
				builder.Call<AndroidJavaObject>("allowShowNotify", allowShowNotify);
				return this;
            }

			/// <summary>
			/// 是否开启debug日志
			/// </summary>
			/// <param name="debug"></param>
			/// <returns></returns>
			public Builder Debug(bool debug)
            {
				builder.Call<AndroidJavaObject>("debug", debug);
				return this;
            }

			/// <summary>
			/// 锁屏是否显示落地页
			/// </summary>
			/// <param name="allowShowPageWhenScreenLock"></param>
			/// <returns></returns>
			public Builder AllowShowPageWhenScreenLock(bool allowShowPageWhenScreenLock)
            {
				builder.Call<AndroidJavaObject>("allowShowPageWhenScreenLock", allowShowPageWhenScreenLock);
				return this;
            }

			/// <summary>
			/// 过滤下载，值从LGDownloadNetWorkType中获取
			/// </summary>
			/// <param name="directDownloadNetworkType">LG.DownloadNetWorkType.ALL| LG.DownloadNetWorkType.Wifi</param>
			/// <returns></returns>
			public Builder DirectDownloadNetworkType(int[] directDownloadNetworkType)
            {
				// The C# int array is passed as one Java int array argument, so the Java method
				// receives all the network types together.
				builder.Call<AndroidJavaObject>("directDownloadNetworkType", directDownloadNetworkType);
				return this;
            }

			/// <summary>
			/// 是否使用 TextureView
			/// </summary>
			/// <param name="useTextureView"></param>
			/// <returns></returns>
			public Builder UseTextureView(bool useTextureView)
            {
				builder.Call<AndroidJavaObject>("useTextureView", useTextureView);
				return this;
            }

			/// <summary>
			/// 是否支持多进程
			/// </summary>
			/// <param name="supportMultiProcess"></param>
			/// <returns></returns>
			public Builder SupportMultiProcess(bool supportMultiProcess)
            {
				builder.Call<AndroidJavaObject>("supportMultiProcess", supportMultiProcess);
				return this;
			}

			/// <summary>
			/// Maps the enum onto the integers the Java builder takes: SLIENT sends 1, NORMAL sends
			/// 2 and NO_USE_LOGIN sends -1. A value outside these three, such as one cast from an
			/// int, makes no Java call and leaves whatever login mode the Java builder already had.
			/// </summary>
			public Builder LoginMode(LoginMode mode)
            {
				// The enum is written with its full name because, inside Builder, the bare name
				// LoginMode resolves to this method.
				if(mode == Union.LightGameConfig.LoginMode.SLIENT)
                {
					builder.Call<AndroidJavaObject>("loginMode", 1);
				} else if (mode == Union.LightGameConfig.LoginMode.NORMAL)
                {
					builder.Call<AndroidJavaObject>("loginMode", 2);
				} else if (mode == Union.LightGameConfig.LoginMode.NO_USE_LOGIN)
                {
					builder.Call<AndroidJavaObject>("loginMode", -1);
				}
				return this;
            }

			/// <summary>
			/// 一键登录配置
			/// </summary>
			/// <param name="config"></param>
			/// <returns></returns>
			public Builder OneKeyLogin(LGOneKeyLoginConfig config)
            {
				// A separate Java LGOneKeyLoginConfig is filled first, with three pairs of values
				// from config (the CM, CU and CT fields), one Java setter per pair. Only then is
				// it handed to the builder.
				AndroidJavaObject oneKeyLoginConfig = new AndroidJavaObject("com.ss.union.gamecommon.LGOneKeyLoginConfig");
				oneKeyLoginConfig.Call<AndroidJavaObject>("setCMSetting", config.mCMAppId, config.mCMAppKey);
				oneKeyLoginConfig.Call<AndroidJavaObject>("setCUSetting", config.mCUAppKey, config.mCUAppSecret);
				oneKeyLoginConfig.Call<AndroidJavaObject>("setCTSetting", config.mCTAppKey, config.mCTAppSecret);
				builder.Call<AndroidJavaObject>("oneKeyLogin", oneKeyLoginConfig);
				return this;
			}

			/// <summary>
			/// 是否显示一键登录失败后的 Toast
			/// </summary>
			/// <param name="showFailToast"></param>
			/// <returns></returns>
			public Builder ShowFailToast(bool showFailToast)
            {
				builder.Call<AndroidJavaObject>("showFailToast", showFailToast);
				return this;
            }

			/// <summary>
			/// 是否显示悬浮球 true-显示  false-不显示
			/// </summary>
			/// <param name="enableFloatBall"></param>
			/// <returns></returns>
			public Builder EnableFloatBall(bool enableFloatBall)
			{
				builder.Call<AndroidJavaObject>("enableFloatBall", enableFloatBall);
				return this;
			}


			/// <summary>
			/// 是否显示抖音Logo true-显示 不显示  false-不显示
			/// </summary>
			/// <param name="showDefaultLogo"></param>
			/// <returns></returns>
			public Builder ShowDefaultLogo(bool showDefaultLogo)
			{
				builder.Call<AndroidJavaObject>("showDefaultLogo", showDefaultLogo);
				return this;
			}

			/// <summary>
			/// 用户是否需要授权昵称头像；不需要授权则弹框只显示Logo、游戏名和切换账号Item
			/// </summary>
			/// <param name="isRequestNickSystem"></param>
			/// <returns></returns>
			public Builder RequestNickSystem(bool isRequestNickSystem)
			{
				builder.Call<AndroidJavaObject>("requestNickSystem", isRequestNickSystem);
				return this;
			}

			public LightGameConfig Build()
            {
				// Each call invokes the Java build method again and wraps the Java object it
				// returns in a new LightGameConfig.
				return new LightGameConfig(builder.Call<AndroidJavaObject>("build"));
			}
            #endregion
		}
    }
}
