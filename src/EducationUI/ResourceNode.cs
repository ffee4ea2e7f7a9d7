/*
 * A button that shows one of three readouts, depending on which reload overload is called. These
 * are a resource count, the energy value with a refill countdown, or hired idols against the
 * company's idol cap. Each overload subscribes to the mainData events it needs and sets the title.
 * onGObjectDestroy removes every one of those handlers when the button is disposed. Resource
 * counts follow change events only while enableAutoUpdate is true.
 */
using FairyGUI;
using FairyGUI.Utils;
using System;
using UnityEngine;

namespace EducationUI
{
    public class ResourceNode : GButton
    {
        /// <summary>
        /// This is false by default, so resource count changes after reload are ignored until a
        /// caller turns it on.
        /// </summary>
        public bool enableAutoUpdate = false;
        public Controller page;
        public Controller hasLimit;
        public GImage bg;
        public GLoader iconNode;
        public GTextField timeLabel;
        public const string URL = "ui://i5c3g3lsry8dtadjgy";
        public EducationNode mainNode { get; private set; }
        public EducationData mainData { get { return mainNode.mainData; } }
        public ResourceData resourceData { get; private set; }
        public EnergyData energyData { get; private set; }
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
            // A null mainNode means no reload ran, so no handler was attached, and reading
            // mainData would throw. Removing a handler that was never added does nothing in C#.
            if (mainNode != null)
            {
                mainData.changeResourceEvent -= changeResourceEvent;
                mainData.hireIdolEvent -= hireIdolEvent;
                mainData.fireIdolEvent -= fireIdolEvent;
                mainData.energyData.onChangeCountEvent -= EnergyData_OnChangeCountEvent;
                mainData.energyData.onRefreshUpdateEvent -= EnergyData_OnRefreshUpdateEvent;
                mainData.energyData.onRefreshOverEvent -= EnergyData_OnRefreshOverEvent;
            }
        }
        public void reload(EducationNode mainNode, ResourceData resourceData)
        {
            this.mainNode = mainNode;
            // Removing before adding keeps a single subscription when reload is called again with
            // the same mainData.
            mainData.changeResourceEvent -= changeResourceEvent;
            mainData.changeResourceEvent += changeResourceEvent;
            this.resourceData = resourceData;
            // The page index is the resource id minus one, so id 1 selects page 0.
            page.selectedIndex = this.resourceData.id - 1;
            reloadResource();
        }
        /// <summary>
        /// Events for other resource ids are ignored.
        /// </summary>
        private void changeResourceEvent(int id)
        {
            if (id != resourceData.id)
            {
                return;
            }
            if (!enableAutoUpdate)
            {
                return;
            }
            reloadResource();
        }
        public void reloadResource()
        {
            title = resourceData.count.toMPString(999);
        }
        /// <summary>
        /// The energyData argument is stored, but the title and countdown read mainData.energyData.
        /// </summary>
        public void reload(EducationNode mainNode, EnergyData energyData)
        {
            this.mainNode = mainNode;
            mainData.energyData.onChangeCountEvent -= EnergyData_OnChangeCountEvent;
            mainData.energyData.onChangeCountEvent += EnergyData_OnChangeCountEvent;
            mainData.energyData.onRefreshUpdateEvent -= EnergyData_OnRefreshUpdateEvent;
            mainData.energyData.onRefreshUpdateEvent += EnergyData_OnRefreshUpdateEvent;
            mainData.energyData.onRefreshOverEvent -= EnergyData_OnRefreshOverEvent;
            mainData.energyData.onRefreshOverEvent += EnergyData_OnRefreshOverEvent;
            this.energyData = energyData;
            page.selectedPage = "energy";
            reloadEnergy();
        }
        private void reloadEnergy()
        {
            title = mainData.energyData.process;
        }

        private void EnergyData_OnChangeCountEvent()
        {
            reloadEnergy();
        }
        private void EnergyData_OnRefreshOverEvent()
        {
            reloadEnergy();
        }
        /// <summary>
        /// The countdown is shown only while NTPManager reports effective time. Otherwise the label
        /// shows an error text.
        /// </summary>
        private void EnergyData_OnRefreshUpdateEvent()
        {
            if (NTPManager.Instance.isEffective)
            {
                // The remaining time is truncated to an int, so 12.7 becomes 12. Zero or less
                // clears the label.
                var date = (int)mainData.energyData.refreshRemainTime;
                if (date <= 0)
                {
                    timeLabel.text = string.Empty;
                    return;
                }
                var dateText = DateTimeFormatter.Default.GetFormatString(date);
                // The localized key's {0} is filled with the formatted remaining time.
                timeLabel.text = string.Format(LocalizedUtils.StringForKey("{0}后+1"), dateText);
            }
            else
            {
                timeLabel.text = LocalizedUtils.StringForKey("系统时间错误，无法正常计时");
            }
        }
        public void reload(EducationNode mainNode)
        {
            this.mainNode = mainNode;
            mainData.hireIdolEvent -= hireIdolEvent;
            mainData.hireIdolEvent += hireIdolEvent;
            mainData.fireIdolEvent -= fireIdolEvent;
            mainData.fireIdolEvent += fireIdolEvent;
            // Page index 1 is the idol view.
            page.selectedIndex = 1;
            reloadIdol();
        }
        private void reloadIdol()
        {
            // For example, 3 unlocked idols with a company cap of 5 shows "3/5".
            title = string.Format("{0}/{1}",
                mainData.unlockIdolDatas.Count, mainData.currentCompanyData.config.idol);
        }
        private void hireIdolEvent(IdolData idolData)
        {
            reloadIdol();
        }
        private void fireIdolEvent(IdolData idolData)
        {
            reloadIdol();
        }
        public static ResourceNode CreateInstance()
        {
            return (ResourceNode)UIPackage.CreateObject("EducationUI", "ResourceNode");
        }
        /// <summary>
        /// Child index 2 is not bound here, and timeLabel is taken from index 3.
        /// </summary>
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            page = GetControllerAt(0);
            hasLimit = GetControllerAt(1);
            bg = (GImage)GetChildAt(0);
            iconNode = (GLoader)GetChildAt(1);
            timeLabel = (GTextField)GetChildAt(3);
        }
    }
}
