/*
 * Drives the main education screen's ad hooks, resource-collect and floating-text animations, the
 * recycling-bin setup, the tab buttons, the shared data model, the entrance popups and idol
 * hire/fire handling. Each region has a start/stop pair called from Awake and OnDestroy. The start
 * half subscribes to singleton managers or mainData events, and the matching stop half removes
 * those subscriptions. A rewarded-ad request stores the caller's callback in a field, which
 * SafeAdResultCallback runs before resuming the engine. Collect animations fly five sprites along
 * a locus path and fire their callback only after the last one. Floating text nodes come from pool
 * slot 0 and go back to it when their transition ends.
 */
using DG.Tweening;
using FairyGUI;
using FairyGUI.Utils;
using System;
using UnityEngine;

// ReSharper disable once CheckNamespace
namespace EducationUI
{
    public partial class EducationNode : GComponent
    {
        #region Ads

        
        private float interstitialAdTime = 60f;
        /// <summary>
        /// Reset to 0 in startAds and increased by each frame's delta in lateUpdateAds, so it holds
        /// the seconds since the ads region started.
        /// </summary>
        private float interstitialAdDelay = 0f;
        /// <summary>
        /// Holds only the callback of the latest rewarded-ad request. A second request made before
        /// the first result arrives overwrites it, so only the newer caller is notified.
        /// </summary>
        private Action<bool> _adsResultCallback;
        
        /// <summary>
        /// Every subscription made here must be undone in stopAds; otherwise the singleton managers
        /// keep calling into this node after it is torn down.
        /// </summary>
        private void startAds()
        {
            SingletonData<AdsManager>.Instance.requestAdTimeoutEvent += onRequestAdTimeout;
            SingletonData<AdsManager>.Instance.playAdResultEvent += onPlayAdResult;
            
            Global.OnPause += OnApplicationPauseAds;
            this.changeNetworkEvent += Handle_ChangeNetworkEvent;
            _adsResultCallback = null;
            interstitialAdDelay = 0;
        }

        private void stopAds()
        {
            this.changeNetworkEvent -= Handle_ChangeNetworkEvent;
            SingletonData<AdsManager>.Instance.playAdResultEvent -= onPlayAdResult;
            SingletonData<AdsManager>.Instance.requestAdTimeoutEvent -= onRequestAdTimeout;
            Global.OnPause -= OnApplicationPauseAds;
        }

        /// <summary>
        /// Forwards the global pause/resume flag to AdsManager, which is subscribed in startAds
        /// alongside the NTP pause handler.
        /// </summary>
        private void OnApplicationPauseAds(bool pauseStatus)
        {
            if (pauseStatus)
            {
                SingletonData<AdsManager>.Instance.onPause();
            }
            else
            {
                SingletonData<AdsManager>.Instance.onResume();
            }
        }
        
        private void Handle_ChangeNetworkEvent()
        {
        }
        
        /// <summary>
        /// A timeout surfaces a notice only for rewarded ads; timeouts of other ad types are
        /// ignored.
        /// </summary>
        private void onRequestAdTimeout(AdsType type)
        {
            switch (type)
            {
                case AdsType.RewardAd:
                    Global.Instance.showNoticeInformationNodeByErrorCode(ServerErrorCode.ADS_NOT_PLAY, false);
                    break;
                default:
                    break;
            }
        }
        
        /// <summary>
        /// Only successful plays that carry a scene name are logged; the result itself reaches the
        /// caller through SafeAdResultCallback, not through this handler.
        /// </summary>
        private void onPlayAdResult(string adScene, string adClickButton, AdsType type, bool result)
        {
            if (result && adScene != null)
            {
                Debug.Log("onPlayAdResult, adScene: " + adScene);
            }
        }
        
        /// <summary>
        /// Returns whether an ad was actually shown. When ads are removed, the callback receives
        /// true at once but the method returns false, so callers must rely on the callback, not the
        /// return value, to grant the reward.
        /// </summary>
        public bool playRewardedVideoAd(string adScene, string adClickButton, Action<bool> resultCallback = null)
        {
            if (DataHandler<ShopDataHandler>.Instance.adsRemoved)
            {
                resultCallback?.Invoke(true);
                return false;
            }

            _adsResultCallback = resultCallback;
            // SafeAdResultCallback is passed instead of the caller's callback so that an exception
            // in it is caught and resumeEngine still runs.
            bool result = SingletonData<AdsManager>.Instance.ShowRewardedVideoAd(adScene, adClickButton, SafeAdResultCallback);
            if (result)
            {
                // Pauses only when the ad was really shown, which pairs with the resumeEngine in
                // SafeAdResultCallback.
                pauseEngine();
            }

            return result;
        }

