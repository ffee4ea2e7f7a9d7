/*
 * A row for one of an idol's values: its name, its current effect and an upgrade button. reload
 * stores the context, subscribes to mainData.trainEndEvent, sets the name label and calls
 * reloadEffect. Each time training ends, the effect text and max-level page are refreshed.
 * Clicking upgrade opens a TrainIdolWindow through PopupManager. onGObjectDestroy drops the
 * training subscription if reload ever ran.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
namespace EducationUI
{
    public class IdolManagePropertyNode : GButton
    {
        public const string URL = "ui://i5c3g3lsr96otadjkz";
        /*======[ctrl  Define Start]======*/
        public Controller page;
    
        public GTextField nameLabel;
        public GTextField valueLabel;
        public IdolUpgradeBtn upgradeBtn;

        /*======[ctrl  Define End]======*/
    
        public EducationNode mainNode { get; private set; }
        public EducationData mainData { get { return this.mainNode.mainData; } }
        public IdolData idolData { get; private set; }
        public UnitValueData valueData { get; private set; }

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
            // Registered once here rather than in reload, so repeated reloads do not stack click
            // handlers.
            this.upgradeBtn.onClick.Add(this.upgradeBtnEvent);
        }

        private void onGObjectDestroy()
        {
            // mainNode is only set by reload, and mainData reads through it, so without this guard
            // disposing an unloaded row would dereference null.
            if (this.mainNode != null)
            {
                this.mainData.trainEndEvent -= this.trainEndEvent;
            }
        }
        
        public void reload(EducationNode mainNode, IdolData idolData, UnitValueData valueData)
        {
            this.mainNode = mainNode;
            this.idolData = idolData;
            this.valueData = valueData;
            
            // Removing before adding keeps exactly one subscription when the same row is reloaded
            // many times.
            this.mainData.trainEndEvent -= this.trainEndEvent;
            this.mainData.trainEndEvent += this.trainEndEvent;
            
            this.nameLabel.text = LocalizedUtils.Format(DictionaryConvert.objectValue(RequireConfig.StringMap, this.valueData.key)) + ":";
            this.reloadEffect();
        }

        private void reloadEffect()
        {
            this.valueLabel.text = ObjectConvert.toMPString(this.valueData.effect);
            // Page 1 when the value reports it is at max level, page 0 otherwise.
            this.page.selectedIndex = this.valueData.isMaxLevel ? 1 : 0;
        }

        /// <summary>
        /// The ended training is not inspected; the row just re-reads its own valueData.
        /// </summary>
        private void trainEndEvent(TrainData trainData)
        {
            this.reloadEffect();
        }

        private void upgradeBtnEvent()
        {
            // The training entry is looked up by this row's value key and paired with the idol.
            var window = new TrainIdolWindow(this.mainData.getTrainByKey(this.valueData.key), this.idolData);
            SingletonData<PopupManager>.Instance.ShowWindow(window);
        }
        
        public static IdolManagePropertyNode CreateInstance()
        {
            return (IdolManagePropertyNode)UIPackage.CreateObject("EducationUI", "IdolManagePropertyNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.page = this.GetControllerAt(0);
            this.nameLabel = (GTextField)this.GetChildAt(0);
            this.valueLabel = (GTextField)this.GetChildAt(1);
            this.upgradeBtn = (IdolUpgradeBtn)this.GetChildAt(2);
        }
    }
}
