/*
 * Builds and tears down the node. ConstructFromResource calls Awake, which sets the static
 * Instance, hooks focus and stage events, and starts each region in a fixed order. NTP,
 * notifications, ads and pools come first. Data, UI and buttons follow, since they read mainData
 * and the bound children. Battle, units and idols come next, since units read sceneNode and
 * unlocked idol data. startDataOver runs last. Awake then sets status to Prepare and registers
 * GameUpdate per frame. OnDestroy unhooks everything and returns early on a second call, because
 * it sets status to Over.
 */
using FairyGUI;
using GameLib.NotificationCenter;
using UnityEngine;
using NotificationType = GameLib.NotificationCenter.NotificationType;

namespace EducationUI
{
    public partial class EducationNode
    {
        /// <summary>
        /// Set in Awake and cleared in OnDestroy, so it is null before construction and after
        /// teardown.
        /// </summary>
        public static EducationNode Instance;

        public override void ConstructFromResource()
        {
            base.ConstructFromResource();
            LogUtils.PropertyTestLog("Profile EducationNode base ConstructFromResource ");
            Awake();
        }

        public override void Dispose()
        {
            Debug.Log("EducationNode Dispose");
            base.Dispose();
        }

        private void Awake()
        {
            Instance = this;
            Global.OnFocus += OnApplicationFocus;
            
            onAddedToStage.Add(AddedToStage);
            onRemovedFromStage.Add(RemovedFromStage);
            
            startNtp();
            startNotification();
            startAds();
            // The pools must exist before any later step pops a node from them.
            startStack();

            startData();
            startUI();
            startButton();
            
            startBattle();
            startUnit();
            startIdol();
            
            startDialogue();
            startDataOver();
            
            // Prepare lasts until the first GameUpdate, which moves the node to Start and then to
            // Progress on the following frame.
            status = GameStatus.Prepare;
            Timers.inst.AddUpdate(GameUpdate);
        }

        public void start()
        {
            unitMgr.start();
            startEntrance();
        }
        
        private void AddedToStage()
        {
            Debug.Log("AddedToStage");
            // On a first login, notifications are registered only once per install, guarded by a
            // user-defaults flag, while HandleLogin runs on every stage add.
            if (SingletonData<SettingManager>.Instance.firstLogin)
            {
                string key = "RegisterNotifcation";
                if (UserDefaults.BoolFromUserDefaults(key) == false)
                {
                    SingletonData<NotificationManager>.Instance.Register();
                    UserDefaults.SetBoolToUserDefaults(true, key);
                }
                SingletonData<NotificationManager>.Instance.HandleLogin();
            }
            
            mainData.checkPopup();
        }
        
        private void RemovedFromStage()
        {
        }

        public void OnDestroy()
        {
            // Status Over marks the node as already destroyed, so repeated calls return here.
            if (status == GameStatus.Over)
            {
                return;
            }

            // The per-frame update is removed before the stop calls, so no frame runs against a
            // half-stopped node.
            Timers.inst.Remove(GameUpdate);
            status = GameStatus.Over;
            
            stopDialogue();
            stopIdol();
            
            stopUI();
            stopButton();

            stopUnit();
            stopData();
            stopAds();
            stopNotification();
            stopStack();
            stopBattle();
            stopNtp();

            onAddedToStage.Remove(AddedToStage);
            onRemovedFromStage.Remove(RemovedFromStage);
            Global.OnFocus -= OnApplicationFocus;
            Instance = null;
            Debug.Log("EducationNode OnDestroy");
        }

        private void playShopSFX()
        {
            GameSoundManager.playSFX("ShopBGM", 1);
        }
        
        private void OnApplicationFocus(bool focusStatus)
        {
            // Losing focus schedules a login notification only if notifications are allowed.
            if (!focusStatus && SingletonData<NotificationManager>.Instance.GetNotificationsAllowed())
            {
                SingletonData<NotificationManager>.Instance.ScheduleLogin();
            }
        }
    }
}