        /// <summary>
        /// The finally block makes resumeEngine run whether the stored callback is null, returns
        /// normally or throws.
        /// </summary>
        protected void  SafeAdResultCallback(bool result)
        {
            try
            {
                if (_adsResultCallback != null)
                {
                    _adsResultCallback(result);
                }
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogWarning("AdCallback: error > " + e.Message + " stacktrace: " + e.StackTrace);
            }
            finally
            {
                resumeEngine();
            }
        }

        public void playInterstitialAd(string adScene, string adClickButton)
        {
            // Skips interstitials on the "main" scene for users below level 10; for example, level
            // 9 returns here and level 10 goes on.
            if (SingletonData<SettingManager>.Instance.currentSceneName == "main" && mainData.userData.userLevel < 10)
            {
                return;
            }
        }
        
        private void lateUpdateAds(float dt)
        {
            interstitialAdDelay += dt;
        }
        
        #endregion
        
        #region RunAnimation
        
        public void runGoldCollectAnimation(GObject startObj)
        {
            runResourceCollectAnimation(startObj, 1, topNode.barNode.goldNode.iconNode, updateGoldUI);
        }

        public void runGemCollectAnimation(GObject startObj)
        {
            runResourceCollectAnimation(startObj, 2, topNode.barNode.gemNode.iconNode, updateGemUI);
        }

        public void runComExpCollectAnimation(GObject startObj, TweenCallback callback = null)
        {
            // A null callback falls back to updatePopularityUI; claimRewardAni passes
            // upgradeCompanyLevel instead when the company changed.
            runResourceCollectAnimation(startObj, 4, topNode.companyNode.bar, callback ?? updatePopularityUI );
        }
        
        /// <summary>
        /// Looks up the resource config and converts the target's centre into locusNode space once,
        /// then spawns five flyers. Only the fifth (i == 4) carries the callback, so the UI refresh
        /// fires once rather than five times.
        /// </summary>
        public void runResourceCollectAnimation(GObject startObj, int resourceId, GObject targetObj, TweenCallback callback)
        {
            ObjectConfig objectConfig = ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig("resource", resourceId);
            Vector2 endPos = targetObj.TransformPoint(targetObj.size * 0.5f, Global.Instance.locusNode);
            for (int i = 0; i < 5; i++)
            {
                runResourceCollectAnimation(startObj, objectConfig, endPos, i == 4 ? callback : null);
            }
        }
        
        /// <summary>
        /// The callback is scheduled after the locus node's delay rather than on tween completion.
        /// If SetLocusAnimation returns null, the callback is dropped.
        /// </summary>
        private void runResourceCollectAnimation(GObject startObj, ObjectConfig objectConfig, Vector2 endPos, TweenCallback callback)
        {
            Vector2 startPos = startObj.TransformPoint(startObj.size * 0.5f, Global.Instance.locusNode);
            CommonUI.ObjectLocusNode locusNode = Global.Instance.SetLocusAnimation(startPos, endPos, objectConfig, true, false, 1f, "locus2");
            if (locusNode != null && callback != null)
            {
                this.runDelayAction(locusNode.delay, callback);
            }
        }
        
        /// <summary>
        /// The effect is placed 10% into the gem node's size from its top-left corner. For example,
        /// a node at (100,50) of size (80,40) gives (108,54) in parent space, which is then
        /// converted into GRoot coordinates.
        /// </summary>
        public void runGemAnimation(GComponent gemNode, float angle = 30)
        {
            Vector2 pos = gemNode.xy + gemNode.size * 0.1f;
            pos = gemNode.parent.TransformPoint(pos, GRoot.inst);
            
            Spine.Unity.SkeletonAnimation animation = Spine.Unity.SkeletonAnimation_Init.getSkeletonAnimationGGraph("eft_ui_417", 2f);
            AddChild(animation.graph);
            animation.meshRenderer.sortingLayerName = "30";
            animation.graph.xy = pos;
            animation.graph.rotation = angle;
            
            GObject childNode = gemNode.GetChild("countLabel");
            // The spine effect removes itself after its "ui2" animation plays.
            animation.runRemoveActionByAnimation("ui2", true);
            
            // The count label pulses to 1.3x in 0.1s and back in about 0.133s, repeated three
            // times, for roughly 0.7s in total.
            Sequence sequence = childNode.createSequence(true);
            sequence.Append(childNode.scaleTo(Vector2.one * 1.3f, 0.1f));
            sequence.Append(childNode.scaleTo(Vector2.one * 1, 0.1f * 4 / 3));
            sequence.SetLoops(3);
        }
        
