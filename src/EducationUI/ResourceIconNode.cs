/*
 * Shows an item icon and a count scaled by a rate. reload sets both from an ObjectKeyCount.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace EducationUI
{
    public class ResourceIconNode : GComponent
    {
        public GGraph bg;
        public GLoader iconNode;
        public GTextField countLabel;
        public const string URL = "ui://i5c3g3lsn78wtadjjo";
        public EducationNode mainNode { get; private set; }
        public EducationData mainData { get { return mainNode.mainData; } }
        public ObjectKeyCount keyCount { get; private set; }

        public float matchRate { get; private set; }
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
        }
        public void reload(EducationNode mainNode, ObjectKeyCount keyCount, float matchRate)
        {
            this.mainNode = mainNode;
            this.keyCount = keyCount;
            this.matchRate = matchRate;
            iconNode.url = this.keyCount.objectConfig.Url;
            // For example, Count 10 with matchRate 1.5 gives 15, which is then formatted by
            // toMPString(999).
            countLabel.text = (this.keyCount.Count * this.matchRate).toMPString(999);
        }
        public static ResourceIconNode CreateInstance()
        {
            return (ResourceIconNode)UIPackage.CreateObject("EducationUI", "ResourceIconNode");
        }
        /// <summary>
        /// The three children are bound by index and must match the package layout.
        /// </summary>
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            bg = (GGraph)GetChildAt(0);
            iconNode = (GLoader)GetChildAt(1);
            countLabel = (GTextField)GetChildAt(2);
        }
    }
}
