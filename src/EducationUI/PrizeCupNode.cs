/*
 * A cup button that shows the current prize's countdown. reload subscribes to mainData's stay,
 * over and view prize events, and to the unlock action while the prize system is still locked.
 * Each of these calls reloadPrize, which sets visibility from the unlock state, takes
 * curPrizeData, loops or stops stayAni and copies the prize status into statusObj. A per-frame
 * tick drives statusObj, whose Prepare and Stay actions rewrite the days-left text while Over
 * shows the ended text. onGObjectDestroy removes every subscription and the frame hook.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
namespace EducationUI
{
    public class PrizeCupNode : GComponent
    {
        public const string URL = "ui://i5c3g3lsry8dtadjh1";

        /// <summary>
        /// These values must match prizeData.status, because reloadPrize copies that value straight
        /// into baseStatus. Statuses such as 4 have no action registered here.
        /// </summary>
        private const int StatusPrepare = 2;
        private const int StatusStay = 3;
        private const int StatusOver = 5;
        
        public StatusObject statusObj;
        
        private float currentDelay;
        private float delay;
        
        /*======[ctrl  Define Start]======*/
        public Controller page;
        public PrizeCupButton btn;
        public GTextField timeLabel;
        public Transition stayAni;
        
        /*======[ctrl  Define End]======*/
        protected Dictionary<int, Action> statusActions { get { return this.statusObj.statusActions; } }
        protected Dictionary<int, Action<float>> updateActions { get { return this.statusObj.updateActions; } }
        protected Dictionary<int, Action> leaveActions { get { return this.statusObj.leaveActions; } }
        protected int baseStatus { get { return this.statusObj.status; } set { this.statusObj.status = value; } }
        
        public EducationNode mainNode { get; private set; }
        public EducationData mainData { get { return this.mainNode.mainData; } }
        public PrizeData prizeData { get; private set; }

        public override void ConstructFromResource()
        {
            base.ConstructFromResource();
            this.awake();
        }
        public override void Dispose()
        {
            this.onGObjectDestroy();
            base.Dispose();
        }

        private void awake()
        {
            // The per-frame hook is removed again in onGObjectDestroy.
            Timers.inst.AddUpdate(this.update);
            this.btn.onClick.Add(this.cupBtnEvent);
                
            this.statusObj = new StatusObject();
            this.statusObj.ignoreSameState = true;
            
            this.statusActions[StatusPrepare] = this.runPrepareAction;
            this.statusActions[StatusStay] = this.runStayAction;
            this.statusActions[StatusOver] = this.runOverAction;
            
            this.updateActions[StatusPrepare] = this.updatePrepare;
            // Only Prepare and Stay get update actions, so the countdown refreshes every frame;
            // Over's text is written once on entry.
            this.updateActions[StatusStay] = this.updateStay;
        }

        private void onGObjectDestroy()
        {
            // Unsubscribing only happens if reload ran, because mainData reads through mainNode.
            if (this.mainNode != null)
            {
                this.mainData.stayPrizeEvent -= this.stayPrizeEvent;
                this.mainData.overPrizeEvent -= this.overPrizeEvent;
                this.mainData.viewPrizeEvent -= this.viewPrizeEvent;

                // prizeSystemData may be null, so it is guarded here as it is in reload.
                if (this.mainData.prizeSystemData != null)
                {
                    this.mainData.prizeSystemData.unlockSystemAction -= this.PrizeSystemData_UnlockSystemAction;
                }
            }
            
            Timers.inst.Remove(this.update);
        }
        
        public void reload(EducationNode mainNode)
        {
            this.mainNode = mainNode;
            
            // Remove-then-add keeps one subscription per event across repeated reloads.
            this.mainData.stayPrizeEvent -= this.stayPrizeEvent;
            this.mainData.stayPrizeEvent += this.stayPrizeEvent;
            
            this.mainData.overPrizeEvent -= this.overPrizeEvent;
            this.mainData.overPrizeEvent += this.overPrizeEvent;
            
            this.mainData.viewPrizeEvent -= this.viewPrizeEvent;
            this.mainData.viewPrizeEvent += this.viewPrizeEvent;

            // The unlock listener is attached only while the system is locked; once it fires,
            // reloadPrize updates visibility.
            if (this.mainData.prizeSystemData != null && !this.mainData.prizeSystemData.isUnlock)
            {
                this.mainData.prizeSystemData.unlockSystemAction -= this.PrizeSystemData_UnlockSystemAction;
                this.mainData.prizeSystemData.unlockSystemAction += this.PrizeSystemData_UnlockSystemAction;
            }
            
            // Refreshes at once, so the node shows the current prize without waiting for an event.
            this.reloadPrize();
        }

        private void update(object param)
        {
            var dt = Time.deltaTime;
            this.statusObj.update(dt);
        }
        
        private void runPrepareAction()
        {
            this.reloadTime();
        }

        private void updatePrepare(float dt)
        {
            // Recomputed every frame so the day count follows company time as it advances.
            this.reloadTime();
        }

        private void runStayAction()
        {
            this.reloadTime();
        }
        
        private void updateStay(float dt)
        {
            this.reloadTime();
        }

        private void runOverAction()
        {
            this.timeLabel.text = LocalizedUtils.Format("比赛已结束");
        }

        private void stayPrizeEvent(PrizeData prizeData)
        {
            this.reloadPrize();
        }
        
        private void overPrizeEvent(PrizeData prizeData)
        {
            this.reloadPrize();
        }
        
        private void viewPrizeEvent(PrizeData prizeData)
        {
            this.reloadPrize();
        }

        /// <summary>
        /// The system name is ignored; any unlock triggers a refresh.
        /// </summary>
        private void PrizeSystemData_UnlockSystemAction(string system)
        {
            this.reloadPrize();
        }
        
        private void reloadPrize()
        {
            // Visibility is set before the null check, so the node hides or shows even when there
            // is no current prize.
            this.visible = this.mainData.isPrizeSystemUnlock;
            this.prizeData = this.mainData.curPrizeData;
            
            // With no current prize, the animation and status are left as they were.
            if (this.prizeData == null)
            {
                return;
            }
            
            if (this.prizeData.isNew)
            {
                // Loops stayAni without end while the prize is marked new.
                this.stayAni.Play(-1, 0, null);
            }
            else
            {
                this.stayAni.Stop();
            }
            
            // The prize status selects which entry and update actions this node runs.
            this.baseStatus = this.prizeData.status;
        }

        private void reloadTime()
        {
            if (this.prizeData == null)
            {
                return;
            }
            
            if (this.prizeData.status == StatusPrepare)
            {
                // Days left is stayTime minus company time, floored at 0: with stayTime 12 and
                // time 9 the label shows 3, and with time 14 it shows 0.
                this.timeLabel.text = LocalizedUtils.Format("{0}天后开始", Mathf.Max(0, this.prizeData.stayTime - this.mainData.companyDataRoot.time));
            }
            else if (this.prizeData.status == StatusStay)
            {
                // The same countdown, measured to overTime while the prize is in Stay.
                this.timeLabel.text = LocalizedUtils.Format("{0}天后结束", Mathf.Max(0, this.prizeData.overTime - this.mainData.companyDataRoot.time));
            }
        }

        private void cupBtnEvent()
        {
            // The window receives the current prizeData, which stays null if no prize was ever
            // loaded.
            var window = new PrizeWindow(this.prizeData);
            SingletonData<PopupManager>.Instance.ShowWindow(window);
        }

        public static PrizeCupNode CreateInstance()
        {
            return (PrizeCupNode)UIPackage.CreateObject("EducationUI", "PrizeCupNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.page = this.GetControllerAt(0);
            this.btn = (PrizeCupButton)this.GetChildAt(0);
            this.timeLabel = (GTextField)this.GetChildAt(1);
            this.stayAni = this.GetTransitionAt(0);
        }
    }
}