        /// <summary>
        /// Every child of the list is expected to be an IRewardNode, because the cast result is
        /// used without a null check. Keys other than gold, gem and comexp get no animation.
        /// </summary>
        public void claimRewardAni(GList list, CompanyData originData)
        {
            foreach (var child in list.GetChildren())
            {
                IRewardNode rewardNode = child as IRewardNode;
                
                if(rewardNode.keyCount.Key == "gold")
                {
                    this.runGoldCollectAnimation(rewardNode.iconLoader);
                }
                else if (rewardNode.keyCount.Key == "gem")
                {
                    this.runGemCollectAnimation(rewardNode.iconLoader);
                }
                else if (rewardNode.keyCount.Key == "comexp")
                {
                    // When the claimed reward's company is no longer the current one, the comexp
                    // flight ends by running the company level-up chain instead of a plain
                    // popularity refresh.
                    if(originData.id != mainData.currentCompanyData.id)
                    {
                        this.runComExpCollectAnimation(rewardNode.iconLoader, upgradeCompanyLevel);
                    }
                    else
                    {
                        this.runComExpCollectAnimation(rewardNode.iconLoader, null);
                    }
                }
            }
        }

        /// <summary>
        /// The chain runs the bar level-up animation, then opens CompanyUpgradeWindow, then
        /// advances to the next level only when that window leaves the stage.
        /// </summary>
        private void upgradeCompanyLevel()
        {
            topNode.companyNode.upgradeLevel(upgradeCompanyOver);
        }

        private void upgradeCompanyOver()
        {
            CompanyUpgradeWindow window = new CompanyUpgradeWindow();
            SingletonData<PopupManager>.Instance.ShowWindow(window);
            window.addRemovedFromStageEvent(() =>
            {
                topNode.companyNode.upgradeNextLevel();
            });
        }
        
        public void runUnitTextAnimation(
            string showName,
            GObject targetNode,
            UnityEngine.Color color = default(Color),
            Vector2 scale = default(Vector2),
            Vector2 offset = default(Vector2),
            GComponent parent = null,
            UnitTextAniType type = UnitTextAniType.Floating1,
            Action callBack = null,
            bool needIcon = false,
            string url = null)
        {
            // default(Color) is transparent black, so that colour cannot be requested and is
            // mapped to white. Likewise, a zero scale is mapped to 1 below.
            if (parent == null) parent = this;
            if (color == default(Color)) color = Color.white;

            UnitTextNode node = popUnitTextNode();
            // With the pivot used as anchor, xy places the node's centre at the target point.
            node.SetPivot(0.5f, 0.5f, true);

            if (needIcon)
            {
                node.hadIcon.selectedIndex = 1;
                node.textNode.iconNode.url = url;
            }
            else
            {
                node.hadIcon.selectedIndex = 0;
            }

            // Both labels get the same text and colour.
            node.textNode.label1.text = showName;
            node.textNode.label2.text = showName;
            node.textNode.label1.color = color;
            node.textNode.label2.color = color;

            parent.AddChild(node);

            // Converts the target's top-left corner into the parent's space; the offset is then
            // added to it.
            Vector2 pos = targetNode.TransformPoint(Vector2.zero, parent);
            node.xy = pos + offset;
            node.scale = (scale == default(Vector2) ? Vector2.one : scale);

            switch (type)
            {
                case UnitTextAniType.Damage:
                    // Each completion handler returns the node to the pool before invoking the
                    // caller's callback, so the callback must not keep using the node.
                    node.damageAni.Play(() =>
                    {
                        pushUnitTextNode(node);
                        callBack?.Invoke();
                    });
                    break;

                case UnitTextAniType.Shine:
                    node.shineAni.Play(() =>
                    {
                        pushUnitTextNode(node);
                        callBack?.Invoke();
                    });
                    break;

                case UnitTextAniType.Floating1:
                    node.textAni.Play(() =>
                    {
                        pushUnitTextNode(node);
                        callBack?.Invoke();
                    });
                    break;

                case UnitTextAniType.Floating2:
                    node.textAni1.Play(() =>
                    {
                        pushUnitTextNode(node);
                        callBack?.Invoke();
                    });
                    break;

                case UnitTextAniType.Floating3:
                    node.textAni2.Play(() =>
                    {
                        pushUnitTextNode(node);
                        callBack?.Invoke();
                    });
                    break;

                case UnitTextAniType.Floating4:
                    node.textAni3.Play(() =>
                    {
                        pushUnitTextNode(node);
                        callBack?.Invoke();
                    });
                    break;

                default:
                    break;
            }
        }

