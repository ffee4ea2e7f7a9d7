/*
 * Shows the current company's name, its level, and a bar for experience progress toward the next
 * company. reload binds the data and subscribes to company unlock. It syncs the label from the
 * current company and then fills the bar. The upgrade flow is two calls made in order by the
 * caller. upgradeLevel tweens the bar to full and fires a callback, and upgradeNextLevel then
 * empties the bar and animates it to the new progress.
 */
using System;
using DG.Tweening;
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
namespace EducationUI
{
    public class CompanyBarNode : GButton
    {
        public GImage bg;
        public GTextField titleLabel;
        public CompanyLevelBar bar;

        public const string URL = "ui://i5c3g3lsr96otadjl8";

        public EducationNode mainNode { get; private set; }
        public EducationData mainData
        {
            get
            {
                return mainNode.mainData;
            }
        }
        /// <summary>
        /// Set only by unlockCompanyOverEvent; reloadComExp reads its threshold, so it must be set
        /// first.
        /// </summary>
        public CompanyData companyData { get; private set; }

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

        }

        private void onGObjectDestroy()
        {
            if (mainNode != null)
            {
                mainData.unlockCompanyOverEvent -= unlockCompanyOverEvent;
            }
        }

        public void reload(EducationNode mainNode)
        {
            onGObjectDestroy();
            this.mainNode = mainNode;
            mainData.unlockCompanyOverEvent -= unlockCompanyOverEvent;
            mainData.unlockCompanyOverEvent += unlockCompanyOverEvent;
            // Must run before reloadComExp, because that method reads this.companyData, which is
            // still null on a first reload.
            unlockCompanyOverEvent(mainData.currentCompanyData);
            reloadComExp();
        }

        private void unlockCompanyOverEvent(CompanyData companyData)
        {
            this.companyData = companyData;
            this.titleLabel.text = LocalizedUtils.Format(companyData.config.name);
            // The company id doubles as the displayed level, so id 3 shows "LV.3".
            this.bar.titleLabel.text = String.Format("LV.{0}", this.companyData.id);
        }

        /// <summary>
        /// Only events for the company resource type refresh the bar; other resource ids are
        /// ignored.
        /// </summary>
        private void changeResourceEvent(int id)
        {
            if ((ResourceType)id == ResourceType.company)
            {
                reloadComExp();
            }
        }

        public void reloadComExp(bool animed = false)
        {
            var nextCompanyData = mainData.companyDataRoot.getData(mainData.nextCompany);
            // Progress is the experience past the current company's cumulative threshold, divided
            // by the next company's requirement, times 100. For example, with a threshold of 100,
            // a total of 300 and 200 needed, this gives 200 / 200 * 100 = 100.
            var value = ((mainData.totalComExp - this.companyData.config.totalComExp) / nextCompanyData.config.comexp) * 100;
            if (animed)
            {
                // The tween runs over a third of a second, and the return skips the instant
                // assignment below.
                bar.TweenValue(value, 1f / 3f);
                return;
            }
            bar.value = value;
        }

        public void upgradeLevel(GTweenCallback callback)
        {
            // Fills the bar over half a second; the caller's callback runs only once the tween
            // completes.
            bar.TweenValue(100, 0.5f).OnComplete(callback);
        }

        public void upgradeNextLevel()
        {
            // Resets the bar to empty first so the animated refill starts from zero for the new
            // level.
            bar.value = 0;
            reloadComExp(true);
        }

        public static CompanyBarNode CreateInstance()
        {
            return (CompanyBarNode)UIPackage.CreateObject("EducationUI", "CompanyBarNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            bg = (GImage)GetChildAt(0);
            titleLabel = (GTextField)GetChildAt(1);
            bar = (CompanyLevelBar)GetChildAt(2);
        }
    }
}
