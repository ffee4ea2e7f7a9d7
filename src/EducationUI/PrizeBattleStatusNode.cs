/*
 * One side of a prize battle duel: two name labels, a points bar showing the side's effect, and
 * two lists whose item counts track the bracket position. The overload that takes an idol list
 * shows the player's idol at index, taking its effect from the value named by the prize's
 * requireProperty. The overload with only an index shows an opponent taken from the prize's
 * rankList. PrizeBattleNode reads effect after reload to decide the duel.
 */
using System.Collections.Generic;
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
namespace EducationUI
{
    public class PrizeBattleStatusNode : GComponent
    {
        public const string URL = "ui://i5c3g3lskvw0tadjme";
        /*======[ctrl  Define Start]======*/
        public Controller page;
        public BattlePointBar barNode;
        public GTextField nameLabel1;
        public GTextField nameLabel2;
        public GList leftList;
        public GList rightList;

        /*======[ctrl  Define End]======*/
    
        public EducationNode mainNode { get; private set; }
        public EducationData mainData { get { return this.mainNode.mainData; } }
        public int index { get; private set; }
        public PrizeData prizeData { get; private set; }
        public List<IdolData> idolDatas { get; private set; }
        
        public IdolData idolData { get; private set; }
        public PrizeIdolConfig idolConfig { get; private set; }
        /// <summary>
        /// The number PrizeBattleNode compares in a duel; each reload overload sets it.
        /// </summary>
        public double effect { get; private set; }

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

        }

        private void onGObjectDestroy()
        {
            
        }
        
        public void reload(EducationNode mainNode, PrizeData prizeData, List<IdolData> idolDatas, int index)
        {
            this.mainNode = mainNode;
            this.prizeData = prizeData;
            this.idolDatas = idolDatas;
            this.index = index;

            this.idolData = ListConvert.objectValue(this.idolDatas, this.index);
            // Player mode clears idolConfig and fills idolData; the opponent overload does the
            // reverse.
            this.idolConfig = null;
            // The idol's value is looked up by the prize's required property key.
            this.effect = this.idolData.values[this.prizeData.config.requireProperty].effect;

            this.nameLabel1.text = LocalizedUtils.Format(this.idolData.config.name);
            this.nameLabel2.text = LocalizedUtils.Format(this.idolData.config.name);
            // Both lists show count minus index items: with 5 idols at index 1, each list has
            // four.
            this.leftList.numItems = this.idolDatas.Count - this.index;
            this.rightList.numItems = this.idolDatas.Count - this.index;

            // The bar starts full at 100 for every duel, with the effect as its title.
            this.barNode.value = 100;
            this.barNode.titleLabel.text = ObjectConvert.toMPString(this.effect);
        }
        
        public void reload(EducationNode mainNode, PrizeData prizeData, int index)
        {
            this.mainNode = mainNode;
            this.prizeData = prizeData;
            // In opponent mode there is no idol list.
            this.idolDatas = null;
            this.index = index;
            
            this.idolData = null;
            // index is a 1-based rank here, so rank 1 reads rankList[0]. PrizeBattleNode passes
            // count minus index, so 3 idols at index 0 reads rankList[2].
            this.idolConfig = ListConvert.objectValue(this.prizeData.config.rankList, this.index - 1).idolConfig;
            this.effect = this.idolConfig.effect;
            
            this.nameLabel1.text = LocalizedUtils.Format(this.idolConfig.name);
            this.nameLabel2.text = LocalizedUtils.Format(this.idolConfig.name);
            // Both lists show as many items as the rank number.
            this.leftList.numItems = this.index;
            this.rightList.numItems = this.index;

            this.barNode.value = 100;
            this.barNode.titleLabel.text = ObjectConvert.toMPString(this.effect);
        }

        public static PrizeBattleStatusNode CreateInstance()
        {
            return (PrizeBattleStatusNode)UIPackage.CreateObject("EducationUI", "PrizeBattleStatusNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.page = this.GetControllerAt(0);
            this.barNode = (BattlePointBar)this.GetChildAt(0);
            this.nameLabel1 = (GTextField)this.GetChildAt(1);
            this.nameLabel2 = (GTextField)this.GetChildAt(2);
            this.leftList = (GList)this.GetChildAt(3);
            this.rightList = (GList)this.GetChildAt(4);
        }
    }
}
