/*
 * A timing bar for a prize battle, made of three zones sized from the prize's battle config and a
 * marker, posIcon, moved by the looping moveAni transition. reload sizes the zones and reset puts
 * the marker back at its start. start shows page 0 and loops the animation. stop freezes the
 * marker, picks the zone under it, shows the result page and returns that zone's rate. stop reads
 * prizeData, so reload must have run first.
 */
using System;
using System.Linq;
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
namespace EducationUI
{
    public class PrizeBattleBarNode : GComponent
    {
        public const string URL = "ui://i5c3g3lskvw0tadjma";
        /*======[ctrl  Define Start]======*/
        public Controller page;
        public Controller status;

        public GGraph shadowBg;
        public GGraph bg1;
        public GGraph bg2;
        public GGraph bg3;
        public GGraph posIcon;
        public GGraph statusBg;
        public GTextField statusLabel;
        public Transition moveAni;
        public Transition showAni;

        /*======[ctrl  Define End]======*/
    
        public EducationNode mainNode { get; private set; }
        public EducationData mainData { get { return this.mainNode.mainData; } }
        public PrizeData prizeData { get; private set; }

        /// <summary>
        /// Captured in awake after the children are bound; reset restores the marker to this
        /// position.
        /// </summary>
        public Vector2 originPos { get; private set; }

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
            this.originPos = this.posIcon.xy;
        }

        private void onGObjectDestroy()
        {
            
        }
        
        public void reload(EducationNode mainNode, PrizeData prizeData)
        {
            this.mainNode = mainNode;
            this.prizeData = prizeData;

            var config = this.prizeData.config.battle;
            // Each zone's width is the bar width times its config range: with a width of 400 and a
            // range of 0.5, bg1 is 200 wide. Keys 1, 2 and 3 are expected in the battle config.
            this.bg1.width = this.width * DictionaryConvert.objectValue(config, 1).range;
            this.bg2.width = this.width * DictionaryConvert.objectValue(config, 2).range;
            this.bg3.width = this.width * DictionaryConvert.objectValue(config, 3).range;
        }
        
        public void reset()
        {
            this.posIcon.xy = this.originPos;
        }

        public void start()
        {
            this.page.selectedIndex = 0;
            // Play(-1, 0f, null) repeats the move without end, with no delay or callback, until
            // stop.
            this.moveAni.Play(-1, 0f, null);
        }
        
        public float stop()
        {
            // Stopping without jumping to the end leaves posIcon where it was at the press, which
            // is what the zone test reads.
            this.moveAni.Stop(false, false);

            var config = this.prizeData.config.battle;
            PrizeBattleConfig rateConfig = null;
            
            var pos = this.posIcon.xy;
            // Zones are tested from bg3 down. Where zones overlap the higher key wins, and any
            // point outside bg3 and bg2 counts as bad, whether or not it lies in bg1.
            if (this.bg3.getArea().Contains(pos))
            {
                this.status.selectedPage = "good";
                rateConfig = DictionaryConvert.objectValue(config, 3);
            }
            else if (this.bg2.getArea().Contains(pos))
            {
                this.status.selectedPage = "normal";
                rateConfig = DictionaryConvert.objectValue(config, 2);
            }
            else
            {
                this.status.selectedPage = "bad";
                rateConfig = DictionaryConvert.objectValue(config, 1);
            }
            
            // Page 1 shows the result state set just above.
            this.page.selectedIndex = 1;
            
            // PrizeBattleNode multiplies the player's effect by this rate.
            return rateConfig.rate;
        }

        public static PrizeBattleBarNode CreateInstance()
        {
            return (PrizeBattleBarNode)UIPackage.CreateObject("EducationUI", "PrizeBattleBarNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.page = this.GetControllerAt(0);
            this.status = this.GetControllerAt(1);
            this.shadowBg = (GGraph)this.GetChildAt(0);
            this.bg1 = (GGraph)this.GetChildAt(1);
            this.bg2 = (GGraph)this.GetChildAt(2);
            this.bg3 = (GGraph)this.GetChildAt(3);
            this.posIcon = (GGraph)this.GetChildAt(4);
            this.statusBg = (GGraph)this.GetChildAt(5);
            this.statusLabel = (GTextField)this.GetChildAt(6);
            this.moveAni = this.GetTransitionAt(0);
            this.showAni = this.GetTransitionAt(1);
        }
    }
}
