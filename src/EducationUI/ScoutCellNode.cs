/*
 * One scout entry, with a cost button and a lock state. reload stores the scout data and a
 * selection callback. It subscribes, using remove-then-add, to resource changes and scout unlocks
 * on the shared data, and sets the title. reloadResource then shows the first cost and whether it
 * can be paid, and reloadView shows whether the scout is unlocked. The two event handlers filter
 * for this cell's cost resource and this cell's scout before refreshing the matching part. A click
 * on the cell either warns that the resource is short or passes the scout to the callback.
 */
using System;
using DG.Tweening;
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
namespace EducationUI
{
    public class ScoutCellNode : GButton
    {
        public Controller page;
        public Controller starPage;
        public GLoader bg;
        public GTextField titleLabel;
        public CostButton getBtn;
        public GImage cover;
        public GTextField unlockLabel;
        public GImage lockIcon;

        public const string URL = "ui://i5c3g3lsry8dtadjha";

        public EducationNode mainNode { get; private set; }
        public EducationData mainData
        {
            get
            {
                return mainNode.mainData;
            }
        }
        public ScoutData scoutData { get; private set; }
        /// <summary>
        /// Receives the scout and a string argument, which this class always passes as null.
        /// </summary>
        public Action<ScoutData, string> callback { get; private set; }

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

        private void awake()
        {
            // The handler is attached to the whole cell, not to getBtn, so a click anywhere on an
            // unlocked cell triggers it.
            onClick.Add(getBtnEvent);
        }

        private void onGObjectDestroy()
        {
            // A null mainNode means reload never ran, so there are no subscriptions to remove.
            if (mainNode != null)
            {
                mainData.unlockScoutEvent -= mainData_unlockScoutEvent;
                mainData.changeResourceEvent -= mainData_changeResourceEvent;
            }
        }

        public void reload(EducationNode mainNode, ScoutData scoutData, Action<ScoutData, string> callback)
        {
            this.mainNode = mainNode;
            this.scoutData = scoutData;
            this.callback = callback;
            // Remove-then-add keeps a single handler for each event when a cell is reloaded with
            // new data.
            mainData.changeResourceEvent -= mainData_changeResourceEvent;
            mainData.changeResourceEvent += mainData_changeResourceEvent;
            mainData.unlockScoutEvent -= mainData_unlockScoutEvent;
            mainData.unlockScoutEvent += mainData_unlockScoutEvent;
            this.titleLabel.text = LocalizedUtils.StringForKey(this.scoutData.config.name);
            reloadResource();
            reloadView();
        }

        private void reloadResource()
        {
            this.getBtn.text = ObjectConvert.toMPString(this.scoutData.config.firstCost.Count, 999);
            var objectConfig = this.scoutData.config.firstCost.objectConfig;
            this.getBtn.icon = objectConfig.Url;
            // Page 1 on the cost button means the player can afford it and page 0 means they
            // cannot. getBtnEvent reads this page as its affordability check, so the two must stay
            // in agreement.
            var isEnough = mainData.checkResourceEnough(objectConfig.Fid, this.scoutData.config.firstCost.Count);
            this.getBtn.page.selectedIndex = isEnough ? 1 : 0;
        }

        private void reloadView()
        {
            // Status 2 or above counts as unlocked: the cell is touchable and shows page 1. Below
            // 2, for example status 1, the cell ignores touches and shows page 0 with the unlock
            // requirement.
            touchable = this.scoutData.status >= 2;
            this.starPage.selectedIndex = this.scoutData.config.star - 1;
            this.page.selectedIndex = this.scoutData.status < 2 ? 0 : 1;
            if (this.page.selectedIndex == 0)
            {
                // Fills the label with the company level required to unlock, taken from
                // config.unlockCompany.
                this.unlockLabel.text = LocalizedUtils.Format("{0}级公司解锁", this.scoutData.config.unlockCompany);
            }
        }

        private void getBtnEvent()
        {
            // Relies on the page set by the last reloadResource rather than checking resources
            // again.
            if (getBtn.page.selectedIndex == 0)
            {
                var title = LocalizedUtils.Format(this.scoutData.config.firstCost.objectConfig.Title);
                // The same resource title fills both placeholders of the warning.
                Global.Instance.showNoticeInformationNodeByString(LocalizedUtils.Format("{0}不足，先让艺人做活动赚取{1}吧", title, title));
                return;
            }
            // A null callback makes the click do nothing.
            callback?.Invoke(scoutData, null);
        }

        private void mainData_changeResourceEvent(int id)
        {
            // Only changes to the resource this scout costs refresh the button.
            if (this.scoutData.config.firstCost.objectConfig.Fid != id)
            {
                return;
            }
            reloadResource();
        }

        private void mainData_unlockScoutEvent(ScoutData scoutData)
        {
            // Reference comparison: only an unlock event for this exact ScoutData object refreshes
            // the view.
            if (scoutData != this.scoutData)
            {
                return;
            }
            reloadView();
        }

        public static ScoutCellNode CreateInstance()
        {
            return (ScoutCellNode)UIPackage.CreateObject("EducationUI", "ScoutCellNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            page = GetControllerAt(0);
            starPage = GetControllerAt(1);
            bg = (GLoader)GetChildAt(0);
            titleLabel = (GTextField)GetChildAt(1);
            getBtn = (CostButton)GetChildAt(2);
            cover = (GImage)GetChildAt(3);
            unlockLabel = (GTextField)GetChildAt(4);
            lockIcon = (GImage)GetChildAt(5);
        }
    }
}
