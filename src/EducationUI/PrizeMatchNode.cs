/*
 * Runs a three-step prize ceremony screen. A StatusObject holds the status number, an action for
 * each status and per-frame update actions. reload stores the prize, the player's rank and a
 * callback, picks the reward list and sets status 1. The timer registered in awake passes
 * Time.deltaTime into the StatusObject every frame. The update actions for statuses 1 and 2 move
 * to the next status after five seconds, and the skip buttons move there sooner. Status 3 shows
 * the reward page and stays until confirm claims the reward through mainData, starts the claim
 * animation and invokes the callback.
 */
using DG.Tweening;
using FairyGUI;
using FairyGUI.Utils;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace EducationUI
{
    public class PrizeMatchNode : GComponent
    {
        public Controller page;
        public GGraph maskNode;
        public GButton skipBtn;
        public PrizePresentNode presentNode;
        public PrizeRankNode rankNode;
        public PrizeRewardNode rewardNode;
        public GImage peopleIcon;
        public const string URL = "ui://i5c3g3lsn78wtadjjr";
        public EducationNode mainNode { get; private set; }
        public EducationData mainData { get { return mainNode.mainData; } }
        /// <summary>
        /// _currentDelay adds up frame time since the present or rank step began, and _delay is the
        /// limit it is checked against. Both steps reset the pair on entry, so one pair of fields
        /// serves both timers.
        /// </summary>
        private float _currentDelay = 0;
        private float _delay = 0;
        public PrizeData prizeData { get; private set; }
        public int rank { get; private set; }
        public Action callback { get; private set; }
        public List<ObjectKeyCount> rewardList { get; private set; }
        public StatusObject statusObject { get; private set; }
        public int baseStatus
        {
            get
            {
                return statusObject.status;
            }
            set
            {
                statusObject.status = value;
            }
        }
        public Dictionary<int, Action> statusActions
        {
            get
            {
                return statusObject.statusActions;
            }
        }
        public Dictionary<int, Action<float>> updateActions
        {
            get
            {
                return statusObject.updateActions;
            }
        }
        public override void ConstructFromResource()
        {
            base.ConstructFromResource();
            awake();
        }
        public override void Dispose()
        {
            onGObjectDestroy();
            base.Dispose();
        }
        /// <summary>
        /// Runs after base.ConstructFromResource, so the child fields bound by ConstructFromXML
        /// (presentNode, rankNode, rewardNode, skipBtn) already exist here. The update callback
        /// stays registered on Timers until Dispose removes it.
        /// </summary>
        private void awake()
        {
            Timers.inst.AddUpdate(update);

            // statusObject has to be created first because statusActions and updateActions read
            // through it. No update action is registered for status 3, so the result page waits
            // for the confirm button.
            statusObject = new StatusObject();
            statusActions[1] = runPresentAction;
            statusActions[2] = runRankAction;
            statusActions[3] = runResultAction;
            
            updateActions[1] = updatePresent;
            updateActions[2] = updateRank;

            presentNode.skipBtn.onClick.Add(skipBtnEvent);

            rankNode.list.itemRenderer = itemRenderer;

            rewardNode.rewardList.itemRenderer = rewardItemRenderer;
            rewardNode.confirmBtn.onClick.Add(confirmBtnEvent);
            
            skipBtn.onClick.Add(skipRankBtnEvent);
        }
        private void onGObjectDestroy()
        {
            Timers.inst.Remove(update);
        }
        public void reload(EducationNode mainNode, PrizeData prizeData, int rank, Action callback)
        {
            this.mainNode = mainNode;
            this.prizeData = prizeData;
            this.rank = rank;
            this.callback = callback;
            // IC.NotFound means the player did not place, and rewardList stays null. Otherwise the
            // list is looked up in prizeData.reward using prizeData.rank as the key, with a null
            // default passed in.
            if (this.rank != IC.NotFound)
            {
                rewardList = DictionaryConvert.objectValue(prizeData.reward, prizeData.rank, default(List<ObjectKeyCount>));
            }
            else 
            {
                rewardList = default(List<ObjectKeyCount>);
            }
            // Setting status 1 starts the ceremony at the present step on every reload.
            baseStatus = 1;
        }
        /// <summary>
        /// The timer parameter is ignored. The frame time comes from Time.deltaTime.
        /// </summary>
        public void update(object param)
        {
            var delta = Time.deltaTime;
            statusObject.update(delta);

        }
        private void runPresentAction()
        {
            presentNode.titleLabel.text = LocalizedUtils.Format(prizeData.config.title);
            presentNode.nameLabel.text = LocalizedUtils.Format(prizeData.config.name);
            // The rank text wraps prizeData.rank in a rich-text colour tag.
            presentNode.rankLabel.text = LocalizedUtils.Format("第 [color=#FFEC84]{0}[/color] 名", prizeData.rank);
            page.selectedPage = "present";
            // Sets the five-second auto-advance, which is about 300 frames at 60 fps.
            _currentDelay = 0f;
            _delay = 5f;
        }
        private void runRankAction()
        {
            rankNode.list.numItems = prizeData.config.rankList.Count;
            page.selectedPage = "rank";
            _currentDelay = 0f;
            _delay = 5f;
            // When there is no placing, a notice appears one second after the rank list is shown.
            if (rank == IC.NotFound)
            {
                FairyGUIAction.runDelayAction(this, 1f, delegate
				{
                    Global.Instance.showNoticeInformationNodeByString("本次比赛没有获得名次");
                });
            }
        }
        /// <summary>
        /// Each row receives the rank config at the same index plus the player's rank, so the cell
        /// can mark the player's own row.
        /// </summary>
        private void itemRenderer(int index, GObject obj)
        {
            var tmpObj = obj as PrizeRankCellNode;
            tmpObj.reload(mainNode, prizeData, prizeData.config.rankList[index], rank);
        }
        private void updatePresent(float dt)
        {
            _currentDelay += dt;
            // The check uses >=, so the step advances once the total reaches 5.0. For example,
            // with dt 0.1 that happens on the 50th frame.
            if (_currentDelay >= _delay)
            {
                baseStatus = 2;
            }
        }
        private void updateRank(float dt)
        {
            _currentDelay += dt;
            if (_currentDelay >= _delay)
            {
                baseStatus = 3;
            }
        }
        private void rewardItemRenderer(int index, GObject obj)
        {
            var tmpObj = obj as RewardIconNode;
            tmpObj.reload(mainNode, ListConvert.objectValue(rewardList, index));
        }
        private void runResultAction()
        {
            // A null list selects reward page 0 (no reward). Otherwise the list is sized before
            // page 1 is shown, so its renderer can fill every cell.
            if (rewardList == null)
            {
                rewardNode.page.selectedIndex = 0;
            }
            else
            {
                rewardNode.rewardList.numItems = rewardList.Count;
                rewardNode.page.selectedIndex = 1;
            }
            page.selectedPage = "result";
        }
        /// <summary>
        /// This only acts in status 1. A late click after the auto-advance to rank cannot jump
        /// straight to the result.
        /// </summary>
        private void skipBtnEvent()
        {
            if (baseStatus == 1)
            {
                baseStatus = 2;
            }
        }
        /// <summary>
        /// This only acts in status 2, so a click during the present or result step is ignored.
        /// </summary>
        private void skipRankBtnEvent()
        {
            if (baseStatus == 2)
            {
                baseStatus = 3;
            }
        }
        private void confirmBtnEvent()
        {
            // The company data is captured before claiming so claimRewardAni receives the state
            // from before the claim. Swapping the two lines would pass the updated data instead.
            var prevCompanyData = mainData.currentCompanyData;
            mainData.claimPrizeReward(prizeData);
            mainNode.claimRewardAni(rewardNode.rewardList, prevCompanyData);
            callback?.Invoke();
        }
        public static PrizeMatchNode CreateInstance()
        {
            return (PrizeMatchNode)UIPackage.CreateObject("EducationUI", "PrizeMatchNode");
        }
        /// <summary>
        /// Children and the controller are bound by index, so this order must match the component's
        /// layout in the package.
        /// </summary>
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            page = GetControllerAt(0);
            maskNode = (GGraph)GetChildAt(0);
            skipBtn = (GButton)GetChildAt(1);
            presentNode = (PrizePresentNode)GetChildAt(2);
            rankNode = (PrizeRankNode)GetChildAt(3);
            rewardNode = (PrizeRewardNode)GetChildAt(4);
            peopleIcon = (GImage)GetChildAt(5);
        }
    }
}
