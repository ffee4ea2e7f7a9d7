/*
 * Runs the startup sequence as a state machine that advances once per frame. Awake sets the step
 * to StepNone with status Begin and registers Update with Timers. Each Update either runs the
 * current step (Begin becomes Waiting, then DoLoadingStep) or, once a step has reported Complete,
 * moves to the next LoadingStep value through StepIn. A step finishes inline, from a coroutine, or
 * from SDK, NTP and login events; each event calls StepComplete only while its own step is
 * current. Every completion also refreshes the user id label and reports the step to StatManager.
 * onGObjectDestroy, called on Dispose, undoes the subscriptions made in Awake.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace LoadingUI
{
    public class LoadingNode : GComponent {
        /// <summary>
        /// Step names passed to the gt_game_init stat call; a step missing from this map is
        /// reported with null.
        /// </summary>
        public static Dictionary<LoadingStep,string> loadingStepDesc = new Dictionary<LoadingStep, string>() {
            {LoadingStep.StepInitSDK, "初始化SDK"},
            {LoadingStep.StepLoadInitAsset, "加载初始化资源"},
            {LoadingStep.StepShowLabel, "检查版本号"},
            {LoadingStep.StepCheckLocalData, "加载本地数据"},
            {LoadingStep.StepNTP, "获取服务器时间"},
            {LoadingStep.StepLogin, "登录"},
            {LoadingStep.StepCheckGuide, "检查引导"},
            {LoadingStep.StepInitScene, "初始化游戏场景"},
            {LoadingStep.StepReplaceScene, "切换游戏场景"},
        };
        private LoadingStep _loadingStep;//loading 的步骤
        private LoadingStepStatus _loadingStatus;//当前加载步骤的状态
        public const string DeleteVersionCode = "0.0.0";//清空所有数据的版本号
        public const string hasAgreePrivacyPolicyKey = "hasAgreePrivacyPolicy";
        public LoadingAdapterNode adapterNode;
        public const string URL = "ui://qzw832sixj2qz";

        /// <summary>
        /// Thin wrapper over _loadingStep; the event handlers read the field directly, which gives
        /// the same value.
        /// </summary>
        protected LoadingStep LoadingStep {
            get
            {
                return _loadingStep;
            }
            set
            {
                _loadingStep = value;
            }
        }

        protected LoadingStepStatus LoadingStatus
        {
            get
            {
                return _loadingStatus;
            }
            set
            {
                _loadingStatus = value;
            }
        }

        public override void ConstructFromResource()
        {
            base.ConstructFromResource();
            Awake();
        }

        public override void Dispose()
        {
            onGObjectDestroy();
            base.Dispose();
        }

        private void Awake()
        {
            LogUtils.PropertyTestLog("Profile LoadingNode Awake ");
            // Starting at StepNone with Begin makes the first Update run the StepNone case, which
            // completes at once; the Update after that moves to StepInitSDK.
            LoadingStatus = LoadingStepStatus.LoadingStepBegin;
            LoadingStep = LoadingStep.StepNone;
            // Update then runs every frame until onGObjectDestroy removes it; without that removal
            // the timer would keep calling this node after disposal.
            Timers.inst.AddUpdate(Update);
            Global.OnPause += OnApplicationPause;
            // These are shared events that can fire at any time, so each handler checks the
            // current step and ignores events that arrive outside it.
            Singleton<NTPManager>.Instance.synchronizeSuccEvent += ntpHttpSuccEvent;
            Singleton<NTPManager>.Instance.synchronizeFailEvent += ntpHttpFailEvent;
            DataHandler<UserBaseDataHandler>.Instance.loginEndEvent += LoginEndEvent;
            LGSDKManager.OnInitSuccess += LGSDKManager_OnInitSuccess;
        }

        private void onGObjectDestroy()
        {
            LGSDKManager.OnInitSuccess -= LGSDKManager_OnInitSuccess;
            DataHandler<UserBaseDataHandler>.Instance.loginEndEvent -= LoginEndEvent;
            Timers.inst.Remove(Update);
            Singleton<NTPManager>.Instance.synchronizeSuccEvent -= ntpHttpSuccEvent;
            Singleton<NTPManager>.Instance.synchronizeFailEvent -= ntpHttpFailEvent;
            Global.OnPause -= OnApplicationPause;
        }

        private void LGSDKManager_OnInitSuccess()
        {
            // Completes the SDK step only when the event arrives during StepInitSDK and the
            // manager also reports itself initialized.
            if (_loadingStep == LoadingStep.StepInitSDK && LGSDKManager.Instance.initialized)
            {
                StepComplete();
            }
        }

        private void LoginEndEvent()
        {
            // Login completion counts only while the login step is current.
            if (_loadingStep == LoadingStep.StepLogin)
            {
                StepComplete();
            }
        }

        private void ntpHttpSuccEvent()
        {
            if (_loadingStep == LoadingStep.StepNTP)
            {
                StepComplete();
            }
        }

        private void ntpHttpFailEvent()
        {
            // A failed time sync also completes StepNTP, so loading goes on whether or not the
            // sync succeeds.
            if (_loadingStep == LoadingStep.StepNTP)
            {
                StepComplete();
            }
        }

        //检查引导是否完成
        private void CheckGuide()
        {
            // When config does not allow skipping, the step completes at once with no prompt.
            if (!CommonConfig.canSkipGuide)
            {
                StepComplete();
                return;
            }

            // Either alert button sets this flag, which stops the prompt on later checks.
            bool skipGuidAlert = UserDefaults.BoolFromUserDefaults("SkipGuide");
            // The prompt appears only when some guide is incomplete and the flag is unset;
            // meanwhile the status stays Waiting until a button calls StepComplete.
            if (!DataHandler<GuideDataHandler>.Instance.CheckAllGuideComplete() && !skipGuidAlert)
            {
                CommonUI.SimpleAlertWindow alert = new CommonUI.SimpleAlertWindow("测试跳过引导", "是否要跳过所有引导!",
                    () => {
                        UserDefaults.SetBoolToUserDefaults(true, "SkipGuide");
                        // The confirm path marks every guide complete before the step finishes.
                        DataHandler<GuideDataHandler>.Instance.TestCompleteAllGuide();
                        StepComplete();
                    }, () => {
                        UserDefaults.SetBoolToUserDefaults(true, "SkipGuide");
                        StepComplete(); }
                    );
                SingletonData<PopupManager>.Instance.ShowWindow(alert);
            }
            else
            {
                StepComplete();
            }
        }

        private void OnApplicationPause(bool pauseStatus)
        {
            // Only the pause transition, true, restores touchable; resuming changes nothing here.
            if (pauseStatus)
            {
                touchable = true;
                LogUtils.Log("激活按钮");
            }
        }

        private void StepComplete()
        {
            // Marks the step finished so the next Update calls StepIn; the step itself is not
            // advanced here.
            LoadingStatus = LoadingStepStatus.LoadingStepComplete;
            // The label is overwritten only when a stored id exists.
            if (UserDefaults.StringFromUserDefaults("userHashId") != string.Empty)
            {
                adapterNode.userIdLabel.text = UserDefaults.StringFromUserDefaults("userHashId");
            }

            //判断LoadingStep是否在1-9里，如果在认为完成后要统计时间
            if(_loadingStep > LoadingStep.StepNone && _loadingStep < LoadingStep.StepFinish)
            {
                // The step's integer value and its name from loadingStepDesc go to the stats call.
                Singleton<StatManager>.Instance.gt_game_init((int)_loadingStep, DictionaryConvert.objectValue<LoadingStep, string>(loadingStepDesc, _loadingStep, null), 0);
            }
        }

        private void StepIn()
        {
            LoadingStatus = LoadingStepStatus.LoadingStepBegin;
            // Moves to the enum member whose value is one higher, so step order is the enum's
            // numeric order.
            LoadingStep = (LoadingStep)((int)_loadingStep + 1);
        }

        private void DoLoadingStep()
        {
            LogUtils.PropertyTestLog("Profile LoadingNode DoLoadingStep step: " + _loadingStep.ToString());

            // A step with no case here leaves the status at Waiting, and nothing sets it back, so
            // the loop stops there.
            switch (_loadingStep)
            {
                // StepNone and StepInitScene do no work and complete immediately.
                case LoadingStep.StepNone:                  StepComplete();     break;
                case LoadingStep.StepInitSDK:               InitSDK();          break;
                case LoadingStep.StepLoadInitAsset:         LoadInitAsset();    break;
                case LoadingStep.StepShowLabel:             ShowLabel();        break;
                case LoadingStep.StepCheckLocalData:        CheckLocalData();   break;
                case LoadingStep.StepNTP:                   CheckNTP();         break;
                case LoadingStep.StepLogin:                 UserLogin();        break;
                case LoadingStep.StepCheckGuide:            CheckGuide();       break;
                case LoadingStep.StepInitScene:             StepComplete();     break;
                // ReplaceGameScene never calls StepComplete, so the loop stays Waiting on this
                // step while the main scene loads.
                case LoadingStep.StepReplaceScene:          ReplaceGameScene(); break;
            }
        }

        private void InitSDK()//SDK初始化
        {
            LGSDKManager.InitManager();
            CommonConfig.InitServerUrl();
            LogUtils.PropertyTestLog("Profile InitSDK");

            Resources.UnloadUnusedAssets();//释放无效资源
            LogUtils.PropertyTestLog("Profile UnloadUnusedAssets ");
            SingletonData<SettingManager>.Instance.Awake();//设置的初始化，读本地配置
            LogUtils.PropertyTestLog("Profile SettingManager Awake");
            GameSDK.ChannelManager.Instance.InitStatSDK();//统计的Sdk初始化
            LogUtils.PropertyTestLog("Profile ChannelManager InitStatSDK ");

            SingletonData<SettingManager>.Instance.Start();//设置的开始，配置依赖于统计的初始化
            LogUtils.PropertyTestLog("Profile SettingManager Start ");
            Global.Instance.SetFullScreenSaScale();
            Global.Instance.adapterIPhoneX();

            // If the SDK is not initialized yet, the step waits for LGSDKManager.OnInitSuccess.
            if (LGSDKManager.Instance.initialized)
            {
                StepComplete();
            }
        }

        private void LoadInitAsset()//加载初始化的资源
        {
            SingletonData<SettingManager>.Instance.AddCommonPackage();

            Global.Instance.CreateNetworkLoadingNode();
            LogUtils.PropertyTestLog("Profile LoadingController CreateNetworkLoadingNode ");
            Global.Instance.CreateLocusAnimationNode();
            LogUtils.PropertyTestLog("Profile LoadingController CreatLocusAnimationNode ");

            // Asset setup runs inline, so this step completes in the same frame it starts.
            StepComplete();
        }

        private void ShowLabel()//展示版本的label
        {
            // Prefixes Application.version with "v".
            adapterNode.versionLabel.text = string.Format("v{0}", Application.version);
            changeTipsLabel();
            LogUtils.PropertyTestLog("Profile LoadingNode changeTipsLabel ");

            StepComplete();
        }

        private void CheckLocalData()
        {
            // Config loading spans several frames, so it runs as a coroutine that completes the
            // step at its end.
            CoroutineUtils.Instance.StartCoroutine(CorReloadConfig());//一次性加载所有表配置
        }

        protected IEnumerator CorReloadConfig()//配置热更新
        {
            // Waits for the module manager first, because the loop below walks its moduleConfigs.
            ConfigHandler<ModuleManager>.Instance.LoadConfig();
            while (!ConfigHandler<ModuleManager>.Instance.configLoaded)
            {
                yield return null;
            }

            var configHandlers = DictionaryConvert.getValuesList(ConfigHandler<ModuleManager>.Instance.moduleConfigs);
            var count = configHandlers.Count;
            // Handlers load one at a time; each must set configLoaded before the next one starts,
            // so a handler that never finishes keeps the loading screen on this step.
            for (var i = 0; i < count; i++)
            {
                var item = configHandlers[i];
                Debug.Log("item loadConfig: " + item);
                item.LoadConfig();
                while (!item.configLoaded)
                {
                    yield return null;
                }
            }

            // Also waits until the stat SDK, started in InitSDK, reports it has started.
            while (!GameSDK.ChannelManager.isStatSDKStarted)
            {
                yield return null;
            }

            StepComplete();
        }

        private void CheckNTP()
        {
            // Completion comes back through ntpHttpSuccEvent or ntpHttpFailEvent.
            Singleton<NTPManager>.Instance.synchronizeTime();
        }

        private void UserLogin()
        {
            // Completion comes back through loginEndEvent; the ads manager access and the login
            // stat follow right after login starts.
            DataHandler<UserBaseDataHandler>.Instance.loginStart();

            AdsManager am = SingletonData<AdsManager>.Instance;
            Debug.Log("adsManager init" + ObjectConvert.toString(am));
            Singleton<StatManager>.Instance.gt_game_login(1);

        }

        private void ReplaceGameScene()
        {
            Global.Instance.LoadNewScene(SceneName.Main);
        }
        
        /// <summary>
        /// A completed step advances on one call and the new step starts on the next, so each step
        /// takes at least two frames.
        /// </summary>
        private void Update(object param) //游戏数据加载
        {
            if (_loadingStatus == LoadingStepStatus.LoadingStepComplete)
            {
                StepIn();
            }
            else if (_loadingStatus == LoadingStepStatus.LoadingStepBegin)
            {
                // Waiting is set before the step runs so that a step completing inline can
                // overwrite it with Complete; in the opposite order that completion would be lost.
                LoadingStatus = LoadingStepStatus.LoadingStepWaiting;
                DoLoadingStep();
            }
        }

        private void changeTipsLabel()
        {
        }

        public static LoadingNode CreateInstance()
		{
			return (LoadingNode)UIPackage.CreateObject("LoadingUI", "LoadingNode");
		}

		public LoadingNode()
		{
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// The adapter at child 0 supplies the labels this class writes.
			adapterNode = (LoadingAdapterNode)GetChildAt(0);
		}
	}
}
