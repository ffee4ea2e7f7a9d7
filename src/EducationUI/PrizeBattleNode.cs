/*
 * Runs a prize battle as a series of duels, driven by a StatusObject that is ticked every frame.
 * reload stores the idols, sets index to 0 and rank to the idol count plus one, and enters
 * Prepare. Prepare fills both status bars and plays showAni, whose end moves to Stay. Stay enables
 * the button and starts the timing bar, and pressing the button moves to StayOver. StayOver stops
 * the bar, decides the duel and plays atkAni, whose end moves to Over. Over adjusts the rank and
 * plays the win or lose animation. checkResultAction then either loops back to Prepare for the
 * next idol or sends the final rank to mainNode.playPrizeResult.
 */
using System;
using System.Collections.Generic;
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
namespace EducationUI
{
    /// <summary>
    /// Integer states used as keys in the StatusObject action tables; None has no entry action
    /// registered.
    /// </summary>
    public class PrizeBattleStatus
    {
        public const int None = 0;
        public const int Prepare = 1;
        public const int Stay = 2;
        public const int StayOver = 3;
        public const int Over = 4;
    }

    public class PrizeBattleNode : GComponent
    {
        public const string URL = "ui://i5c3g3lskvw0tadjm8";
        
        public StatusObject statusObj;
        
        private float currentDelay;
        private float delay;
        
        /*======[ctrl  Define Start]======*/
        public GGraph bg;
        public GTextField titleLabel;
        public GTextField nameLabel;
        public PrizeBattleBgNode bg1;
        public GButton battleBtn;
        public PrizeBattleStatusNode barNode1;
        public PrizeBattleStatusNode barNode2;
        public IdolBigIconNode idolIcon1;
        public IdolBigIconNode idolIcon2;
        public PrizeBattleBarNode battleBarNode;
        public GTextField rankLabel;
        public GTextField vsLabel;
        public Transition showAni;
        public Transition atkAni;
        public Transition loseAni;
        public Transition winAni;
        
        /*======[ctrl  Define End]======*/
        protected Dictionary<int, Action> statusActions { get { return this.statusObj.statusActions; } }
        protected Dictionary<int, Action<float>> updateActions { get { return this.statusObj.updateActions; } }
        protected Dictionary<int, Action> leaveActions { get { return this.statusObj.leaveActions; } }
        /// <summary>
        /// baseStatus and the dictionaries above are shortcuts to statusObj's status and tables.
        /// </summary>
        protected int baseStatus { get { return this.statusObj.status; } set { this.statusObj.status = value; } }
        
        public EducationNode mainNode { get; private set; }
        public EducationData mainData { get { return this.mainNode.mainData; } }
        public PrizeData prizeData { get; private set; }
        public List<IdolData> idolDatas { get; private set; }

        public int index { get; private set; }
        /// <summary>
        /// The outcome of the last duel, set in StayOver and read in Over.
        /// </summary>
        public bool atkResult { get; private set; }
        /// <summary>
        /// Starts one past the idol count and drops by one per win: with 3 idols it starts at 4,
        /// and three wins end at 1.
        /// </summary>
        public int rank { get; private set; }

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
            // The per-frame hook is removed in onGObjectDestroy, so a disposed node stops being
            // ticked.
            Timers.inst.AddUpdate(this.update);
            this.battleBtn.onClick.Add(this.battleBtnEvent);
                
            this.statusObj = new StatusObject();
            this.statusObj.ignoreSameState = true;
            
            this.statusActions[PrizeBattleStatus.Prepare] = this.runPrepareAction;
            this.statusActions[PrizeBattleStatus.Stay] = this.runStayAction;
            this.statusActions[PrizeBattleStatus.StayOver] = this.runStayOverAction;
            this.statusActions[PrizeBattleStatus.Over] = this.runOverAction;
        }

        private void onGObjectDestroy()
        {
            Timers.inst.Remove(this.update);
        }
        
        public void reload(EducationNode mainNode, PrizeData prizeData, List<IdolData> idolDatas)
        {
            this.mainNode = mainNode;
            this.prizeData = prizeData;
            this.idolDatas = idolDatas;
            
            this.index = 0;
            // rank starts at count plus one, so that each win can lower it by one down to 1.
            this.rank = this.idolDatas.Count + 1;
            
            this.titleLabel.text = LocalizedUtils.Format(this.prizeData.config.title);
            this.nameLabel.text = LocalizedUtils.Format(this.prizeData.config.name);
            
            this.battleBarNode.reload(this.mainNode, this.prizeData);
            
            // Entering Prepare starts the first duel.
            this.baseStatus = PrizeBattleStatus.Prepare;
        }