        #endregion
        
        #region TrashMan
        
        /// <summary>
        /// Clones the TrashMan prefab and then calls the parameterless awakeTrashMan; stopBattle
        /// undoes this through disposeTrashMan.
        /// </summary>
        private void startBattle()
        {
            initTrashMan();
            awakeTrashMan();
        }

        private void stopBattle()
        {
            disposeTrashMan();
        }
        
        private void updateBattle(float dt)
        {
            
        }

        private void initTrashMan()
        {
            // The clone is kept alive across scene loads by DontDestroyOnLoad, so it must be
            // destroyed explicitly in disposeTrashMan.
            GameObject clonedObject = UnityEngine.Object.Instantiate(SingletonData<FileUtils>.Instance.LoadFromFile<Transform>("TrashManObject.prefab")).gameObject;
            TrashMan trashMan = clonedObject.GetComponent<TrashMan>();

            UnityEngine.Object.DontDestroyOnLoad(clonedObject);
            Debug.Log("trashMan " + trashMan);
        }

        private void disposeTrashMan()
        {
            // Clearing instance after destroying it means a second call finds null and returns
            // here.
            if (TrashMan.instance == null)
            {
                return;
            }

            GameObject.Destroy(TrashMan.instance.gameObject);
            TrashMan.instance = null;
        }

        private void awakeTrashMan()
        {
        }

        /// <summary>
        /// Registers a recycle bin for the given prefab with a preallocated count (default 5) and
        /// cullExcessPrefabs enabled.
        /// </summary>
        public void awakeTrashMan(GameObject go, int instancesToPreallocate = 5)
        {
            TrashMan.manageRecycleBin(new TrashManRecycleBin{
                prefab                  = go,
                instancesToPreallocate  = instancesToPreallocate,
                cullExcessPrefabs       = true
            });
        }
        
        #endregion
        
        #region Button
        
        /// <summary>
        /// Wires tab1 to activity, tab2 to prize, tab3 to the main scene, tab4 to idol and tab5 to
        /// scout, and hooks page changes for guide notifications.
        /// </summary>
        private void startButton()
        {
            testButton.visible = false;
            settingBtn.onClick.Add(settingBtnEvent);
            tab1.onClick.Add(activityBtnEvent);
            tab2.onClick.Add(prizeBtnEvent);
            tab3.onClick.Add(companyBtnEvent);
            tab4.onClick.Add(idolBtnEvent);
            tab5.onClick.Add(scoutBtnEvent);
            
            page.onChanged.Add(pageChangedEvent);
            
            mainData.changeResourceEvent += changeResourceEvent;
            // Called once right away so the scout badge reflects current resources before any
            // change event fires.
            changeResourceEvent();
        }
        
        private void stopButton()
        {
            mainData.changeResourceEvent -= changeResourceEvent;
        }

        /// <summary>
        /// The resource id is ignored, so any resource change recomputes the scout badge.
        /// </summary>
        private void changeResourceEvent(int id = 0)
        {
            reloadScoutTab();
        }

        /// <summary>
        /// Shows the badge when any scout entry with status 2 or higher can pay its first cost, and
        /// stops at the first match. An empty list leaves the badge off.
        /// </summary>
        private void reloadScoutTab()
        {
            bool hasNew = false;
            foreach (var data in mainData.scoutDataRoot.dataList)
            {
                if (data.status >= 2)
                {
                    var objectConfig = data.config.firstCost.objectConfig;
                    if (mainData.checkResourceEnough(objectConfig.Fid, data.config.firstCost.Count))
                    {
                        hasNew = true;
                        break;
                    }
                }
            }

            tab5.hasNew.selectedIndex = hasNew ? 1 : 0;
        }
        
        private void settingBtnEvent()
        {
            var window = new SettingWindow();
            SingletonData<PopupManager>.Instance.ShowWindow(window);
        }
        
        private void activityBtnEvent()
        {
            page.selectedPage = "selectActivity";
            GuideDataHandler.PostNotification("GuideTouchActivityBtnNotification", null, null);
        }

        private void companyBtnEvent()
        {
            page.selectedPage = "mainScene";
        }
        
        private void idolBtnEvent()
        {
            page.selectedPage = "idol";
        }

