/*
 * reload subscribes to the shared time event, draws the date at once and hands each resource node
 * its data. Every later time tick redraws the year and month-day labels. Clicking the energy node
 * opens the energy window, and destroy drops the time subscription.
 */
using FairyGUI;

namespace EducationUI
{
    public partial class TopBarNode : GComponent
    {
        private void awake()
        {
            energyNode.onClick.Add(energyBtnEvent);
        }

        private void onGObjectDestroy()
        {
            if (mainNode != null)
            {
                mainData.increaseTimeEvent -= companyDataRoot_increaseTimeEvent;
            }
        }

        // reload

        public void reload(EducationNode mainNode)
        {
            this.mainNode = mainNode;

            // Removing first keeps one handler across repeated reloads; the direct call draws the
            // date without waiting for a tick.
            mainData.increaseTimeEvent -= companyDataRoot_increaseTimeEvent;
            mainData.increaseTimeEvent += companyDataRoot_increaseTimeEvent;
            companyDataRoot_increaseTimeEvent();

            goldNode.reload(this.mainNode, mainData.getResourceData(Resource.Gold));
            gemNode.reload(this.mainNode, mainData.getResourceData(Resource.Gem));
            energyNode.reload(this.mainNode, mainData.energyData);
        }

        // working
        private void companyDataRoot_increaseTimeEvent()
        {
            // With year 2, month 3 and day 14 the templates fill to "第 2 年" and "3-14".
            dateNode.yearLabel.text = LocalizedUtils.Format("第 {0} 年", mainData.companyDataRoot.year);
            dateNode.titleLabel.text = LocalizedUtils.Format("{0}-{1}", mainData.companyDataRoot.month, mainData.companyDataRoot.day);
        }

        // event

        private void energyBtnEvent()
        {
            SingletonData<PopupManager>.Instance.ShowWindow<EnergyAddWindow>();
        }
    }
}