        private void update(object param)
        {
            var dt = Time.deltaTime;
            // Only entry actions are registered here, so this tick passes the frame time into
            // statusObj without any per-state update code of this class.
            this.statusObj.update(dt);
        }

        private void runPrepareAction()
        {
            this.rankLabel.text = LocalizedUtils.Format("第 [color=#FDEE53]{0}[/color] 名", this.rank);
            
            // The left bar shows the player's idol at index. The right bar gets count minus index
            // as the opponent rank: with 3 idols, index 0 meets rank 3 and index 2 meets rank 1.
            this.barNode1.reload(this.mainNode, this.prizeData, this.idolDatas, this.index);
            this.barNode2.reload(this.mainNode, this.prizeData, this.idolDatas.Count - this.index);

            this.battleBarNode.reset();
            
            // The button stays inert while showAni plays, so a click cannot reach StayOver before
            // the bar is running.
            this.battleBtn.touchable = false;
            this.showAni.Play(()=>
            {
                this.baseStatus = PrizeBattleStatus.Stay;
            });
        }

        private void runStayAction()
        {
            this.battleBtn.touchable = true;
            
            this.battleBarNode.start();
        }

        private void runStayOverAction()
        {
            var battleRate = this.battleBarNode.stop();
            
            var effect1 = this.barNode1.effect;
            var effect2 = this.barNode2.effect;

            // The player wins when effect times the bar rate is at least the opponent's effect.
            // For example, 120 × 0.8 = 96 loses to 100 but beats 96, since ties go to the player.
            this.atkResult = effect1 * battleRate >= effect2;

            this.atkAni.Play(()=>
            {
                this.baseStatus = PrizeBattleStatus.Over;
            });
        }
        
        private void runOverAction()
        {
            if (this.atkResult)
            {
                // Only a win lowers the rank number.
                this.rank--;
                this.rankLabel.text = LocalizedUtils.Format("第 [color=#FDEE53]{0}[/color] 名", this.rank);
                this.winAni.Play(this.checkResultAction);
            }
            else
            {
                this.loseAni.Play(this.checkResultAction);
            }
        }
        
        private void checkResultAction()
        {
            // At the last idol (index equal to count minus one) the final rank is reported;
            // otherwise the next duel starts from Prepare.
            if (this.index >= this.idolDatas.Count - 1)
            {
                this.mainNode.playPrizeResult(this.prizeData, this.rank);
            }
            else
            {
                this.index++;
                this.baseStatus = PrizeBattleStatus.Prepare;
            }
        }
        
        private void battleBtnEvent()
        {
            // Clicks count only while the button is touchable and the state is Stay, so presses
            // during animations do nothing.
            if (!this.battleBtn.touchable)
            {
                return;
            }
            
            if (this.baseStatus == PrizeBattleStatus.Stay)
            {
                this.baseStatus = PrizeBattleStatus.StayOver;
            }
        }

        public static PrizeBattleNode CreateInstance()
        {
            return (PrizeBattleNode)UIPackage.CreateObject("EducationUI", "PrizeBattleNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            // Children and transitions are bound by position in the package layout.
            this.bg = (GGraph)this.GetChildAt(0);
            this.titleLabel = (GTextField)this.GetChildAt(1);
            this.nameLabel = (GTextField)this.GetChildAt(2);
            this.bg1 = (PrizeBattleBgNode)this.GetChildAt(3);
            this.battleBtn = (GButton)this.GetChildAt(4);
            this.barNode1 = (PrizeBattleStatusNode)this.GetChildAt(5);
            this.barNode2 = (PrizeBattleStatusNode)this.GetChildAt(6);
            this.idolIcon1 = (IdolBigIconNode)this.GetChildAt(7);
            this.idolIcon2 = (IdolBigIconNode)this.GetChildAt(8);
            this.battleBarNode = (PrizeBattleBarNode)this.GetChildAt(9);
            this.rankLabel = (GTextField)this.GetChildAt(10);
            this.vsLabel = (GTextField)this.GetChildAt(11);
            this.showAni = this.GetTransitionAt(0);
            this.atkAni = this.GetTransitionAt(1);
            this.loseAni = this.GetTransitionAt(2);
            this.winAni = this.GetTransitionAt(3);
        }
    }
}