        private void scoutBtnEvent()
        {
            page.selectedPage = "scout";
            GuideDataHandler.PostNotification("GuideTouchScoutBtnNotification", null, null);
        }
        
        private void prizeBtnEvent()
        {
            page.selectedPage = "prize";
        }
        
        /// <summary>
        /// Posts guide notifications for any change to the scout or prize page, however the page
        /// was changed.
        /// </summary>
        private void pageChangedEvent()
        {
            if (page.selectedPage == "scout")
            {
                GuideDataHandler.PostNotification("GuideTouchScoutBtnNotification", null, null);
            }
            else if (page.selectedPage == "prize")
            {
                GuideDataHandler.PostNotification("GuideTouchCalenderBtnNotification", null, null);
            }
        }
        
        private void trainBtnEvent()
        {
            Global.Instance.showNoticeInformationNodeByString(LocalizedUtils.Format("程序小哥熬夜开发中~"));
        }

        #endregion
        
        #region Data

        /// <summary>
        /// Null until startData runs in Awake; every other region reads it after that point.
        /// </summary>
        public EducationData mainData
        {
            get; 
            private set;
        }
        
        private void startData()
        {
            // mainNode is set before preload, and the event handlers are attached afterwards.
            // preloadOver is deferred to startDataOver, which Awake calls after the UI, units and
            // idols exist.
            mainData = new EducationData();
            mainData.mainNode = this;
            mainData.preload();
            mainData.changeResourceEvent += onChangeResource;
            mainData.changeUserDataEvent += onChangeUserData;
            mainData.changeLevelEvent += onChangeLevelEvent;
            mainData.changeExpEvent += MainData_ChangeExpEvent;
        }
        
        private void startDataOver()
        {
            mainData.preloadOver(SingletonData<SettingManager>.Instance.firstLogin);
        }
        
        private void stopData()
        {
            mainData.stop();
        }
        
        /// <summary>
        /// Only gold and gem ids refresh here; the scout badge listens to the same event
        /// separately.
        /// </summary>
        private void onChangeResource(int id)
        {
            if (id == Resource.Gold)
            {
                updateGoldUI();
            }
            else if (id == Resource.Gem)
            {
                updateGemUI();
            }
        }
        
        private void onChangeUserData()
        {
            updateUserUI();
        }
        
        private void onChangeLevelEvent(int level)
        {

        }
        
        private void MainData_ChangeExpEvent()
        {
            updateUserUI();
        }
        
        #endregion

        #region Dialogue

        private void startDialogue()
        {
            
        }
        
        private void stopDialogue()
        {
            
        }

        private void updateDialogue(float dt)
        {
            
        }

        /// <summary>
        /// Queues three entrance popups and triggers them; this runs from start(), not from Awake.
        /// </summary>
        private void startEntrance()
        {
            var popup = SingletonData<PopupManager>.Instance;
            popup.AddPopupOption(PopupNodeOption.HireScout);
            popup.AddPopupOption(PopupNodeOption.JoinPrize);
            popup.AddPopupOption(PopupNodeOption.UpgradeCompany);
            popup.TriggerPopupOption(true);
        }
        #endregion
        
        #region Idol

        private void startIdol()
        {
            mainData.hireIdolEvent += hireIdolEvent;
            mainData.fireIdolEvent += fireIdolEvent;
        }

        private void stopIdol()
        {
            mainData.hireIdolEvent -= hireIdolEvent;
            mainData.fireIdolEvent -= fireIdolEvent;
        }

        private void hireIdolEvent(IdolData idolData)
        {
            var moveArea = sceneNode.idolAreaNode;

            // Uses the last index, so the hired idol is expected to be in unlockIdolDatas already.
            // It gets the same area createIdol would give it, wrapping every idolAreaMax idols.
            int index = mainData.unlockIdolDatas.Count - 1;
            GGraph area = moveArea.GetChild("idolArea" + (index % idolAreaMax + 1)).asGraph;
            Idol idol = unitMgr.createIdol(idolData, area);

            if (idol != null)
            {
                sceneNode.scrollLocalToCenter(idol.position);
            }
        }

        /// <summary>
        /// Marks each active unit of kind 2 whose data is this idol for deletion; those units are
        /// treated as Idol.
        /// </summary>
        private void fireIdolEvent(IdolData idolData)
        {
            foreach (var idol1 in unitMgr.activeUnits(2))
            {
                var idol = idol1 as Idol;
                
                if (idol.idolData == idolData)
                {
                    idol.deleteDirty();
                }
            }
        }
        #endregion
    }
}
